/*
 * Keeps a flag image matched to the active language and lets a button cycle through three language
 * ids, saving each choice in PlayerPrefs. LanguageIndex is static, so all instances share it. It
 * also indexes FlagSprites, which must be ordered id, en, ja.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationController : MonoBehaviour {
	public const string BahasaIndonesiaLocalizationId = "id";
	public const string EnglishLocalizationId = "en";
	public const string JapaneseLocalizationId = "ja";
	public const string LOCALIZATION_SAVE_NAME = "Localization";

	public static string[] SupportedLanguages = new string[3]{ BahasaIndonesiaLocalizationId, EnglishLocalizationId, JapaneseLocalizationId };
	private static int LanguageIndex;

	public Image FlagImage;
	public Sprite[] FlagSprites;

	private void OnEnable()
	{
		Localization.onChangeLanguage += Localization_onChangeLanguage;
	}

	private void OnDisable()
	{
		Localization.onChangeLanguage -= Localization_onChangeLanguage;
	}
	/// <summary>
	/// When the new id is not among the three, LanguageIndex is left unchanged and the flag keeps
	/// its current sprite.
	/// </summary>
	private void Localization_onChangeLanguage (Localization localization)
	{
		for (int i = 0; i < SupportedLanguages.Length; i++) {
			if (SupportedLanguages [i].Equals (localization.id)) {
				LanguageIndex = i;
			}
		}
		ChangeLocalizationImage ();
	}

	void Start(){
		Init ();
	}

	void Init(){
		// GetDefaultLanguage runs even when a saved value exists and sets LanguageIndex from the
		// system language. The loop below overrides that index only if the saved id is supported.
		string currentLocalization = PlayerPrefs.GetString (LOCALIZATION_SAVE_NAME, GetDefaultLanguage ());
		for (int i = 0; i < SupportedLanguages.Length; i++) {
			if (SupportedLanguages [i].Equals (currentLocalization)) {
				LanguageIndex = i;
			}
		}
		ChangeLocalizationImage ();
		Localization.SetLanguage (currentLocalization);
		PlayerPrefs.SetString (LOCALIZATION_SAVE_NAME, currentLocalization);
	}

	void ChangeLocalizationImage(){
		FlagImage.sprite = FlagSprites [LanguageIndex];
	}

	/// <summary>
	/// Wraps around: index 2 (ja) becomes 3 % 3 = 0 (id). The flag is not redrawn here, only in
	/// Localization_onChangeLanguage or Init.
	/// </summary>
	public void ToggleLanguage(){
		LanguageIndex = (++LanguageIndex) % SupportedLanguages.Length;
		string targetLanguage = SupportedLanguages [LanguageIndex];
		Localization.SetLanguage (targetLanguage);
		PlayerPrefs.SetString (LOCALIZATION_SAVE_NAME, targetLanguage);
	}
	public static string GetDefaultLanguage(){
		string defaultLanguage = string.Empty;

		if (Application.systemLanguage == SystemLanguage.Indonesian) {
			defaultLanguage = BahasaIndonesiaLocalizationId;
			LanguageIndex = 0;
		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			defaultLanguage = JapaneseLocalizationId;
			LanguageIndex = 2;
		} else {
			defaultLanguage = EnglishLocalizationId;
			LanguageIndex = 1;
		}
		return defaultLanguage;
	}
}
