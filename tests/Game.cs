using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game through the console host. Each start loads the engine stand-in, the game
/// and the host into a load context of its own, so their static state is new, as in a new process.
/// </summary>
public sealed class Game
{
	public const string Tutorial = "wait 2.1\ntap Bg";
	/// <summary>The left player's shot from behind: critical, then the turn passes.</summary>
	public const string Critical = "drag 400 300 300 200\nwait 1\nhit RightCharacter 6 -2.5\nwait 1.2";
	/// <summary>The right side's shot, by the AI or the second player, lands on the ground.</summary>
	public const string AiMisses = "wait 1.5\nhit Ground\nwait 1.2";

	readonly StringWriter output = new StringWriter();
	readonly Assembly engine;
	readonly Assembly game;
	readonly object host;
	public readonly string prefs;

	public Game(string prefs = null, string lang = "en_US.UTF-8", int seed = 1)
	{
		this.prefs = prefs ?? Prefs();
		Environment.SetEnvironmentVariable("LANG", lang);
		Context context = new Context();
		engine = context.LoadFromAssemblyName(new AssemblyName("UnityEngine"));
		game = context.LoadFromAssemblyName(new AssemblyName("Assembly-CSharp"));
		Assembly hostAssembly = context.LoadFromAssemblyName(new AssemblyName("UnityHost"));
		host = Activator.CreateInstance(hostAssembly.GetType("Host"), this.prefs, output);
		Do("seed " + seed);
	}

	/// <summary>A prefs file holding these "key=value" lines.</summary>
	public static string Prefs(params string[] lines)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		return path;
	}

	class Context : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name != "UnityEngine" && name.Name != "Assembly-CSharp" && name.Name != "UnityHost") return null;
			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}
	}

	/// <summary>Runs commands, one a line, and returns what they printed. An error in the game fails the test.</summary>
	public string Do(string commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in commands.Split('\n'))
			host.GetType().GetMethod("Execute").Invoke(host, new object[] { line });
		string printed = output.ToString().Substring(start);
		Assert.DoesNotContain("Error:", printed);
		return printed;
	}

	public string Show() { return Do("show"); }

	public bool Quit { get { return (bool)host.GetType().GetProperty("quit").GetValue(host); } }

	Type TypeNamed(string name) { return game.GetType(name) ?? engine.GetType(name, true); }

	/// <summary>A static property or field of the game or the engine stand-in.</summary>
	public dynamic Get(string type, string member)
	{
		Type t = TypeNamed(type);
		PropertyInfo p = t.GetProperty(member, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		return p != null ? p.GetValue(null) : t.GetField(member, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
	}

	/// <summary>A test's own call to a static method, such as the ad or store stand-in's test calls.</summary>
	public void Call(string type, string method, object argument = null)
	{
		MethodInfo m = TypeNamed(type).GetMethod(method);
		if (argument is string s && m.GetParameters()[0].ParameterType.IsEnum) argument = Enum.Parse(m.GetParameters()[0].ParameterType, s);
		m.Invoke(null, argument == null ? null : new object[] { argument });
	}

	/// <summary>The component of that type on the active object of that name.</summary>
	public dynamic Part(string objectName, string type)
	{
		object go = host.GetType().GetMethod("Find").Invoke(host, new object[] { objectName });
		Assert.NotNull(go);
		return go.GetType().GetMethod("GetComponent").MakeGenericMethod(TypeNamed(type)).Invoke(go, null);
	}

	public int Gold { get { return Get("PlayerData", "Gold"); } }

	/// <summary>The item blocks of one side ("ItemL" or "ItemR"), indexed by the item each holds.</summary>
	public string[] ItemBlocks(string side)
	{
		string[] blocks = new string[5];
		for (int i = 0; i < 5; i++)
			blocks[(int)Part(side + i, "ItemBlock").containingItemType] = side + i;
		return blocks;
	}
}
