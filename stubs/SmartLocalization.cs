// Stand-in for SmartLocalization's language manager: it keeps which language code is loaded.
namespace SmartLocalization
{
	public class LanguageManager
	{
		public static LanguageManager Instance { get; } = new LanguageManager();

		public string LoadedLanguage { get; private set; }

		public void ChangeLanguage(string languageCode)
		{
			LoadedLanguage = languageCode;
		}
	}
}
