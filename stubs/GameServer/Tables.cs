// Stand-in for the game's servers: the config rows they share with the client, read from the client's XML tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

/// <summary>
/// Rows by class name, in file order, each row its attributes by name. The tables are the client's
/// own: Config/LogicClass.xml names each class's instance file, and each instance file is
/// <c>&lt;XML&gt;&lt;Object ID="..." Field="value" .../&gt;&lt;/XML&gt;</c>. A table that is not there is empty.
/// </summary>
class Tables
{
	readonly Dictionary<string, List<Dictionary<string, string>>> m_classes = new Dictionary<string, List<Dictionary<string, string>>>();

	public Tables(string root)
	{
		root = root ?? FindRoot();
		string logic = root == null ? null : Path.Combine(root, "Config", "LogicClass.xml");
		if (logic == null || !File.Exists(logic))
		{
			Console.WriteLine("[config] no Config/LogicClass.xml found (--config DIR): every table is empty");
			return;
		}
		foreach (XmlElement node in Elements(logic, "Class"))
		{
			string file = Path.Combine(root, node.GetAttribute("Instance"));
			if (!File.Exists(file)) continue;
			m_classes[node.GetAttribute("Id")] = Elements(file, "Object")
				.Select(o => o.Attributes.Cast<XmlAttribute>().ToDictionary(a => a.Name, a => a.Value)).ToList();
		}
		Console.WriteLine("[config] " + root + ": " + string.Join(", ", m_classes.Select(c => c.Key + " " + c.Value.Count)));
	}

	/// <summary>Assets/StreamingAssets/1 in the working folder or a folder above it.</summary>
	static string FindRoot()
	{
		for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "Assets", "StreamingAssets", "1");
			if (Directory.Exists(path)) return path;
		}
		return null;
	}

	static IEnumerable<XmlElement> Elements(string file, string name)
	{
		var document = new XmlDocument();
		document.Load(file);
		return document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name);
	}

	public IList<Dictionary<string, string>> Rows(string className)
	{
		return m_classes.TryGetValue(className, out var rows) ? rows : new List<Dictionary<string, string>>();
	}

	public IEnumerable<string> Ids(string className) => Rows(className).Select(r => Text(r, "ID"));

	public Dictionary<string, string> Row(string className, string id) => Rows(className).FirstOrDefault(r => Text(r, "ID") == id);

	public static string Text(Dictionary<string, string> row, string field) => row != null && row.TryGetValue(field, out var v) ? v : "";

	public static long Number(Dictionary<string, string> row, string field) => long.TryParse(Text(row, field), out long v) ? v : 0;

	/// <summary>A field of the one ConstConfig row, or fallback where the table or the field is not there.</summary>
	public long Const(string field, long fallback) =>
		Rows("ConstConfig").FirstOrDefault() is var row && row != null && long.TryParse(Text(row, field), out long v) ? v : fallback;
}
