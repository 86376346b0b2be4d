/*
 * Serializable holder for a single integer oxygen time value.
 */
using System;


[System.Serializable]
public class Oxygen
{
	public int OxygenTime;
}
