// The start: plays Unity's part. It registers the levels, loads the first, then reads one command
// a line from standard input (see README) until `quit` or the end of input.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		/// <summary>
		/// Lets Call reach private and static members as well as public instance ones, since every
		/// member lookup and method search below uses these flags.
		/// </summary>
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

		public static void Main(string[] args)
		{
			// With no argument the run starts on "Main Menu"; any other first argument must be a
			// level name that Scenes registered.
			Start(args.Length > 0 ? args[0] : "Main Menu");
			Run(Console.In);
		}

		public static void Start(string level)
		{
			Scenes.Register();
			Load(level);
		}

		// As on a device, the first frame of a level runs before any input.
		static void Load(string level)
		{
			EngineHost.LoadLevelNow(level);
			EngineHost.Step(0.02f);
		}

		public static void Run(TextReader input)
		{
			string line;
			// The quit flag is checked before each read, so once a command quits, no further line
			// is read.
			while (!EngineHost.quit && (line = input.ReadLine()) != null)
				Command(line);
			// End of input without a quit command still goes through Application.Quit, so both
			// ways of stopping end the same way.
			if (!EngineHost.quit)
				Application.Quit();
		}

		public static void Command(string line)
		{
			// A double-quoted run becomes one word without its quotes, so names with spaces can be
			// given: `send "Play Button" OnClick` gives ["send", "Play Button", "OnClick"], and ""
			// gives an empty word.
			string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
			if (words.Length == 0)
				return;
			string arg = words.Length > 1 ? words[1] : null;
			switch (words[0])
			{
				case "send":
					// The third word names the method; every word after it is passed on as a
					// string argument.
					Send(arg, words[2], words.Skip(3).ToArray());
					break;
				case "wait":
					// Parsed with the invariant culture, so "1.5" means one and a half seconds
					// whatever the machine's locale.
					EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
					break;
				case "key":
					EngineHost.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
					// One 0.02 s frame follows so scripts see the held key in an Update.
					EngineHost.Step(0.02f);
					break;
				case "gui":
					// The remaining words are joined with single spaces, so a GUI label with
					// spaces needs no quotes.
					EngineHost.PressGui(string.Join(" ", words.Skip(1)));
					EngineHost.Step(0.02f);
					break;
				case "pause":
				case "resume":
					// True for pause and false for resume; no frame is stepped afterwards.
					EngineHost.Broadcast("OnApplicationPause", words[0] == "pause");
					break;
				case "java":
					EngineHost.SetJavaAnswer(arg, words[2]);
					break;
				case "call":
					Call(arg, words.Skip(2).ToArray());
					break;
				case "load":
					Load(string.Join(" ", words.Skip(1)));
					break;
				case "show":
					Show();
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}

		// OBJECT#N is the N-th active object of that name, from 1.
		static void Send(string target, string method, object[] args)
		{
			string[] parts = target.Split('#');
			// "Score#2" picks the second active object named Score, in the order EngineHost.Live
			// returns them; with no '#' the first is used.
			int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
			GameObject go = EngineHost.Live().Where(g => g.name == parts[0]).Skip(n - 1).FirstOrDefault();
			if (go == null)
				Console.WriteLine("no active object " + target);
			else if (!go.SendMessage(method, args))
				Console.WriteLine(target + " has no method " + method);
		}

		static void Show()
		{
			foreach (GameObject go in EngineHost.Live())
			{
				foreach (TextMesh text in go.GetComponents<TextMesh>())
					Console.WriteLine(go.name + ": " + text.text);
				Renderer r = go.renderer;
				// Only an enabled renderer with a texture is listed, so a hidden sprite prints
				// nothing.
				if (r != null && r.enabled && r.material.mainTexture != null)
					Console.WriteLine(go.name + " texture: " + r.material.mainTexture.name);
			}
			// The camera's position shows which screen is in view, because Scenes places the
			// screens at different x: main 0, countries 20, store 40, settings -20.
			GameObject camera = GameObject.Find("GUI Camera");
			if (camera != null)
				Console.WriteLine("GUI Camera: " + camera.transform.position);
		}

		/// <summary>TYPE.MEMBER[.MEMBER]: a method is called and its result printed; a field or property is printed, or set when a value is given.</summary>
		static void Call(string path, string[] args)
		{
			string[] parts = path.Split('.');
			int i = parts.Length - 1;
			Type type = null;
			// The longest dotted prefix is tried first. For "Game.instance.score": "Game.instance"
			// is not a type, then "Game" is, and i ends at 0.
			for (; i > 0 && type == null; i--)
				type = FindType(string.Join(".", parts.Take(i)));
			if (type == null)
			{
				Console.WriteLine("no type in " + path);
				return;
			}
			object target = null;
			try
			{
				// After the search, i + 2 makes parts[i - 1] the first part after the type name,
				// so "instance" is read before "score" is handled.
				for (i += 2; i < parts.Length; i++)
				{
					MemberInfo member = type.GetMember(parts[i - 1], Members).First();
					// A null target means the first member is read as static; every middle part
					// must be a field or property.
					target = member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target);
					// The runtime type is used so the next part is looked up on the actual object,
					// not on the declared type.
					type = target.GetType();
				}
				string name = parts[parts.Length - 1];
				MethodInfo[] methods = type.GetMethods(Members).Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length).ToArray();
				if (methods.Length > 0)
				{
					// An overload with exactly as many parameters as arguments wins; otherwise the
					// smallest one taking more, with the missing trailing parameters null. With
					// one argument and overloads of 0, 2 and 3 parameters, the 2-parameter one
					// runs.
					MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == args.Length) ?? methods.First(x => x.GetParameters().Length > args.Length);
					ParameterInfo[] ps = m.GetParameters();
					object result = m.Invoke(target, ps.Select((p, k) => k < args.Length ? Convert(args[k], p.ParameterType) : null).ToArray());
					if (m.ReturnType != typeof(void))
						Console.WriteLine(Format(result));
					return;
				}
				// With no method of that name the part must be a field or property: it is printed
				// when no value is given, otherwise set from the first value, and any further
				// values are ignored.
				MemberInfo field = type.GetMember(name, Members).First();
				Type valueType = field is FieldInfo ? ((FieldInfo)field).FieldType : ((PropertyInfo)field).PropertyType;
				if (args.Length == 0)
					Console.WriteLine(Format(field is FieldInfo ? ((FieldInfo)field).GetValue(target) : ((PropertyInfo)field).GetValue(target)));
				else if (field is FieldInfo)
					((FieldInfo)field).SetValue(target, Convert(args[0], valueType));
				else
					((PropertyInfo)field).SetValue(target, Convert(args[0], valueType));
			}
			catch (Exception e)
			{
				// Reflection wraps the invoked code's exception, so it is unwrapped to show the
				// game's own error; every failure is printed instead of ending the command loop.
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
			}
		}

		static Type FindType(string name)
		{
			// The game assembly is searched before the engine's, and the first match wins. A
			// nested type matches with '.' in place of '+', so "Game.SelectCountry" finds
			// Game+SelectCountry.
			return new[] { typeof(Game).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => t.FullName.Replace('+', '.') == name || t.Name == name);
		}

		static object Convert(string text, Type type)
		{
			if (type == typeof(string))
				return text;
			// Enums are parsed by member name.
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type.IsArray)
			{
				// Items are split on commas only and each converted to the element type, so
				// "1,2,3" for an int[] gives {1, 2, 3}.
				string[] items = text.Split(',');
				Array array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
					array.SetValue(Convert(items[i], type.GetElementType()), i);
				return array;
			}
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		static string Format(object value)
		{
			// Collections are printed item by item, joined with ", ", each formatted the same way;
			// a string is kept whole rather than printed as characters.
			if (value is IEnumerable && !(value is string))
				return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format));
			return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
