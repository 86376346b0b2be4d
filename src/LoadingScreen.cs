using UnityEngine;

[System.Serializable]
public class LoadingScreen : MonoBehaviour
{
	/// <summary>
	/// Sent by DBInitializer.Check once the play is counted and saved: the loading screen may go,
	/// uncovering the main menu.
	/// </summary>
	virtual public void CanLoadGame()
	{
		gameObject.SetActive(false);
	}
}
