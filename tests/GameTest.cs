using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIns;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, the game's statics as they were at launch, and the
/// example's build list; it fails if a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly List<KeyValuePair<FieldInfo, object>> launch = typeof(MainmenuManager).Assembly.GetTypes()
		.Concat(typeof(Host).Assembly.GetTypes())
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))))
		.ToList();

	static object Copy(object value)
	{
		if (value is Array a) return a.Clone();
		if (value is IList list && value.GetType().IsGenericType)
		{
			IList copy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) copy.Add(item);
			return copy;
		}
		return value;
	}

	protected GameTest()
	{
		Host.Reset();
		foreach (KeyValuePair<FieldInfo, object> f in launch) f.Key.SetValue(null, Copy(f.Value));
		Scenes.Register();
	}

	GameServer server;

	/// <summary>Starts the server stand-in and points the game's addresses at it.</summary>
	protected GameServer Server()
	{
		server?.Dispose();
		server = new GameServer();
		Scenes.PointAt(server);
		return server;
	}

	/// <summary>Opens the first scene and signs in through the server stand-in (once a test).</summary>
	protected GameServer SignedIn()
	{
		if (server != null) return server;
		GameServer started = Server();
		Host.Open("Start");
		Host.Frames(2);
		return started;
	}

	/// <summary>Loads a scene as the game's menus do and lets its scripts start.</summary>
	protected static void Load(string scene)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		Host.Frames(2);
	}

	/// <summary>Starts a ride in the mode (signed in for career modes) and takes the physics' part, where
	/// the mode has a rider.</summary>
	protected RidePhysics StartRide(int mode)
	{
		if (mode >= 10) SignedIn();
		MainmenuManager.gameMode = mode;
		Load("Ride");
		return GameObject.Find("MCParent") ? new RidePhysics() : null;
	}

	/// <summary>Runs the steps as on a device set to the locale, then puts the test's locale back.</summary>
	protected static void InLocale(string name, Action steps)
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo(name);
		try { steps(); }
		finally { CultureInfo.CurrentCulture = culture; }
	}

	public virtual void Dispose()
	{
		server?.Dispose();
		Assert.Empty(Host.Errors);
	}
}
