/*
 * Timestamps in the save data; FirstLaunchTime is set on the first run.
 */
using System;


[System.Serializable]
public class Dates
{
	public System.DateTime SpinsInitialeTime;
	public System.DateTime FirstLaunchTime;
}
