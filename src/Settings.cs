/*
 * Player settings in the save data; Language holds an index from 0 to 6 used by ChangeLanguage.
 */
using System;


[System.Serializable]
public class Settings
{
	public int NumberOfPlays;
	public int Language;
	public bool MusicStat;
	public bool SoundStat;
	public bool Rated;
	public int SpinVideoAdsLeft;
	public bool NoAds;
	public bool IsTilt;
	public int JetPackColor;
}
