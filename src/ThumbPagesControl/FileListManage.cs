/*
 * Keeps a list of left and right page name pairs in an XML file inside a destination folder.
 * Setting Destination builds the file path and creates the file if it is missing. Each public read
 * or write method loads the file fresh, edits the document in memory and saves it back, so no XML
 * state is kept between calls. Destination must be set first: with the constructor's empty path
 * the File.Exists checks fail and the methods do nothing or return an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ThumbPagesControl
{
	public class FileListManage
	{
		/// <summary>
		/// One stored pair; GetListFile fills Left from a node's first child and Right from its
		/// last child.
		/// </summary>
		public struct BothPages
		{
			public string Left;

			public string Right;

			public BothPages(string left, string right)
			{
				Left = left;
				Right = right;
			}
		}

		private const string xmlListFile = "ListFiles.xml";

		private string destination;

		private string fullName;

		public string Destination
		{
			get
			{
				return destination;
			}
			set
			{
				if (value != null)
				{
					destination = value;
					// Appends the separator only when missing, so the list file name joins onto
					// the folder path correctly. An empty string is left as it is.
					if (destination.Length > 0 && destination.Substring(destination.Length - 1, 1) != StringDecoder.Decode(100366))
					{
						destination = destination + StringDecoder.Decode(100372);
					}
					// fullName is rebuilt on every non-null assignment; a null value leaves both
					// fields unchanged.
					fullName = destination + StringDecoder.Decode(100378);
					if (!File.Exists(fullName))
					{
						CreateXml();
					}
				}
			}
		}

		public List<BothPages> GetListFile()
		{
			List<BothPages> list = new List<BothPages>();
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			if (File.Exists(fullName))
			{
				xmlDocument.Load(fullName);
				XmlElement documentElement = xmlDocument.DocumentElement;
				XmlNodeList xmlNodeList = documentElement.SelectNodes(StringDecoder.Decode(100408));
				for (int i = 0; i < xmlNodeList.Count; i++)
				{
					BothPages item = default(BothPages);
					item.Left = xmlNodeList[i].FirstChild.InnerText;
					item.Right = xmlNodeList[i].LastChild.InnerText;
					list.Add(item);
				}
			}
			else
			{
				// With no file, the caller gets an empty list after a creation attempt.
				CreateXml();
			}
			return list;
		}

		public FileListManage()
		{
			destination = "";
			fullName = "";
		}

		/// <summary>
		/// Writes a declaration and a root element carrying destination as an attribute, replacing
		/// any existing file at fullName. Exceptions are swallowed, so callers can't tell whether
		/// the file was written.
		/// </summary>
		public void CreateXml()
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				XmlNode newChild = xmlDocument.CreateXmlDeclaration(StringDecoder.Decode(100442), StringDecoder.Decode(100452), null);
				xmlDocument.AppendChild(newChild);
				XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.Decode(100466));
				xmlElement.SetAttribute(StringDecoder.Decode(100486), destination);
				xmlElement.SetAttribute(StringDecoder.Decode(100498), StringDecoder.Decode(100512));
				xmlDocument.AppendChild(xmlElement);
				xmlDocument.Save(fullName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing when the file is missing.
		/// </summary>
		public void AddBoth(string LeftName, string RightName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			if (File.Exists(fullName))
			{
				xmlDocument.Load(fullName);
				AddBoth(xmlDocument, LeftName, RightName);
				xmlDocument.Save(fullName);
			}
		}

		/// <summary>
		/// Edits only the given document, and the caller must save it. Left is appended before
		/// right, which is the first/last order GetListFile reads back.
		/// </summary>
		public void AddBoth(XmlDocument doc, string LeftName, string RightName)
		{
			XmlNode documentElement = doc.DocumentElement;
			XmlNode xmlNode = doc.CreateElement(StringDecoder.Decode(100518));
			XmlNode xmlNode2 = doc.CreateElement(StringDecoder.Decode(100532));
			xmlNode2.InnerText = LeftName;
			XmlNode xmlNode3 = doc.CreateElement(StringDecoder.Decode(100544));
			xmlNode3.InnerText = RightName;
			xmlNode.AppendChild(xmlNode2);
			xmlNode.AppendChild(xmlNode3);
			documentElement.AppendChild(xmlNode);
		}

		/// <summary>
		/// Returns false with no change for a null list or a missing file. Otherwise it replaces
		/// every stored pair with the list in order and saves once, so an empty list leaves no
		/// pairs.
		/// </summary>
		public bool AddBothList(List<BothPages> ListName)
		{
			bool result = false;
			if (ListName != null && File.Exists(fullName))
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(fullName);
				ClearPages(xmlDocument);
				for (int i = 0; i < ListName.Count; i++)
				{
					AddBoth(xmlDocument, ListName[i].Left, ListName[i].Right);
				}
				xmlDocument.Save(fullName);
				result = true;
			}
			return result;
		}

		public void ReplaceBoth(int index, string LeftName, string RightName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			if (File.Exists(fullName))
			{
				xmlDocument.Load(fullName);
				ReplaceBoth(index, xmlDocument, LeftName, RightName);
				xmlDocument.Save(fullName);
			}
		}

		/// <summary>
		/// index is zero-based among the selected node's children; the first and second
		/// grandchildren receive the names.
		/// </summary>
		public void ReplaceBoth(int index, XmlDocument doc, string LeftName, string RightName)
		{
			XmlNode xmlNode = doc.SelectSingleNode(StringDecoder.Decode(100558));
			xmlNode.ChildNodes[index].ChildNodes[0].InnerText = LeftName;
			xmlNode.ChildNodes[index].ChildNodes[1].InnerText = RightName;
		}

		private void SetCounter(XmlDocument doc, int counter)
		{
			XmlElement documentElement = doc.DocumentElement;
			// The counter is stored as decimal text, so 3 becomes "3".
			documentElement.SetAttribute(StringDecoder.Decode(100578), counter.ToString());
		}

		public void ClearPages(XmlDocument doc)
		{
			XmlNodeList xmlNodeList = doc.SelectNodes(StringDecoder.Decode(100592));
			// RemoveAll drops both the child nodes and the attributes of the first matched node.
			xmlNodeList[0].RemoveAll();
		}
	}
}
