/*
 * Fills the save data with first-run defaults and counts launches. JetpackXmlManager.Open calls
 * Check in the MainMenu scene. Check treats NumberOfPlays == 0 as a first launch and calls
 * Initialize, then increments the counter and saves. After that it signals the loading screen with
 * SendMessage("CanLoadGame") and activates the LanguageManager object.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Runtime.Serialization.Formatters;
using SmartLocalization;

[System.Serializable]
public class DBInitializer : MonoBehaviour
{
	public GameObject LoadingScreen;
	public GameObject LanguageManager;
	public JetpackXmlManager JetpackXmlManager;
	
	virtual public void Check()
	{
		// After the first run the counter is at least 1, so Initialize runs only while it is still
		// zero.
		if (JetpackXmlManager.JetpackDB.Settings.NumberOfPlays == 0)
			Initialize ();
		
		JetpackXmlManager.JetpackDB.Settings.NumberOfPlays = 
			JetpackXmlManager.JetpackDB.Settings.NumberOfPlays + 1;
		
		// Saves before signalling the loading screen, so the defaults and new count are on disk
		// first.
		JetpackXmlManager.Save ();
		LoadingScreen.SendMessage("CanLoadGame");
		LanguageManager.SetActive(true);

	}
	
	virtual public void Initialize()
	{
		JetpackXmlManager.JetpackDB.Dates.FirstLaunchTime = System.DateTime.Now;
		JetpackXmlManager.JetpackDB.Score.BestAltitude = 0;
		JetpackXmlManager.JetpackDB.Score.Grade = 0;
		JetpackXmlManager.JetpackDB.Spins = 3;
		JetpackXmlManager.JetpackDB.Settings.IsTilt = false;
		JetpackXmlManager.JetpackDB.Settings.JetPackColor = 0;
		JetpackXmlManager.JetpackDB.Settings.NoAds = false;
		JetpackXmlManager.JetpackDB.Settings.Rated = false;
		JetpackXmlManager.JetpackDB.Settings.Language = 0;
		JetpackXmlManager.JetpackDB.Settings.SpinVideoAdsLeft = 5;
		
		JetpackXmlManager.JetpackDB.Energy.EnergyUnits = 0;
		JetpackXmlManager.JetpackDB.Energy.Plotonium = 0;
			
		JetpackXmlManager.JetpackDB.Lives.NumberOfLives = 5;

		JetpackXmlManager.JetpackDB.Facebook.Connected = false;
		// Initialize sets the counter to 0, and Check then raises it to 1.
		JetpackXmlManager.JetpackDB.Settings.NumberOfPlays = 0;
		
		// InUse = 1 points at list[1], which is the only jetpack marked purchased below.
		JetpackXmlManager.JetpackDB.InUse = 1;
		
		// The list must already hold at least nine entries. SavedItems' constructor creates an
		// empty list, and indexing an empty list throws ArgumentOutOfRangeException.
		JetpackXmlManager.JetpackDB.list[0].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[1].PurchaseStat = true;
		JetpackXmlManager.JetpackDB.list[2].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[3].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[4].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[5].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[6].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[7].PurchaseStat = false;
		JetpackXmlManager.JetpackDB.list[8].PurchaseStat = false;
	
	}
}
