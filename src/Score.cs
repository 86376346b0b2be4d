/*
 * Score values in the save data, both zeroed on the first run.
 */
using System;


[System.Serializable]
public class Score
{
	public int Grade;
	public int BestAltitude;
}
