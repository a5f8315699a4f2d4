using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the start program's scene on a new device with no saved data, and reads what it shows.
/// </summary>
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.all.Clear();
		Application.systemLanguage = SystemLanguage.English;
		Application.internetReachability = NetworkReachability.NotReachable;
		Console.SetOut(output);
		Host.Register(Scene.Build);
	}

	/// <summary>Loads the scene with these saved values, before its first frame.</summary>
	protected static void Load(params (string key, object value)[] prefs)
	{
		foreach (var (key, value) in prefs)
		{
			if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
		}
		Host.Load();
	}

	/// <summary>Loads the scene and runs its first two frames.</summary>
	protected static void Start(params (string key, object value)[] prefs)
	{
		Load(prefs);
		Frames(2);
	}

	/// <summary>The home menu, as after the tutorial.</summary>
	protected static void StartHome(params (string key, object value)[] prefs) => Start(new[] { ("tutype", (object)1) }.Concat(prefs).ToArray());

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Host.Frame();
	}

	protected static Transform At(string path) => Host.Find(path);
	protected static void Send(string path, string method, object value = null) => At(path).SendMessage(method, value);
	protected static string State(string path) => At(path).GetComponent<Animator>().state;
	protected static string TextOf(string path) => At(path).GetComponent<Text>().text;
	protected static bool Active(string path) => At(path).gameObject.activeInHierarchy;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	/// <summary>What the scripts and the stand-ins printed since the last call.</summary>
	protected string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}
}

/// <summary>Records the calls that the parts of the game not in src/ would take.</summary>
public class Receiver : MonoBehaviour
{
	public readonly List<string> got = new List<string>();
	void BCSetValues(int[] values) => got.Add("BCSetValues " + string.Join(",", values));
	void BuyedGift(int id) => got.Add("BuyedGift " + id);
	void RewardedWatched() => got.Add("RewardedWatched");
}
