/*
 * Keeps a list of page pairs, each a left and a right file name, in an XML file inside a given
 * directory, as one pages element per pair under a recentitems root. Every public method reads the
 * file, changes or queries it, and saves it again within the same call, so nothing is cached and
 * the file is the only shared state. When the directory does not exist, the methods change nothing
 * and the readers return an empty result. AddBothPages is the only method that creates a missing
 * file. InsertPages and ReplacePages index the root's child nodes, while the readers count only
 * pages elements, so their positions agree as long as the root holds nothing but pages elements.
 */
using System;
using System.Xml;

namespace RenteRo
{
    class RecentFiles
    {
        /// <summary>
        /// This is a file name only, joined to each directory passed in; changing it through
        /// XmlFileRecent points every later call at a different file in the same directory.
        /// </summary>
        private string xmlFileRecent;
        public RecentFiles()
        {
            xmlFileRecent = "bookdrive5.xml";
        }

        public string XmlFileRecent
        {
            get { return xmlFileRecent; }
            set { xmlFileRecent = value; }
        }
        
        public void AddBothPages(string pathName, string leftFileName, string rightFileName)
        {
            if (System.IO.Directory.Exists(pathName))
            {
                // The name is joined with a backslash, e.g. pathName "D:\books" gives
                // "D:\books\bookdrive5.xml".
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external resources such as DTDs
                    // referenced by the file.
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                    XmlNode root = doc.SelectSingleNode("/recentitems");
                    // Create pages node, push in list
                    XmlNode pageNode = CreatePageXmlNode(doc, leftFileName, rightFileName);
                    // New pairs go at the end, so the list keeps the order in which pairs were
                    // added.
                    root.AppendChild(pageNode);
                    doc.Save(fileName);
                }
                else // not exisited node
                {
                    XmlDocument doc = new XmlDocument();
                    // Create xml declaration

                    XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    doc.AppendChild(docNode);

                    // Create root node
                    XmlElement root = doc.CreateElement("recentitems");
                    // The root records the directory it was created for; ClearRecentFiles removes
                    // this attribute along with the pairs.
                    root.SetAttribute("name", pathName);
                    doc.AppendChild(root);

                    // Create pages node, push in list
                    XmlNode pageNode = CreatePageXmlNode(doc, leftFileName, rightFileName);

                    root.AppendChild(pageNode);
                    doc.Save(fileName);
                }
            }
        }

        public void InsertPages(int position, string pathName, string leftFileName, string rightFileName)
        {
            if (System.IO.Directory.Exists(pathName))
            {
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    // A negative position is ignored and the file is left unchanged.
                    if (position >= 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(fileName);
                        XmlNode root = doc.SelectSingleNode("/recentitems");

                        // Create pages node, push in list
                        XmlNode pageNode = CreatePageXmlNode(doc, leftFileName, rightFileName);
                        // When position is at or beyond the child count, ChildNodes[position] is
                        // null and InsertBefore appends, so position 5 on a list of 3 adds a
                        // fourth entry at the end.
                        root.InsertBefore(pageNode, root.ChildNodes[position]);
                        doc.Save(fileName);
                    }
                }
            }
        }

        public void ReplacePages(int position, string pathName, string leftFileName, string rightFileName)
        {
            if (System.IO.Directory.Exists(pathName))
            {
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    if (position >= 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(fileName);
                        XmlNode root = doc.SelectSingleNode("/recentitems");
                        // Unlike InsertPages, an out-of-range position here changes nothing,
                        // because there is no node to replace.
                        if (position < root.ChildNodes.Count)
                        {
                            // Create pages node, push in list
                            XmlNode pageNode = CreatePageXmlNode(doc, leftFileName, rightFileName);
                            root.ReplaceChild(pageNode, root.ChildNodes[position]);
                            doc.Save(fileName);
                        }
                    }
                }
            }
        }

        public void ClearRecentFiles(string pathName)
        {
            if (System.IO.Directory.Exists(pathName))
            {
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                    XmlNode root = doc.SelectSingleNode("/recentitems");
                    // RemoveAll on an element drops its attributes as well as its children, so the
                    // name attribute is removed too; the file remains with an empty root, whereas
                    // DeleteRecentFiles removes the file itself.
                    root.RemoveAll();
                    doc.Save(fileName);
                }
            }
        }

        public void DeleteRecentFiles(string pathName)
        {
            if (System.IO.Directory.Exists(pathName))
            {
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
            }
        }

        /// <summary>
        /// One pair read back from the file; both fields stay null when the pair is not found.
        /// </summary>
        public struct StructRecentFiles
        {
            public string leftPage;
            public string rightPage;
        }

        public StructRecentFiles GetFilesPathAt(string pathName, int position)
        {
            StructRecentFiles struct_R;
            // Both fields start null, and that is what the caller gets when the directory, file or
            // position is missing.
            struct_R = new StructRecentFiles();
            if (System.IO.Directory.Exists(pathName))
            {
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                    XmlNodeList root = doc.SelectNodes("/recentitems/pages");
                    if ((position >= 0) && (position < root.Count))
                    {
                        // FirstChild and LastChild rely on the order that CreatePageXmlNode
                        // writes: leftPage first and rightPage last.
                        struct_R.leftPage = root[position].FirstChild.InnerText;
                        struct_R.rightPage = root[position].LastChild.InnerText;
                    }
                }
            }
            return struct_R;
        }

        public StructRecentFiles[] GetFilesPathAll(string pathName)
        {
            // Stays null when the directory or file does not exist, but becomes an empty array
            // when the file holds no pages, so callers can tell the two cases apart.
            StructRecentFiles[] struct_R=null;
            if (System.IO.Directory.Exists(pathName))
            {
                string fileName = pathName + @"\" + xmlFileRecent;
                if (System.IO.File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                    XmlNodeList root = doc.SelectNodes("/recentitems/pages");
                    struct_R = new StructRecentFiles[root.Count];
                    for (int i = 0; i < root.Count; i++)
                    {
                        struct_R[i].leftPage = root[i].FirstChild.InnerText;
                        struct_R[i].rightPage = root[i].LastChild.InnerText;
                    }
                }
            }
            return struct_R;
        }



        /// <summary>
        /// Builds a detached pages element with leftPage and then rightPage text children; the
        /// caller decides where it goes under the root.
        /// </summary>
        private XmlNode CreatePageXmlNode(XmlDocument doc, string leftFileName, string rightFileName)
        {
            XmlNode pageNode = doc.CreateElement("pages");

            XmlNode node_A = doc.CreateElement("leftPage");
            XmlText text_A = doc.CreateTextNode(leftFileName);
            node_A.AppendChild(text_A);

            XmlNode node_B = doc.CreateElement("rightPage");
            XmlText text_B = doc.CreateTextNode(rightFileName);
            node_B.AppendChild(text_B);

            pageNode.AppendChild(node_A);
            pageNode.AppendChild(node_B);
            return pageNode;
        }
    }
}
