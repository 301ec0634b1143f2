using System.IO;
using UnityEngine;

/// <summary>
/// Saves a bike as JSON in the game's data folder.
/// </summary>
public static class SaveLoad
{
	public static string fileName = "savedBike.json";

	public static void Save(BikeObject bike)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), JsonUtility.ToJson(bike));
	}
}
