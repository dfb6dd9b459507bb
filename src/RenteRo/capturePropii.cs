/*
 * Loads and saves capture settings kept in an XML file beside the executable: file-naming rules, a
 * network address and two display rotation numbers. LoadSetting and SaveSetting walk the root's
 * children and pass each one, chosen by element name, to a reader or writer for that section. Each
 * writer addresses the section's values by child position, not by name. The structs are exposed
 * whole through properties, so a caller gets a copy, edits it and sets it back before SaveSetting
 * writes it.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace RenteRo
{
    public class CapturePropii
    {
        // --- XML ---
        private const string ConfigFile = "Configure.xml";
        // --- XML ---

        public struct NamingProperty
        {
            public string Name;
            public string Destination;
            public string Prefix;
            public int Start;
            public int Digit;
            public string Suffix;
            public int Step;
            public bool TurnRightLeft;
            public DateTime UpToDate;
        };
        NamingProperty nameProp;
        public struct NetworkProperty
        {
            public string IP;
            public string Port;
        }
        NetworkProperty netProp;
        public struct Orientation
        {
            public int Left;
            public int Right;
        }
        Orientation displayOrientation;
        public NamingProperty namingProperty
        {
            set
            {
                nameProp = value;
            }
            get
            {
                return nameProp;
            }
        }
        public NetworkProperty networkProperty
        {
            set
            {
                netProp = value;
            }
            get
            {
                return netProp;
            }
        }
        public Orientation DisplayOrientation
        {
            set
            {
                displayOrientation = value;
            }
            get
            {
                return displayOrientation;
            }
        }

        /// <summary>
        /// Returns false and leaves the fields untouched when the file is missing; unmatched
        /// element names are ignored, and a section that appears twice is applied twice, so the
        /// last one wins.
        /// </summary>
        public bool LoadSetting()
        {
            // read setting file
            string file = System.IO.Path.Combine(Application.StartupPath, ConfigFile);
            if (System.IO.File.Exists(file))
            {
                // read xml setting
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                XmlNode root = xml.DocumentElement;
                XmlNode node;

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    node = root.ChildNodes.Item(i);
                    if (node.Name == "fileNaming")
                    {
                        FileNamingConfig(node);
                    }
                    if (node.Name == "master")
                    {
                        MasterConfig(node);
                    }
                    if (node.Name == "displayOrientation")
                    {
                        DisplayReadRotate(node);
                    }
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Expects positional children 0 to 5: destination, prefix, start, digit, suffix and step.
        /// Int32.Parse throws FormatException on non-integer text, and a missing child makes Item
        /// return null and throws.
        /// </summary>
        private void FileNamingConfig(XmlNode node)
        {
            nameProp.Destination = node.ChildNodes.Item(0).InnerText;
            if (!System.IO.Directory.Exists(nameProp.Destination))
            {
                // A destination folder that does not exist is replaced by the user's My Pictures
                // folder.
                nameProp.Destination = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            // Adds a trailing backslash so a file name can be appended directly, e.g. "D:\Scans"
            // becomes "D:\Scans\" while "D:\Scans\" is left as is.
            if (nameProp.Destination.Substring(nameProp.Destination.Length - 1) != @"\")
            {
                nameProp.Destination = nameProp.Destination + @"\";
            }
            nameProp.Prefix = node.ChildNodes.Item(1).InnerText;
            nameProp.Start = Int32.Parse(node.ChildNodes.Item(2).InnerText);
            nameProp.Digit = Int32.Parse(node.ChildNodes.Item(3).InnerText);
            nameProp.Suffix = node.ChildNodes.Item(4).InnerText;
            nameProp.Step = Int32.Parse(node.ChildNodes.Item(5).InnerText);
        }
        private void MasterConfig(XmlNode node)
        {
            netProp.IP = node.ChildNodes.Item(0).InnerText;
            netProp.Port = node.ChildNodes.Item(1).InnerText;
        }
        private void DisplayReadRotate(XmlNode node)
        {
            displayOrientation.Left = Int32.Parse(node.ChildNodes.Item(0).InnerText);
            displayOrientation.Right = Int32.Parse(node.ChildNodes.Item(1).InnerText);
        }
        /// <summary>
        /// Reloads the existing file and updates the matched sections in place, keeping its other
        /// content; when the file is missing nothing is written and no error is raised.
        /// </summary>
        public void SaveSetting()
        {
            // read setting file
            string file = System.IO.Path.Combine(Application.StartupPath, ConfigFile);
            if (System.IO.File.Exists(file))
            {
                // read xml setting
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                XmlNode root = xml.DocumentElement;
                XmlNode node;

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    node = root.ChildNodes.Item(i);
                    if (node.Name == "fileNaming")
                    {
                        FileNamingChange(node);
                    }
                    if (node.Name == "master")
                    {
                        MasterChange(node);
                    }
                    if (node.Name == "displayOrientation")
                    {
                        DisplayOrientationChange(node);
                    }
                }

                // Saved even if a section writer stopped partway, since each writer swallows its
                // own exceptions.
                xml.Save(file);
            }
        }
        /// <summary>
        /// Child positions must match FileNamingConfig. A null string field, such as an unset
        /// Prefix, throws at ToString and is caught: the children before it already hold new text
        /// and the rest keep the old text.
        /// </summary>
        private void FileNamingChange(XmlNode node)
        {
            try
            {
                node.ChildNodes.Item(0).InnerText = nameProp.Destination.ToString();
                node.ChildNodes.Item(1).InnerText = nameProp.Prefix.ToString();
                node.ChildNodes.Item(2).InnerText = nameProp.Start.ToString();
                node.ChildNodes.Item(3).InnerText = nameProp.Digit.ToString();
                node.ChildNodes.Item(4).InnerText = nameProp.Suffix.ToString();
                node.ChildNodes.Item(5).InnerText = nameProp.Step.ToString();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Writes the address and port at positions 0 and 1, the same children MasterConfig reads.
        /// </summary>
        private void MasterChange(XmlNode node)
        {
            try
            {
                node.ChildNodes.Item(0).InnerText = netProp.IP.ToString();
                node.ChildNodes.Item(1).InnerText = netProp.Port.ToString();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Writes Left and Right back to children 0 and 1, matching DisplayReadRotate; a missing
        /// child throws and is swallowed.
        /// </summary>
        private void DisplayOrientationChange(XmlNode node)
        {
            try
            {
                node.ChildNodes.Item(0).InnerText = displayOrientation.Left.ToString();
                node.ChildNodes.Item(1).InnerText = displayOrientation.Right.ToString();
            }
            catch
            {

            }
        }
    }
}
