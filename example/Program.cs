// Does Unity's part for the main menu scene: builds its objects and sets their fields as the scene
// does, loads it, then presses the language buttons named on the command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the main menu scene's objects in memory, wires their fields, and then runs the manager's
/// Awake on them. Load first sets the static platform, data paths and active scene, because these
/// are process-wide and every later read sees them. Each Load overwrites whatever the previous
/// scene set. Press sends a button's name as a message to the LanguageManager object, where the
/// ChangeLanguage script's method of that name runs through reflection. Status reports the loaded
/// and stored language, the play count, and which buttons are highlighted or disabled. Main loads
/// from the working directory and then presses each argument in turn.
/// </summary>
public class MainMenuScene
{
	// The language screen's buttons, by the ChangeLanguage method each one's click calls.
	public static readonly string[] Languages =
		{ "English", "Arabic", "Frensh", "Spanish", "Chinese", "Portuguese", "Russian" };

	public JetpackXmlManager Manager;
	public ChangeLanguage LanguageScreen;
	public GameObject LoadingScreen;
	public GameObject LanguageManager;
	public Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
	public Dictionary<string, TMP_Text> Texts = new Dictionary<string, TMP_Text>();

	// Loads the scene on the given platform, with the save in folder, and calls Awake as Unity does.
	public static MainMenuScene Load(string folder, RuntimePlatform platform = RuntimePlatform.Android,
		string sceneName = "MainMenu")
	{
		Application.platform = platform;
		// Both paths point at the same folder, so the save is read from and written to there
		// whichever path is used.
		Application.persistentDataPath = folder;
		Application.dataPath = folder;
		SceneManager.activeScene = new Scene { name = sceneName };
		MainMenuScene scene = Build();
		// Only the manager's Awake is called here, after all the fields are wired, so it already
		// sees the finished scene.
		scene.Manager.Awake();
		return scene;
	}

	public static MainMenuScene Build()
	{
		MainMenuScene scene = new MainMenuScene();
		GameObject managerObject = new GameObject("JetpackXmlManager");
		JetpackXmlManager manager = scene.Manager = managerObject.AddComponent<JetpackXmlManager>();
		manager.JetpackDB = new SavedItems
		{
			Energy = new Energy(), Dates = new Dates(), Lives = new Lives(), Settings = new Settings(),
			Score = new Score(), Facebook = new Facebook()
		};
		// Nine jetpacks are added; the tests expect exactly nine purchase states.
		for (int i = 0; i < 9; i++)
			manager.JetpackDB.list.Add(new Jetpack());

		DBInitializer initializer = manager.DBInitializer = managerObject.AddComponent<DBInitializer>();
		initializer.JetpackXmlManager = manager;
		initializer.LoadingScreen = scene.LoadingScreen = new GameObject("LoadingScreen");
		scene.LoadingScreen.AddComponent<LoadingScreen>();
		// The object is created inactive, so a later SetActive(true) makes GameObject call
		// OnEnable on the ChangeLanguage script.
		initializer.LanguageManager = scene.LanguageManager = new GameObject("LanguageManager", false);

		ChangeLanguage screen = scene.LanguageScreen = scene.LanguageManager.AddComponent<ChangeLanguage>();
		screen.JetpackXmlManager = manager;
		// Highlighted matches text colours against this exact value, and every text starts out
		// white.
		screen.SelectColor = new Color(1, 0.8f, 0, 1);
		foreach (string language in Languages)
		{
			// Button and text are keyed by the same string as in Languages, and that string is
			// also the message Press sends.
			scene.Buttons[language] = new GameObject(language + "Button").AddComponent<Button>();
			scene.Texts[language] = new GameObject(language + "Text").AddComponent<TMP_Text>();
		}
		screen.EnglishButton = scene.Buttons["English"];
		screen.ArabicButton = scene.Buttons["Arabic"];
		screen.FrenshButton = scene.Buttons["Frensh"];
		screen.SpanichButton = scene.Buttons["Spanish"];
		screen.ChineseButton = scene.Buttons["Chinese"];
		screen.PortugueseButton = scene.Buttons["Portuguese"];
		screen.RussianButton = scene.Buttons["Russian"];
		screen.EnglishText = scene.Texts["English"];
		screen.ArabicText = scene.Texts["Arabic"];
		screen.FrenshText = scene.Texts["Frensh"];
		screen.SpanichText = scene.Texts["Spanish"];
		screen.ChineseText = scene.Texts["Chinese"];
		screen.PortugueseText = scene.Texts["Portuguese"];
		screen.RussianText = scene.Texts["Russian"];
		return scene;
	}

	// A button's click calls its method by name on the language screen's object.
	public bool Press(string button)
	{
		// Unknown names return false before anything is sent, so Main can print "no such button"
		// instead of SendMessage logging that nothing received it.
		if (!Languages.Contains(button))
			return false;
		LanguageManager.SendMessage(button);
		return true;
	}

	/// <summary>
	/// Color is a record struct, so all four components must be equal; for example (1, 0.8, 0, 1)
	/// matches, while white does not.
	/// </summary>
	public string[] Highlighted => Languages.Where(l => Texts[l].color == LanguageScreen.SelectColor).ToArray();

	public string[] Disabled => Languages.Where(l => !Buttons[l].interactable).ToArray();

	public string Status()
	{
		// LoadedLanguage stays null until ChangeLanguage is first called, and "none" is shown in
		// that case.
		return "language " + (SmartLocalization.LanguageManager.Instance.LoadedLanguage ?? "none")
			+ ", stored " + Manager.JetpackDB.Settings.Language
			+ ", plays " + Manager.JetpackDB.Settings.NumberOfPlays
			+ ", highlighted " + Names(Highlighted) + ", disabled " + Names(Disabled);
	}

	private static string Names(string[] names) => names.Length == 0 ? "none" : string.Join(" ", names);

	public static void Main(string[] args)
	{
		MainMenuScene scene = Load(Directory.GetCurrentDirectory());
		Console.WriteLine("launch: " + scene.Status());
		// Presses run in argument order, so each printed status includes every earlier press.
		foreach (string button in args)
			Console.WriteLine(scene.Press(button) ? button + ": " + scene.Status() : button + ": no such button");
	}
}
