// The start program: plays Unity's part for the game's scene. It builds the scene, runs its first
// frame, then takes commands, one a line, from standard input (see the README).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Options come in name and value pairs; the loop condition skips a last word that has no value.
string prefsFile = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
	// An unknown option, or a --lang value that Enum.TryParse rejects, ends the program with exit
	// code 2 before the scene is built.
	if (args[i] == "--lang" && Enum.TryParse(args[i + 1], out SystemLanguage language)) Application.systemLanguage = language;
	else if (args[i] == "--prefs") prefsFile = args[i + 1];
	else { Console.Error.WriteLine("unknown option or language: " + args[i] + " " + args[i + 1]); return 2; }
}
if (prefsFile != null && File.Exists(prefsFile))
{
	// Each line is key, type and value separated by tabs. The limit of 3 keeps any further tabs
	// inside the value, and lines with fewer fields are dropped.
	foreach (string[] f in File.ReadAllLines(prefsFile).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
	{
		SetPref(f[0], f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2]) : f[2]);
	}
}

// Register must come before Load, which calls the builder; the first Frame then runs Start for the
// woken scripts.
Host.Register(Scene.Build);
Host.Load();
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
	line = line.Trim();
	if (line.Length == 0 || line.StartsWith("#")) continue;
	Console.WriteLine("> " + line);
	// At most four words, so the fourth keeps its inner spaces: "send a/b Set x y" gives w[3] as
	// "x y".
	string[] w = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
	try
	{
		// A bad number, a missing word or a missing object throws here; the error is printed and
		// the next line is still read.
		Run(w);
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
	}
	if (prefsFile != null)
	{
		// The file is rewritten after every command, failed ones included, in the same tab format
		// read at start.
		File.WriteAllLines(prefsFile, PlayerPrefs.all.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Value));
	}
}
return 0;

static void Run(string[] w)
{
	switch (w[0])
	{
		case "frames": for (int i = 0; i < int.Parse(w[1]); i++) Host.Frame(); break;
		case "wait": Host.Run(float.Parse(w[1])); break;
		case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null); break;
		case "anim": Find(w[1]).GetComponent<Animator>().Play(w[2]); break;
		case "on": Find(w[1]).gameObject.SetActive(true); break;
		case "off": Find(w[1]).gameObject.SetActive(false); break;
		case "key": Host.Key(Enum.Parse<KeyCode>(w[1])); break;
		case "touch": Host.Touch(); break;
		case "click":
			// For "click 10 20 30 40" the split limit leaves w[3] as "30 40", so the words are
			// split again. The release, at the second point or else the first, is seen by the next
			// frame that a later command runs.
			string[] c = string.Join(" ", w.Skip(1)).Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var at = new Vector3(float.Parse(c[0]), float.Parse(c[1]), 0);
			Host.Mouse(true, at);
			Host.Frame();
			Host.Mouse(false, c.Length > 3 ? new Vector3(float.Parse(c[2]), float.Parse(c[3]), 0) : at);
			break;
		case "tag": Find(w[1]).tag = w[2]; break;
		case "pref":
			string v = string.Join(" ", w.Skip(2));
			// "5" is stored as an int, "2.5" as a float because it has a dot, and anything else as
			// a string.
			SetPref(w[1], int.TryParse(v, out int n) ? n : v.Contains('.') && float.TryParse(v, out float f) ? f : v);
			break;
		case "prefs": foreach (var p in PlayerPrefs.all) Console.WriteLine(p.Key + " = " + p.Value); break;
		case "net":
			Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			break;
		case "show": Show(w[1]); break;
		default: throw new ArgumentException("unknown command " + w[0]);
	}
}

// A whole number is an int, a comma list of them an int[], else a string.
static object Arg(string s)
{
	if (int.TryParse(s, out int i)) return i;
	// "3,4" gives an int[] holding 3 and 4, while "3,x" stays a string.
	if (s.Split(',').All(p => int.TryParse(p, out _))) return s.Split(',').Select(int.Parse).ToArray();
	return s;
}

static void SetPref(string key, object value)
{
	if (value is int i) PlayerPrefs.SetInt(key, i);
	else if (value is float f) PlayerPrefs.SetFloat(key, f);
	else PlayerPrefs.SetString(key, value.ToString());
}

static Transform Find(string path) => Host.Find(path) ?? throw new ArgumentException("no object at " + path);

static void Show(string path)
{
	Transform t = Find(path);
	GameObject g = t.gameObject;
	// activeSelf true with activeInHierarchy false means the object itself is on but an ancestor
	// is off.
	string s = path + ": " + (g.activeInHierarchy ? "active" : g.activeSelf ? "inactive (a parent is off)" : "inactive") + ", position " + t.position;
	if (g.GetComponent<Text>() is Text text) s += ", text \"" + text.text + "\"";
	if (g.GetComponent<Image>() is Image image) s += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
	if (g.GetComponent<Animator>() is Animator anim) s += ", state \"" + anim.state + "\"";
	if (g.GetComponent<Renderer>() is Renderer r) s += ", Renderer " + (r.enabled ? "on" : "off");
	foreach (Behaviour b in Behaviours(g)) s += ", " + b.GetType().Name + (b.enabled ? " on" : " off");
	Console.WriteLine(s);
}

static Behaviour[] Behaviours(GameObject g) =>
	new Behaviour[] { g.GetComponent<Camera>(), g.GetComponent<Animator>(), g.GetComponent<Image>(), g.GetComponent<ScrollRect>(), g.GetComponent<Canvas>() }.Where(b => b != null).ToArray();
