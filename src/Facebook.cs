/*
 * Facebook connection flag in the save data, cleared on the first run.
 */
using System;


[System.Serializable]
public class Facebook
{
	public bool Connected;
}
