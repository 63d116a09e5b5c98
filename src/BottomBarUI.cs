/*
 * While enabled, shows on entering the world map and hides on entering the main menu. Its buttons
 * raise the recipe and photobook window events.
 */
using UnityEngine;

public class BottomBarUI : UIWindow {
	void OnEnable()
	{
		UIEvent.EnterMainMenuE += Deactivate;
		UIEvent.EnterWorldMapE += Activate;
	}

	void OnDisable()
	{
		UIEvent.EnterMainMenuE -= Deactivate;
		UIEvent.EnterWorldMapE -= Activate;
	}

	public void OpenRecipeBook()
	{
		UIEvent.OpenRecipeWindow();
	}

	public void OpenPhotoBook()
	{
		UIEvent.OpenPhotobookWindow();
	}
}
