/*
 * Persists the whole SavedItems object graph as one binary file with BinaryFormatter. Awake keeps
 * the screen awake, builds the per-platform path stem, then calls Open. Open deserializes an
 * existing file through SavedItemsBinder, which rejects any type outside the save model. In the
 * MainMenu scene Open then hands off to DBInitializer.Check, which itself calls Save. Save
 * overwrites the file with the current JetpackDB. Other components reach the shared JetpackDB
 * through this component.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class JetpackXmlManager : MonoBehaviour
{
	public string Directory;
	private string FileExt;
	public SavedItems JetpackDB;
	public DBInitializer DBInitializer;

	/// <summary>
	/// On platforms other than the three handled in Awake, Directory stays empty and the path is
	/// just ".Drameza" relative to the working directory.
	/// </summary>
	public JetpackXmlManager()
	{
		Directory = string.Empty;
		FileExt = ".Drameza";
	}
	virtual public void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// "Jetpacks" is the file name stem, not a folder. On Android the path becomes
		// persistentDataPath + "/Jetpacks.Drameza".
		if (Application.platform == RuntimePlatform.Android)
			Directory = 
				Application.persistentDataPath + "/Jetpacks";
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			Directory = 
				Application.persistentDataPath + "/Jetpacks";
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
			Directory = 
				Application.dataPath + "/StreamingAssets/Jetpacks";
			
		Open ();
	}

	virtual public void Save()
	{
		// File.Create replaces any existing file, so every save writes the complete object graph
		// again.
		BinaryFormatter Binary = new BinaryFormatter ();
		FileStream file = File.Create (Directory + FileExt);
			
		Binary.Serialize (file, JetpackDB);
		file.Close ();
	}
		
	virtual public void Open()
	{
		// If no file exists, JetpackDB keeps whatever it already holds. Check's first-run branch
		// then fills it with defaults.
		if (File.Exists(Directory + FileExt))
		{
			BinaryFormatter Binary = new BinaryFormatter ();
			// With the binder set, every type named in the stream goes through BindToType before
			// an object is created.
			Binary.Binder = new SavedItemsBinder ();
			
			// Only these three platforms read the file; on any other platform an existing file is
			// ignored.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				using (FileStream file = 
					new FileStream (Directory + FileExt, FileMode.Open, FileAccess.Read, FileShare.None))
					JetpackDB = Binary.Deserialize (file) as SavedItems;
			}
			else
			if (Application.platform == RuntimePlatform.Android)
			{
				WWW www = new WWW ("file://" + Directory + FileExt);
				
				while (!www.isDone) { }
				MemoryStream mem = new MemoryStream(www.bytes);
				                       
				// The cast with "as" yields null if the root object is not a SavedItems.
				JetpackDB = Binary.Deserialize(mem) as SavedItems;
				mem.Close ();	
			}
			else
			if (Application.platform == RuntimePlatform.WindowsPlayer)
			{
				using (FileStream file = 
					new FileStream (Directory + FileExt, FileMode.Open, FileAccess.Read, FileShare.None))
					JetpackDB = Binary.Deserialize (file) as SavedItems;
			}
		}
			
		// Check runs whether or not a file was loaded.
		if (SceneManager.GetActiveScene().name == "MainMenu") // Check for main menu scene name.
			this.DBInitializer.Check ();
	}
}

// Only lets the save file's own types be read back.
public class SavedItemsBinder : SerializationBinder
{
	/// <summary>
	/// Types from the save model that may be bound; Oxygen is not in this list.
	/// </summary>
	private static readonly Type[] Allowed = new Type[]
	{
		typeof(SavedItems), typeof(Jetpack), typeof(Energy), typeof(Dates), typeof(Lives),
		typeof(Settings), typeof(Score), typeof(Facebook), typeof(Level)
	};

	public override Type BindToType(string assemblyName, string typeName)
	{
		// Type.GetType returns null for an unresolvable name, and IsAllowed rejects null.
		Type type = Type.GetType(typeName + ", " + assemblyName);
		if (!IsAllowed(type))
			throw new SerializationException("Unexpected type in save file: " + typeName);
		return type;
	}

	private static bool IsAllowed(Type type)
	{
		if (type == null) return false;
		// Arrays and List<T> are accepted when their element type is. For example, List<Jetpack>
		// reduces to Jetpack, which is in Allowed, and the list's internal Jetpack[] is accepted
		// the same way.
		if (type.IsArray) return IsAllowed(type.GetElementType());
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			return IsAllowed(type.GetGenericArguments()[0]);
		// Primitives, string and DateTime are allowed because the model's fields use them.
		return type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || Allowed.Contains(type);
	}
}
