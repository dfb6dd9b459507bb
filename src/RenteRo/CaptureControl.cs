/*
 * Keeps a history of book capture settings and a network endpoint in an XML file under an XML
 * folder relative to the working directory, and exposes the current values through properties.
 * LoadSetting reads the Network IP and Port and each Book element into bookPropArr in document
 * order, and the index-based read, update and delete methods address Book elements by that same
 * position. Adding a book first creates a template file when none exists, then inserts the book
 * ahead of all other children so the newest comes first, keeping at most four. Each operation
 * loads the whole document afresh, and those that change it save it back, so no XmlDocument is
 * held between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace RenteRo
{
    //Summary:
    //To control the flow of a Capture.
    //Log and logic class
    public class CaptureControl
    {
        /// <summary>
        /// Relative path, so File.Exists resolves it against the process's current working
        /// directory rather than the executable's folder.
        /// </summary>
        private static readonly String xmlFilePath = Path.Combine("XML", "CaptureHistory.xml");

        /// <summary>
        /// One history entry: naming parts, a destination folder and rotation and orientation
        /// values, matched field for field by the child elements AddXmlMethod writes and ReadXmlAt
        /// reads.
        /// </summary>
        public struct BookProperty
        {
            public String Name;
            public String Destination;
            public String Prefix;  // Before the Number
            public Int32 Start; //first number after the Prefix
            public Int32 Digit; //Set digit how many numbers 00#
            public String Suffix;  // After the Number
            public Int32 Step;
            public Boolean TurnRightLeft;
            /// <summary>
            /// Overwritten with the current time whenever the book is written to the file, so it
            /// records the last add or update.
            /// </summary>
            public DateTime UpToDate;
            public Boolean isInstantRotate;
            public Int32 RotateLeft;
            public Int32 RotateRight;
            public Int32 OrientLeft;
            public Int32 OrientRight;
        }

        /// <summary>
        /// Held as strings exactly as stored in the first two children of the Network element;
        /// nothing here parses or checks them.
        /// </summary>
        public struct NetworkProperty 
        { 
            public String IP;
            public String Port;
        }

        public struct Orientation
        {
            public Int32 Left { get; set; }
            public Int32 Right { get; set; }
        }

        //Use when first start the System. To read the CaptureHistory.xml
        public List<BookProperty> bookPropArr;
        /// <summary>
        /// Current book, network and orientation values. They are structs, so the properties below
        /// hand out copies, and a change takes effect only when a whole value is assigned back.
        /// </summary>
        BookProperty bookProp;
        NetworkProperty netProp;
        Orientation displayOrientation;


        /// <summary>
        /// Starts with an empty history and the DefaultBook values; nothing is read from disk until
        /// LoadSetting is called.
        /// </summary>
        public CaptureControl()
        {
            bookPropArr = new List<BookProperty>();
            bookProp = new BookProperty();
            netProp = new NetworkProperty();
            displayOrientation = new Orientation();
            bookProp = DefaultBook();
        }

        /// <summary>
        /// To return Default Book the RenteRo set up.
        /// </summary>
        /// <returns>Default Book</returns>
        public BookProperty DefaultBook()
        {
            BookProperty tmp = new BookProperty();
            tmp.Destination = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // Adds a trailing backslash so file names can be appended directly: a path ending in
            // \Pictures becomes \Pictures\, and a path that already ends in a backslash is left
            // alone.
            if (tmp.Destination.Substring(tmp.Destination.Length - 1, 1) != @"\")
            {
                tmp.Destination = (tmp.Destination.Insert(tmp.Destination.Length, @"\"));
            }

            tmp.Name = "Sample_Book1";
            tmp.Prefix = "";
            tmp.Start = 1;
            tmp.Step = 1;
            tmp.Digit = 3;
            tmp.Suffix = "";
            tmp.TurnRightLeft = false;
            tmp.UpToDate = DateTime.Now;
            tmp.isInstantRotate = true;
            // The rotate and orient pairs default to 3 for left and 1 for right, the same values
            // SetRotation and SetDisplayOrientation write.
            tmp.RotateLeft = 3;
            tmp.RotateRight = 1;
            tmp.OrientLeft = 3;
            tmp.OrientRight = 1;
            return tmp;
        }

        /// <summary>
        /// To set all the book data that need when first call class from xml
        /// </summary>
        public void LoadSetting()
        {
            // Results are collected in a new list and swapped in at the end, so when the file is
            // missing bookPropArr keeps its previous contents.
            List<BookProperty> readFromXml = new List<BookProperty>();
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                XmlElement root = doc.DocumentElement;

                // Network is read by position, with IP as the first child and Port as the second,
                // the order CreateTemplateXml builds. A file without Network leaves netProp
                // unchanged.
                XmlNodeList netWork = root.SelectNodes("Configure/Network");
                if (netWork.Count > 0)
                {
                    netProp.IP = netWork[0].ChildNodes[0].InnerText;
                    netProp.Port = netWork[0].ChildNodes[1].InnerText;
                }

                 // Book elements come back in document order, which AddXmlMethod keeps newest
                 // first, so index 0 is the most recently added or updated book.
                 XmlNodeList xnList = root.SelectNodes("Book");  
                for (int i = 0; i < xnList.Count; i++)
                {
                    readFromXml.Add(ReadXmlAt(i, xnList));
                }
                bookPropArr = readFromXml;
            }
        }


        /// <summary>
        /// To return the book data from the xml with the index.
        /// The index that will be return have to been found from the bookPropArr of List<BookProperty> of this class.
        /// If not found the index it will return an empty BookProperty.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>return BookProperty</returns>
        public BookProperty ReadXmlAt(int index)
        {
            // Stays all default (null strings, zeros, false) when the file does not exist.
            BookProperty tmpProp = new BookProperty();
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                XmlElement root = doc.DocumentElement;
                XmlNodeList xnList = root.SelectNodes("Book");

                // Reloads the file on every call, so the result reflects the file as it is now,
                // which can differ from bookPropArr if the file has changed since LoadSetting.
                tmpProp = ReadXmlAt(index, xnList);
            }

            return tmpProp;
        }


        /// <summary>
        /// Does the actual parsing. An index outside the node list yields a default BookProperty
        /// instead of throwing. Each Book must contain every child named below, because a missing
        /// one makes SelectSingleNode return null and the InnerText access throws.
        /// </summary>
        private BookProperty ReadXmlAt(int index, XmlNodeList bookNodes)
        {
            BookProperty tmpProp = new BookProperty();
            if (index >= 0 && index < bookNodes.Count)
            {
                tmpProp.Name = bookNodes[index].SelectSingleNode("Name").InnerText;
                tmpProp.Prefix = bookNodes[index].SelectSingleNode("Prefix").InnerText;
                tmpProp.Suffix = bookNodes[index].SelectSingleNode("Suffix").InnerText;
                tmpProp.Destination = bookNodes[index].SelectSingleNode("Destination").InnerText;

                tmpProp.TurnRightLeft = false;
                Boolean.TryParse(bookNodes[index].SelectSingleNode("TurnRightLeft").InnerText, out tmpProp.TurnRightLeft);
                tmpProp.Start = 1;
                Int32.TryParse(bookNodes[index].SelectSingleNode("Start").InnerText, out tmpProp.Start);
                tmpProp.Step = 1;
                Int32.TryParse(bookNodes[index].SelectSingleNode("Step").InnerText, out tmpProp.Step);
                tmpProp.Digit = 3;
                Int32.TryParse(bookNodes[index].SelectSingleNode("Digit").InnerText, out tmpProp.Digit);
                tmpProp.UpToDate = DateTime.Now;
                DateTime.TryParse(bookNodes[index].SelectSingleNode("UpToDate").InnerText, out tmpProp.UpToDate);

                tmpProp.isInstantRotate = true;
                // Rotate and Orientation children are read by position, not by name: isRotate,
                // Left and Right, then Left and Right, the order in which AddXmlMethod appends
                // them.
                Boolean.TryParse(bookNodes[index].SelectSingleNode("Rotate").ChildNodes[0].InnerText, out tmpProp.isInstantRotate);
                Int32.TryParse(bookNodes[index].SelectSingleNode("Rotate").ChildNodes[1].InnerText, out tmpProp.RotateLeft);
                Int32.TryParse(bookNodes[index].SelectSingleNode("Rotate").ChildNodes[2].InnerText, out tmpProp.RotateRight);
                Int32.TryParse(bookNodes[index].SelectSingleNode("Orientation").ChildNodes[0].InnerText, out tmpProp.OrientLeft);
                Int32.TryParse(bookNodes[index].SelectSingleNode("Orientation").ChildNodes[1].InnerText, out tmpProp.OrientRight);

            }
            return tmpProp;
        }

        /// <summary>
        /// Use to save the value on the xml.
        /// </summary>
        public void SaveSetting()
        {
            // Only the Network IP and Port are written back. Book entries in the file are left as
            // they are, and nothing is written when the file is missing.
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");

                XmlNode root = doc.SelectSingleNode("CaptureHistory/Configure/Network");
                root.ChildNodes[0].InnerText = netProp.IP;
                root.ChildNodes[1].InnerText = netProp.Port;
        
                doc.Save("XML\\CaptureHistory.xml");
            }
        }

        /// <summary>
        /// To Return The Difference of date.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns>Difference date</returns>
        public String DateSpan(DateTime dateTime)
        {
            // Returned unchanged when no branch below matches, for example when the given date is
            // later than now.
            String get_date = "Last updated about";
            DateTime now = DateTime.Now;

            // Each calendar field is subtracted on its own rather than taken from the total
            // elapsed time, and only the largest field that differs decides the text.
            Int32 yr = now.Year - dateTime.Year;
            Int32 mo = now.Month - dateTime.Month;
            Int32 dy = now.Day - dateTime.Day;
            Int32 hr = now.Hour - dateTime.Hour;
            Int32 mt = now.Minute - dateTime.Minute;

            // Example: stored 09:20 and now 14:45 on the same day gives yr, mo and dy of 0 and hr
            // of 5, so the result is "5 hours ago" and the minutes are ignored. Any stored date in
            // the previous calendar year gives yr of 1 and "a year ago", whatever the months.
            if (yr == 0)
            {
                if (mo == 0)
                {
                    if (dy == 0)
                    {
                        if (hr == 0)
                        {
                            // A difference of 0 or 1 minute both produce "last minute".
                            if (mt >= 0 && mt < 60)
                            {
                                get_date = (mt <= 1) ? "last minute" : mt.ToString() + " minutes ago";
                            }
                        }
                        else if (hr > 0 && hr < 24)
                        {
                            get_date = (hr == 1) ? "an hour ago" : hr.ToString() + " hours ago"; 
                        }  
                    }
                    else if (dy > 0 && dy < 31)
                    {
                        get_date = (dy == 1) ? "yesteday" : dy.ToString() + " days ago";
                    }  
                }
                else if (mo > 0 && mo < 12)
                {
                    get_date = (mo == 1) ? "a month ago" : mo.ToString() + " months ago";
                }
            }
            else if (yr > 0 && yr < 1000)
            {
                get_date = (yr == 1) ? "a year ago" : yr.ToString() + " years ago";
            }  
         
            return get_date;
        }

        
        /// <summary>
        /// To add book data on the Xml. If it is not found xml file it will create a new one.
        /// </summary>
        /// <param name="bookDetail"></param>
        public void AddBook(BookProperty bookDetail)
        {
            // Creates the skeleton with Configure and Resume first, because AddXmlNode does
            // nothing when the file is absent.
            if (!File.Exists(xmlFilePath))
            {
                CreateTemplateXml();
            }
            AddXmlNode(bookDetail);
        }


        /// <summary>
        /// RemoveAll clears the children and attributes of the first Book element but keeps the now
        /// empty element in the document. At least one Book must exist for xnList[0] to be usable.
        /// </summary>
        public void DeleteXmlNode()
        {
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                XmlNodeList xnList = doc.SelectNodes("CaptureHistory/Book");

                xnList[0].RemoveAll();

                doc.Save("XML/CaptureHistory.xml");
            }
        }

        /// <summary>
        /// To Delete the book before the update from the User te search Lists<BookProperty>
        /// </summary>
        /// <param name="index">Index of the Book that User wants to delete</param>
        public void DeleteXmlNodeAt(int index)
        {
            // The index is the position among Book elements in the current file, which matches
            // bookPropArr only if the file has not changed since LoadSetting.
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                DeleteMethod(doc, index);
                doc.Save("XML\\CaptureHistory.xml");
            }
        }

        private void DeleteMethod(XmlDocument doc, int index)
        {
            XmlNodeList xnList = doc.SelectNodes("CaptureHistory/Book");

                // An out-of-range index is ignored, so the save that follows rewrites the file
                // unchanged.
                if (index >= 0 && index < xnList.Count)
                {
                    XmlNode xnNode = xnList[index];
                    xnNode.ParentNode.RemoveChild(xnNode);
                }
        }

        /// <summary>
        /// Use for update the value in the xml after have to update by the User
        /// </summary>
        /// <param name="index">Search the index on the Lists<BookProperty></param>
        /// <param name="bookUpdate">new BookProperty to update</param>
        public void UpdateAt(int index, BookProperty bookUpdate)
        {
            // Works as a delete followed by an add, so the updated book moves to index 0 with a
            // fresh UpToDate instead of keeping its position, and bookPropArr indices are out of
            // step until LoadSetting runs again. If the index is out of range, nothing is removed
            // and the update is added as a new book, which can push the oldest book past four.
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load("XML\\CaptureHistory.xml");
                DeleteMethod(doc, index);
                AddXmlMethod(doc, bookUpdate);
                doc.Save("XML\\CaptureHistory.xml");
            }
        }

        /// <summary>
        /// To Read the Path that User Wants save this time
        /// </summary>
        /// <returns></returns>
        public String GetResumePath()
        {
            // Fallback used when the file is missing or Resume has no attributes. Concatenating
            // the enum gives its member name, the text MyPictures, which is the same text
            // CreateTemplateXml stores as the initial Path.
            String path = "" + Environment.SpecialFolder.MyPictures;
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                // Requires a Resume element; the template always has one, with a Path attribute.
                XmlElement item = (XmlElement)doc.SelectSingleNode("CaptureHistory/Resume");
                if (item.Attributes.Count > 0)
                {
                    path = item.GetAttribute("Path");
                }
                doc.Save("XML\\CaptureHistory.xml");
            }
            return path;
        }

        /// <summary>
        /// To Set the path that User want to save this time.
        /// </summary>
        /// <param name="path"></param>
        public void SetResumePath(String path)
        {
            // Does nothing when the file does not exist; only AddBook creates it.
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                XmlElement item = (XmlElement)doc.SelectSingleNode("CaptureHistory/Resume");
                item.SetAttribute("Path", path);
                doc.Save("XML\\CaptureHistory.xml");
            }
        }

        private void AddXmlNode(BookProperty bookDetail)
        {
            if (File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(@"XML\CaptureHistory.xml");
                AddXmlMethod(doc, bookDetail);

                doc.Save("XML\\CaptureHistory.xml");
            }
        }

        private void AddXmlMethod(XmlDocument doc, BookProperty bookDetail)
        {
            // bookDetail is a copy of the caller's struct, so stamping the time here changes only
            // what is written, not the caller's value.
            bookDetail.UpToDate = DateTime.Now;
            XmlNode root = doc.SelectSingleNode("CaptureHistory");
            XmlNode book = doc.CreateNode(XmlNodeType.Element, "Book", null);
            // Trim is called on Name, Prefix, Suffix and Destination, so all four must be
            // non-null.
            CreateXmlNode(doc, book, "Name", bookDetail.Name.Trim());
            CreateXmlNode(doc, book, "Prefix", bookDetail.Prefix.Trim());
            CreateXmlNode(doc, book, "Suffix", bookDetail.Suffix.Trim());
            CreateXmlNode(doc, book, "Destination", bookDetail.Destination.Trim());
            CreateXmlNode(doc, book, "TurnRightLeft", bookDetail.TurnRightLeft.ToString());
            CreateXmlNode(doc, book, "Start", bookDetail.Start.ToString());
            CreateXmlNode(doc, book, "Step", bookDetail.Step.ToString());
            CreateXmlNode(doc, book, "Digit", bookDetail.Digit.ToString());
            CreateXmlNode(doc, book, "UpToDate", bookDetail.UpToDate.ToString());

            XmlNode rotate = doc.CreateElement("Rotate");
            ((XmlElement)rotate.AppendChild(doc.CreateElement("isRotate"))).InnerText = bookDetail.isInstantRotate.ToString();
            ((XmlElement)rotate.AppendChild(doc.CreateElement("Left"))).InnerText = bookDetail.RotateLeft.ToString();
            ((XmlElement)rotate.AppendChild(doc.CreateElement("Right"))).InnerText = bookDetail.RotateRight.ToString();
            XmlNode orientation = doc.CreateElement("Orientation");
            ((XmlElement)orientation.AppendChild(doc.CreateElement("Left"))).InnerText = bookDetail.OrientLeft.ToString();
            ((XmlElement)orientation.AppendChild(doc.CreateElement("Right"))).InnerText = bookDetail.OrientRight.ToString();

            book.AppendChild(rotate);
            book.AppendChild(orientation);
            // Inserting before the first child puts the new Book ahead of older books and of
            // Configure and Resume, which keeps the newest-first order that the index-based
            // methods rely on.
            root.InsertBefore(book, root.FirstChild);



            // Only Book elements from position 4 onward are removed, so at most four books survive
            // after each insert; Configure and Resume stay.
            XmlNodeList books = root.SelectNodes("Book");
            if (books.Count > 4)
            {
                for (int i = books.Count - 1; i >= 4; i--)
                {
                    root.RemoveChild(books[i]);
                }
            }
        }


        private void CreateXmlNode(XmlDocument doc, XmlNode mainNode, String element, String innerTxt)
        {
            XmlNode childNode = doc.CreateElement(element);
            childNode.InnerText = innerTxt;
            mainNode.AppendChild(childNode);
        }

        private void CreateTemplateXml()
        {
            XmlDocument doc = new XmlDocument();
            // Builds CaptureHistory with an empty Network and a Resume element and saves it, then
            // SetDefault reopens the saved file to fill in the network values. Saving requires the
            // XML directory to exist already.
            XmlNode doctemp = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(doctemp);
            XmlNode root = doc.CreateElement("CaptureHistory");

            XmlNode configure = doc.CreateElement("Configure");
            XmlNode networkNode = doc.CreateElement("Network");
            XmlNode ip = doc.CreateElement("IP");
            XmlNode port = doc.CreateElement("Port");
            networkNode.AppendChild(ip);
            networkNode.AppendChild(port);
            configure.AppendChild(networkNode);

            XmlElement item = doc.CreateElement("Resume");
            item.SetAttribute("Path", "" + Environment.SpecialFolder.MyPictures);
            root.AppendChild(configure);
            root.AppendChild(item);
            doc.AppendChild(root);
            doc.Save("XML\\CaptureHistory.xml");

            SetDefault();
        }


        /// <summary>
        /// Only the Network child of Configure gets values, namely the IP and port written by
        /// SetNetwork; other children of Configure are skipped.
        /// </summary>
        private void SetDefault()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(@"XML\CaptureHistory.xml");
            XmlNode root = doc.DocumentElement.SelectSingleNode("Configure");
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                XmlNode node = root.ChildNodes.Item(i);
                if (node.Name == "Network")
                {
                    SetNetwork(node);
                }
            }
            doc.Save(@"XML\CaptureHistory.xml");
        }

        /// <summary>
        /// Writes by position, so the node's first child must be IP and its second Port, as the
        /// template builds them.
        /// </summary>
        private void SetNetwork(XmlNode node)
        {
            node.ChildNodes.Item(0).InnerText = "127.0.0.1";
            node.ChildNodes.Item(1).InnerText = "8000";
        }

        /// <summary>
        /// Fills a node's first three children by position with defaults for isRotate, left and
        /// right that equal DefaultBook's values; the node must already have three children.
        /// </summary>
        private void SetRotation(XmlNode node)
        {
            node.ChildNodes.Item(0).InnerText = "true";
            node.ChildNodes.Item(1).InnerText = "3";
            node.ChildNodes.Item(2).InnerText = "1";
        }

        private void SetDisplayOrientation(XmlNode node)
        {
            node.ChildNodes.Item(0).InnerText = "3";
            node.ChildNodes.Item(1).InnerText = "1";
        }

        /// <summary>
        /// Set this before SaveSetting, which writes these values to the file; LoadSetting
        /// overwrites them from the file when a Network element exists.
        /// </summary>
        public NetworkProperty networkProperty
        {
            get { return netProp; }
            set { netProp = value; }
        }

        /// <summary>
        /// No method here reads this value from the file or writes it to the file.
        /// </summary>
        public Orientation DisplayOrientation
        {
            get { return displayOrientation; }
            set { displayOrientation = value; }
        }

        /// <summary>
        /// Starts as DefaultBook. LoadSetting, AddBook and UpdateAt leave it unchanged, so it
        /// changes only through this setter.
        /// </summary>
        public BookProperty bookProperty
        {
            get { return bookProp; }
            set { bookProp = value; }
        }
    }
}
