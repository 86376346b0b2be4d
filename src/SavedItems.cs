/*
 * Root of the saved data; Save writes the whole object graph to one file.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class SavedItems
{
	public int InUse;
	public int Spins;
	public List<Jetpack> list;
	public Energy Energy;
	public Dates Dates;
	public Lives Lives;
	public Settings Settings;
	public Score Score;
	public Facebook Facebook;
	public List<Level> Level;
	
	/// <summary>
	/// Both lists start empty, so they are never null after construction.
	/// </summary>
	public SavedItems()
	{
		list = new List<Jetpack>();
		this.Level = new List<Level> ();
	}

}
