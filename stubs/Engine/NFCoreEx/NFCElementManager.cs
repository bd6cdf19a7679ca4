// Stand-in for the NFCoreEx element store (config tables): reads Config/LogicClass.xml and one XML instance file per class.
using System;
using System.Collections.Generic;
using System.Xml;

namespace NFCoreEx
{
	/// <summary>
	/// One row of a config table: its class, its ID and its other attributes as text.
	/// </summary>
	public class NFCElement
	{
		readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

		public string ClassName { get; }
		public string ID { get; }

		internal NFCElement(string className, XmlElement node)
		{
			ClassName = className;
			foreach (XmlAttribute attribute in node.Attributes)
				m_values[attribute.Name] = attribute.Value;
			ID = node.GetAttribute("ID");
		}

		/// <summary>
		/// The attribute's text, or null when the row has no such attribute.
		/// </summary>
		public string GetValue(string name)
		{
			string value;
			return m_values.TryGetValue(name, out value) ? value : null;
		}
	}

	/// <summary>
	/// Holds every element of every class listed in LogicClass.xml:
	/// <c>&lt;XML&gt;&lt;Class Id="ShopConfig" Instance="Config/ShopConfig.xml"/&gt;...&lt;/XML&gt;</c>, each
	/// instance file being <c>&lt;XML&gt;&lt;Object ID="..." Field="value" .../&gt;...&lt;/XML&gt;</c>.
	/// </summary>
	public class NFCElementManager
	{
		public static NFCElementManager Instance { get; } = new NFCElementManager();

		Dictionary<string, NFCElement> m_elements = new Dictionary<string, NFCElement>();
		Dictionary<string, List<NFCElement>> m_classes = new Dictionary<string, List<NFCElement>>();

		/// <summary>
		/// Replaces everything held by the tables read through textLoader; paths are root +
		/// "Config/LogicClass.xml" and root + each class's Instance path. Empty text is an empty table.
		/// </summary>
		public void Load(string root, Func<string, string> textLoader)
		{
			m_elements = new Dictionary<string, NFCElement>();
			m_classes = new Dictionary<string, List<NFCElement>>();
			foreach (XmlElement classNode in Nodes(textLoader(root + "Config/LogicClass.xml"), "Class"))
			{
				string className = classNode.GetAttribute("Id");
				List<NFCElement> elements = new List<NFCElement>();
				m_classes[className] = elements;
				foreach (XmlElement objectNode in Nodes(textLoader(root + classNode.GetAttribute("Instance")), "Object"))
				{
					NFCElement element = new NFCElement(className, objectNode);
					elements.Add(element);
					// An ID repeated in another class keeps the first element for GetElement.
					if (!m_elements.ContainsKey(element.ID))
						m_elements[element.ID] = element;
				}
			}
		}

		/// <summary>
		/// The element with this ID in any class, or null.
		/// </summary>
		public NFCElement GetElement(string id)
		{
			NFCElement element;
			return id != null && m_elements.TryGetValue(id, out element) ? element : null;
		}

		/// <summary>
		/// The elements of a class in file order; empty for a class that is not listed.
		/// </summary>
		public IList<NFCElement> GetElements(string className)
		{
			List<NFCElement> elements;
			return m_classes.TryGetValue(className, out elements) ? elements : new List<NFCElement>();
		}

		static IEnumerable<XmlElement> Nodes(string text, string name)
		{
			if (string.IsNullOrEmpty(text))
				yield break;
			XmlDocument document = new XmlDocument();
			document.LoadXml(text);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node is XmlElement element && element.Name == name)
					yield return element;
			}
		}
	}
}
