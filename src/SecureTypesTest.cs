/*
 * Draws an immediate-mode test panel that shows plain int, float and string fields beside their
 * Secure-typed counterparts, each with a button that increments it, plus a pair of strings kept in
 * PlayerPrefs and SecurePrefs. OnGUI runs the four sections in a fixed order on every GUI event,
 * and each section ends with 32 pixels of spacing.
 */
using UnityEngine;

public class SecureTypesTest : MonoBehaviour
{
	private int unSecuredInteger = 500;
	/// <summary>
	/// Initialising from a literal relies on an implicit conversion into the secure type; the label
	/// later casts it back to int for display.
	/// </summary>
	private SecureInt securedInteger = 600;
	
	private float unSecuredFloat = 1.5f;
	private SecureFloat securedFloat = 2.5f;
	
	private string unSecuredString = "unsecuredString";
	private SecureString securedString = "secureString";
	
	void OnGUI()
	{
		GUILayout.Space(32);
		TestSecureInt();
		
		TestSecureFloat();
		
		TestSecureString();
		
		TestSecurePrefs();
	}
	
	private void TestSecureInt()
	{
		GUILayout.Label("unSecuredInteger: " + unSecuredInteger);
		if(GUILayout.Button("unSecuredInteger++"))
		{
			unSecuredInteger++;
		}

		GUILayout.Space(16);
		
		GUILayout.Label("securedInteger: " + (int)securedInteger);
		if(GUILayout.Button("securedInteger++"))
		{
			securedInteger++;
		}

		GUILayout.Space(32);
	}
	
	private void TestSecureFloat()
	{
		GUILayout.Label("unSecuredFloat: " + unSecuredFloat);
		if(GUILayout.Button("unSecuredFloat++"))
		{
			unSecuredFloat += 0.1f;
		}

		GUILayout.Space(16);
		
		GUILayout.Label("securedFloat: " + (float)securedFloat);
		if(GUILayout.Button("securedFloat++"))
		{
			securedFloat += 0.1f;
		}

		GUILayout.Space(32);
	}
	
	private void TestSecureString()
	{
		GUILayout.Label("unSecuredString: " + unSecuredString);
		if(GUILayout.Button("unSecuredString++"))
		{
			unSecuredString += "1";
		}

		GUILayout.Space(16);
		
		GUILayout.Label("securedString: " + (string)securedString);
		if(GUILayout.Button("securedString++"))
		{
			securedString += "1";
		}

		GUILayout.Space(32);
	}
	
	private void TestSecurePrefs()
	{
		// Prefs are read again on every OnGUI call, so a button that appends "+" and stores the
		// string shows the new value on the next pass.
		string unSecuredPrefsString = PlayerPrefs.GetString("unSecuredPrefsString");
		GUILayout.Label("unSecuredPrefsString: " + unSecuredPrefsString);
		if(GUILayout.Button("unSecuredPrefsString++"))
		{
			unSecuredPrefsString += "+";
			PlayerPrefs.SetString("unSecuredPrefsString", unSecuredPrefsString);
		}

		GUILayout.Space(16);
		
		string securedPrefsString = SecurePrefs.GetString("securedPrefsString");
		GUILayout.Label("securedPrefsString: " + securedPrefsString);
		if(GUILayout.Button("securedPrefsString++"))
		{
			securedPrefsString += "+";
			SecurePrefs.SetString("securedPrefsString", securedPrefsString);
		}

		GUILayout.Space(32);
	}
}
