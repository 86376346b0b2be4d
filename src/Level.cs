/*
 * One entry of SavedItems.Level, holding a star score.
 */
using System;


[System.Serializable]
public class Level
{
	public int StarScore;
}
