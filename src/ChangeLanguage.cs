/*
 * Switches the display language through SmartLocalization's LanguageManager and mirrors the choice
 * on seven language buttons and their labels. OnEnable reads the stored index from
 * JetpackXmlManager.JetpackDB.Settings.Language and calls the matching method: 0 English, 1
 * Arabic, 2 Frensh, 3 Spanish, 4 Chinese, 5 Portuguese, 6 Russian. Each of those methods sets the
 * locale, highlights its own label, locks its own button, unlocks the other six, then writes its
 * index back and saves. JetpackXmlManager must have loaded JetpackDB before this component is
 * enabled, because OnEnable reads it straight away.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using TMPro;

[System.Serializable]
public class ChangeLanguage : MonoBehaviour
{
	public Button ArabicButton;
	public Button EnglishButton;
	public Button FrenshButton;
	public Button SpanichButton;
	public Button ChineseButton;
	public Button PortugueseButton;
	public Button RussianButton;
	public TMP_Text ArabicText;
	public TMP_Text EnglishText;
	public TMP_Text FrenshText;
	public TMP_Text SpanichText;
	public TMP_Text PortugueseText;
	public TMP_Text ChineseText;
	public TMP_Text RussianText;
	/// <summary>
	/// Colour for the selected language's label; every other label is reset to Color.white.
	/// </summary>
	public Color SelectColor;
	/// <summary>
	/// Holds the stored language index; each language method saves through it.
	/// </summary>
	public JetpackXmlManager JetpackXmlManager;
	
	virtual public void OnEnable()
	{
		// Each method writes back the index it was chosen by, so the later checks cannot match
		// again and only one method runs. An index outside 0–6 matches no check, which leaves the
		// locale and UI untouched. Any match calls Save, so enabling the panel rewrites the save
		// file even when the language is unchanged.
		if (JetpackXmlManager.JetpackDB.Settings.Language == 0)English();
		if (JetpackXmlManager.JetpackDB.Settings.Language == 1)Arabic();
		if (JetpackXmlManager.JetpackDB.Settings.Language == 2)Frensh();
		if (JetpackXmlManager.JetpackDB.Settings.Language == 3)Spanish();
		if (JetpackXmlManager.JetpackDB.Settings.Language == 4)Chinese();
		if (JetpackXmlManager.JetpackDB.Settings.Language == 5)Portuguese();
		if (JetpackXmlManager.JetpackDB.Settings.Language == 6)Russian();
	}
	
	virtual public void English()
	{
		
		// Each method passes one fixed locale code; this one uses the bare "en".
		LanguageManager.Instance.ChangeLanguage ("en");
		
		// All seven labels are set every time so that the previous highlight is cleared, not just
		// the new one added.
		ArabicText.color = Color.white;
		EnglishText.color = SelectColor;
		FrenshText.color = Color.white;
		SpanichText.color = Color.white;
		ChineseText.color = Color.white;
		PortugueseText.color = Color.white;
		RussianText.color = Color.white;

		ArabicButton.interactable = true;
		// The active language's button is made non-interactable so it cannot be chosen again. The
		// other six are re-enabled because the previous choice left one of them disabled.
		EnglishButton.interactable = false;
		FrenshButton.interactable = true;
		PortugueseButton.interactable = true;
		SpanichButton.interactable = true;
		ChineseButton.interactable = true;
		RussianButton.interactable = true;
		
		// The index written here must match the mapping in OnEnable, or the language will not be
		// restored on the next enable.
		JetpackXmlManager.JetpackDB.Settings.Language = 0;
		JetpackXmlManager.Save ();
	}
	
	virtual public void Arabic ()
	{
		
		// Arabic uses the region-specific code "ar-SA", unlike the bare codes such as "en" and
		// "fr".
		LanguageManager.Instance.ChangeLanguage ("ar-SA");
		
		ArabicText.color = SelectColor;
		EnglishText.color = Color.white;
		FrenshText.color = Color.white;
		SpanichText.color = Color.white;
		ChineseText.color = Color.white;
		PortugueseText.color = Color.white;
		RussianText.color = Color.white;
		
		ArabicButton.interactable = false;
		EnglishButton.interactable = true;
		FrenshButton.interactable = true;
		PortugueseButton.interactable = true;
		SpanichButton.interactable = true;
		ChineseButton.interactable = true;
		RussianButton.interactable = true;
		
		// Index 1 corresponds to the Language == 1 check in OnEnable.
		JetpackXmlManager.JetpackDB.Settings.Language = 1;
		JetpackXmlManager.Save ();
	}
	
	virtual public void Frensh ()
	{
		
		LanguageManager.Instance.ChangeLanguage ("fr");
		
		ArabicText.color = Color.white;
		EnglishText.color = Color.white;
		FrenshText.color = SelectColor;
		SpanichText.color = Color.white;
		ChineseText.color = Color.white;
		PortugueseText.color = Color.white;
		RussianText.color = Color.white;
		
		ArabicButton.interactable = true;
		EnglishButton.interactable = true;
		FrenshButton.interactable = false;
		PortugueseButton.interactable = true;
		SpanichButton.interactable = true;
		ChineseButton.interactable = true;
		RussianButton.interactable = true;
		
		// Index 2 is restored by the Language == 2 check in OnEnable.
		JetpackXmlManager.JetpackDB.Settings.Language = 2;
		JetpackXmlManager.Save ();
	}
	
	virtual public void Spanish ()
	{
		
		LanguageManager.Instance.ChangeLanguage ("es");
		
		ArabicText.color = Color.white;
		EnglishText.color = Color.white;
		FrenshText.color = Color.white;
		SpanichText.color = SelectColor;
		ChineseText.color = Color.white;
		PortugueseText.color = Color.white;
		RussianText.color = Color.white;
		
		ArabicButton.interactable = true;
		EnglishButton.interactable = true;
		FrenshButton.interactable = true;
		PortugueseButton.interactable = true;
		SpanichButton.interactable = false;
		ChineseButton.interactable = true;
		RussianButton.interactable = true;
		
		// Index 3 is restored by the Language == 3 check in OnEnable.
		JetpackXmlManager.JetpackDB.Settings.Language = 3;
		JetpackXmlManager.Save ();
	}
	
	virtual public void Chinese()
	{
		
		// Chinese also uses a region-specific code, "zh-CN".
		LanguageManager.Instance.ChangeLanguage ("zh-CN");
		
		ArabicText.color = Color.white;
		EnglishText.color = Color.white;
		FrenshText.color = Color.white;
		SpanichText.color = Color.white;
		ChineseText.color = SelectColor;
		PortugueseText.color = Color.white;
		RussianText.color = Color.white;
		
		ArabicButton.interactable = true;
		EnglishButton.interactable = true;
		FrenshButton.interactable = true;
		PortugueseButton.interactable = true;
		SpanichButton.interactable = true;
		ChineseButton.interactable = false;
		RussianButton.interactable = true;
		
		// Index 4 is restored by the Language == 4 check in OnEnable.
		JetpackXmlManager.JetpackDB.Settings.Language = 4;
		JetpackXmlManager.Save ();
	}

	virtual public void Portuguese ()
	{
		
		LanguageManager.Instance.ChangeLanguage ("pt");
		
		ArabicText.color = Color.white;
		EnglishText.color = Color.white;
		FrenshText.color = Color.white;
		SpanichText.color = Color.white;
		ChineseText.color = Color.white;
		PortugueseText.color = SelectColor;
		RussianText.color = Color.white;
		
		ArabicButton.interactable = true;
		EnglishButton.interactable = true;
		FrenshButton.interactable = true;
		PortugueseButton.interactable = false;
		SpanichButton.interactable = true;
		ChineseButton.interactable = true;
		RussianButton.interactable = true;
		
		// Index 5 is restored by the Language == 5 check in OnEnable.
		JetpackXmlManager.JetpackDB.Settings.Language = 5;
		JetpackXmlManager.Save ();
	}
	
	virtual public void Russian()
	{
		
		LanguageManager.Instance.ChangeLanguage ("ru");
		
		ArabicText.color = Color.white;
		EnglishText.color = Color.white;
		FrenshText.color = Color.white;
		SpanichText.color = Color.white;
		ChineseText.color = Color.white;
		PortugueseText.color = Color.white;
		RussianText.color = SelectColor;
		
		ArabicButton.interactable = true;
		EnglishButton.interactable = true;
		FrenshButton.interactable = true;
		PortugueseButton.interactable = true;
		SpanichButton.interactable = true;
		ChineseButton.interactable = true;
		RussianButton.interactable = false;
		
		// Index 6 is the highest index that OnEnable maps to a language.
		JetpackXmlManager.JetpackDB.Settings.Language = 6;
		JetpackXmlManager.Save ();
	}
}
