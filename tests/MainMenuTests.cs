/*
 * Loads the main menu scene against a fresh temporary folder and checks what its launches write,
 * read back and show. Most tests load twice in the same folder, so the second launch reads what
 * the first saved. The engine's platform, paths, sleep timeout and loaded language are static, so
 * each test resets or overwrites them. The folder is made the working directory for the duration
 * of the test and deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SmartLocalization;
using UnityEngine;
using Xunit;

// The engine's state is static, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own empty folder.
	/// </summary>
	private readonly string folder = Directory.CreateTempSubdirectory("mainmenu").FullName;
	private readonly string workingDirectory = Environment.CurrentDirectory;

	public MainMenuTests()
	{
		Environment.CurrentDirectory = folder;
		// Zero differs from both the system value -2 and NeverSleep, so the first test can see
		// that the launch set it.
		UnityEngine.Screen.sleepTimeout = 0;
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = workingDirectory;
		// Deleting recursively also removes the save files and StreamingAssets.
		Directory.Delete(folder, true);
	}

	[Fact]
	public void FirstLaunchWritesTheDefaultsCountsThePlayAndOpensTheMenu()
	{
		MainMenuScene scene = MainMenuScene.Load(folder);

		SavedItems db = scene.Manager.JetpackDB;
		Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
		Assert.InRange(db.Dates.FirstLaunchTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
		// After a first launch the counts are one play, three spins, five lives and five spin
		// video ads, with language 0 (English) and jetpack 1 in use.
		Assert.Equal((1, 3, 5, 5, 0, 1), (db.Settings.NumberOfPlays, db.Spins, db.Lives.NumberOfLives,
			db.Settings.SpinVideoAdsLeft, db.Settings.Language, db.InUse));
		// Only the jetpack at index 1 is marked as purchased.
		Assert.Equal(new List<bool> { false, true, false, false, false, false, false, false, false },
			db.list.ConvertAll(jetpack => jetpack.PurchaseStat));
		Assert.False(scene.LoadingScreen.activeSelf);
		Assert.True(scene.LanguageManager.activeSelf);
		Assert.Equal("en", LanguageManager.Instance.LoadedLanguage);
	}

	[Fact]
	public void SaveIsReadBackByTheNextLaunchWhichCountsOnWithoutResetting()
	{
		MainMenuScene first = MainMenuScene.Load(folder);
		SavedItems saved = first.Manager.JetpackDB;
		saved.Spins = 7;
		saved.list[4].Progress = 0.5f;
		saved.Level.Add(new Level { StarScore = 3 });
		first.Manager.Save();

		// This second launch on the same folder should read the modified save and count a second
		// play.
		SavedItems next = MainMenuScene.Load(folder).Manager.JetpackDB;

		Assert.Equal((7, 0.5f, 3, 2), (next.Spins, next.list[4].Progress, next.Level[0].StarScore,
			next.Settings.NumberOfPlays));
		Assert.Equal(saved.Dates.FirstLaunchTime, next.Dates.FirstLaunchTime);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "Jetpacks.Drameza", 2)]
	[InlineData(RuntimePlatform.IPhonePlayer, "Jetpacks.Drameza", 2)]
	[InlineData(RuntimePlatform.WindowsPlayer, "StreamingAssets/Jetpacks.Drameza", 2)]
	[InlineData(RuntimePlatform.LinuxPlayer, ".Drameza", 1)]
	public void EachPlatformSavesAtItsPathAndOnlyTheThreeKnownOnesReadItBack(RuntimePlatform platform,
		string file, int plays)
	{
		// The Windows save goes into StreamingAssets, so that folder must exist first.
		Directory.CreateDirectory(Path.Combine(folder, "StreamingAssets"));
		MainMenuScene.Load(folder, platform);

		MainMenuScene next = MainMenuScene.Load(folder, platform);

		Assert.True(File.Exists(Path.Combine(folder, file)));
		// On Linux a file is written, but nothing is read back, so the second launch still reports
		// one play.
		Assert.Equal(plays, next.Manager.JetpackDB.Settings.NumberOfPlays);
	}

	[Fact]
	public void AnotherSceneReadsTheSaveButNeitherCountsNorOpensTheMenu()
	{
		MainMenuScene.Load(folder);

		// A scene named other than MainMenu still reads the save, but it leaves the play count at
		// one, keeps the loading screen and leaves the language object inactive.
		MainMenuScene level = MainMenuScene.Load(folder, RuntimePlatform.Android, "Level1");

		Assert.Equal(1, level.Manager.JetpackDB.Settings.NumberOfPlays);
		Assert.True(level.LoadingScreen.activeSelf);
		Assert.False(level.LanguageManager.activeSelf);
	}

	// The second save is written where the first was refused, so the refused file must be closed.
	[Theory]
	[InlineData(RuntimePlatform.Android, "Jetpacks.Drameza")]
	[InlineData(RuntimePlatform.IPhonePlayer, "Jetpacks.Drameza")]
	[InlineData(RuntimePlatform.WindowsPlayer, "StreamingAssets/Jetpacks.Drameza")]
	public void ASaveHoldingAForeignTypeIsRefusedAndLeftClosed(RuntimePlatform platform, string name)
	{
		Directory.CreateDirectory(Path.Combine(folder, "StreamingAssets"));
		// Two foreign payloads are tried: a single Oxygen and a list of them. Each one overwrites
		// the same save path.
		foreach (object foreign in new object[] { new Oxygen(), new List<Oxygen> { new Oxygen() } })
		{
			// The using block closes the file before Load opens it.
			using (FileStream file = File.Create(Path.Combine(folder, name)))
				new BinaryFormatter().Serialize(file, foreign);

			Assert.Throws<SerializationException>(() => MainMenuScene.Load(folder, platform));
		}
	}

	[Theory]
	[InlineData("English", "en", 0)]
	[InlineData("Arabic", "ar-SA", 1)]
	[InlineData("Frensh", "fr", 2)]
	[InlineData("Spanish", "es", 3)]
	[InlineData("Chinese", "zh-CN", 4)]
	[InlineData("Portuguese", "pt", 5)]
	[InlineData("Russian", "ru", 6)]
	public void ThePickedLanguageAloneIsShownAndTheNextLaunchAppliesIt(string button, string code, int index)
	{
		MainMenuScene scene = MainMenuScene.Load(folder);
		// A different language is picked first (Russian, or English when Russian is tested), so
		// the press under test moves the choice away from another one.
		scene.Press(index == 6 ? "English" : "Russian");
		scene.Press(button);

		// The stored index is the button's position in Languages, and it must show both in this
		// scene and in a fresh launch.
		foreach (MainMenuScene shown in new[] { scene, MainMenuScene.Load(folder) })
		{
			Assert.Equal(code, LanguageManager.Instance.LoadedLanguage);
			Assert.Equal(index, shown.Manager.JetpackDB.Settings.Language);
			Assert.Equal(new[] { button }, shown.Highlighted);
			Assert.Equal(new[] { button }, shown.Disabled);
		}
	}

	[Fact]
	public void AStoredLanguageOutsideTheSevenChangesNothing()
	{
		MainMenuScene first = MainMenuScene.Load(folder);
		first.Press("Chinese");
		// Seven is one past the last index, 6.
		first.Manager.JetpackDB.Settings.Language = 7;
		first.Manager.Save();

		MainMenuScene next = MainMenuScene.Load(folder);

		// The loaded language is static and still holds the earlier press, which shows that the
		// launch did not change it.
		Assert.Equal("zh-CN", LanguageManager.Instance.LoadedLanguage);
		Assert.Equal(7, next.Manager.JetpackDB.Settings.Language);
		Assert.Empty(next.Highlighted);
		Assert.Empty(next.Disabled);
	}
}
