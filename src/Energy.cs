/*
 * Energy counters in the save data, both zeroed on the first run.
 */
using System;


[System.Serializable]
public class Energy
{
	public int EnergyUnits;
	public int Plotonium;
}
