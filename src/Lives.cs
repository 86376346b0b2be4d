/*
 * Remaining lives in the save data; the first run sets five.
 */
using System;


[System.Serializable]
public class Lives 
{
	public int NumberOfLives;
}
