// Test helper: a fresh start of the program, as a new process would have, driven by host commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static readonly Dictionary<FieldInfo, object> launch = new Dictionary<FieldInfo, object>();

	/// <summary>Starts the level with no saved progress and the scripts' statics as at launch.</summary>
	public static string Fresh(string level = "Main Menu", bool keepPrefs = false)
	{
		if (!keepPrefs)
			File.Delete("PlayerPrefs.txt");
		EngineHost.Reset();
		if (launch.Count == 0)
			foreach (Type t in typeof(Game).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					launch[f] = Copy(f.GetValue(null));
			}
		foreach (KeyValuePair<FieldInfo, object> f in launch)
			f.Key.SetValue(null, Copy(f.Value));
		return Capture(() => Host.Program.Start(level));
	}

	static object Copy(object value)
	{
		return value is Array ? ((Array)value).Clone() : value;
	}

	public const string Tap = "send \"Game Play GUI\" HitButtonClicked";

	/// <summary>A fresh menu, then Game Play loaded; the first ball is bowled 3.75 s after it starts.</summary>
	public static void Innings()
	{
		Fresh();
		Do("load \"Game Play\"");
	}

	/// <summary>Runs host commands and returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		return Capture(() => Array.ForEach(commands, Host.Program.Command));
	}

	public static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
