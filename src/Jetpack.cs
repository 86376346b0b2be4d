/*
 * One entry of SavedItems.list, holding an owned flag and a progress value.
 */
using System;


[System.Serializable]
public class Jetpack
{
	public bool PurchaseStat;
	public float Progress;
}
