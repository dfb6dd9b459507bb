/*
 * Holds a book's descriptive metadata in one BookDescXML struct, exposes it field by field through
 * properties, and moves it between that struct and XML. LoadLanguage fills two parallel lists of
 * language codes and full names from a file next to the executable, for a caller to offer as
 * choices. CreateXml fills the #-placeholders of a text template with the current values and
 * writes the result to a given path. LoadXml reads the same values back from such a file at fixed
 * XPath locations. The properties, CreateXml and LoadXml all share the single bookDesc value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace RenteRo
{
    public class MetaData
    {
        /// <summary>
        /// Resolved against Application.StartupPath in LoadLanguage.
        /// </summary>
        private const string LangFile = "ISO639-2.xml";
        /// <summary>
        /// Relative path, so File.ReadAllText resolves it against the process's current directory,
        /// not Application.StartupPath.
        /// </summary>
        private const string TemplateTxtFile = @"XML\Template.txt";

        public struct BookDescXML
        {
            public string Title;
            public string SubTitle;
            public string AuthorFirstName;
            public string AuthorMidleName;
            public string AuthorLastName;
            public string AuthorDisplayName;
            public string Language;
            public string YearPublished;
            public string DigitizerFirstName;
            public string DigitizerLastName;
            public string DigitizerUserName;
        };
        /// <summary>
        /// The properties read and assign this field directly, so they change the stored struct in
        /// place rather than a copy.
        /// </summary>
        BookDescXML bookDesc;

        // for language list
        List<String> lang;
        /// <summary>
        /// Index i here is the full name for the code at index i in lang; LoadLanguage adds to both
        /// lists together so they stay aligned.
        /// </summary>
        List<String> langFullName;

        public MetaData()
        {
            // Every string in the struct starts as null until set or loaded.
            bookDesc = new BookDescXML();
            lang = new List<String>();
            langFullName = new List<String>();
        }

        public string Title
        {
            set
            {
                bookDesc.Title = value;
            }
            get
            {
                return bookDesc.Title;
            }
        }
        public string SubTitle
        {
            set
            {
                bookDesc.SubTitle = value;
            }
            get
            {
                return bookDesc.SubTitle;
            }
        }
        public string AuthorFirstName
        {
            set
            {
                bookDesc.AuthorFirstName = value;
            }
            get
            {
                return bookDesc.AuthorFirstName;
            }
        }
        public string AuthorMidleName
        {
            set
            {
                bookDesc.AuthorMidleName = value;
            }
            get
            {
                return bookDesc.AuthorMidleName;
            }
        }
        public string AuthorLastName
        {
            set
            {
                bookDesc.AuthorLastName = value;
            }
            get
            {
                return bookDesc.AuthorLastName;
            }
        }
        public string AuthorDisplayName
        {
            set
            {
                bookDesc.AuthorDisplayName = value;
            }
            get
            {
                return bookDesc.AuthorDisplayName;
            }
        }
        public string LanguageCode
        {
            set
            {
                bookDesc.Language = value;
            }
            get
            {
                return bookDesc.Language;
            }
        }
        /// <summary>
        /// The setter swaps the list reference, so a later LoadLanguage clears and refills
        /// whichever list the caller passed in.
        /// </summary>
        public List<string> LanguageList
        {
            set
            {
                lang = value;
            }
            get
            {
                return lang;
            }
        }
        public List<string> LanguageFullName
        {
            set
            {
                langFullName = value;
            }
            get
            {
                return langFullName;
            }
        }
        public string YearPublished
        {
            set
            {
                bookDesc.YearPublished = value;
            }
            get
            {
                return bookDesc.YearPublished;
            }
        }
        public string DigitizerFirtName
        {
            set
            {
                bookDesc.DigitizerFirstName = value;
            }
            get
            {
                return bookDesc.DigitizerFirstName;
            }
        }
        public string DigitizerLastName
        {
            set
            {
                bookDesc.DigitizerLastName = value;
            }
            get
            {
                return bookDesc.DigitizerLastName;
            }
        }
        public string DigitizerUserName
        {
            set
            {
                bookDesc.DigitizerUserName = value;
            }
            get
            {
                return bookDesc.DigitizerUserName;
            }
        }

        public bool LoadLanguage()
        {
            // read language from file
            string file = System.IO.Path.Combine(Application.StartupPath, LangFile);

            // Both lists are cleared before the file check, so a failed load leaves them empty
            // rather than stale.
            lang.Clear();
            langFullName.Clear();
            if (System.IO.File.Exists(file))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                XmlNode root = xml.DocumentElement;
                XmlNode node;

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    node = root.ChildNodes.Item(i);
                    // Only children named language are used; comments and other elements are
                    // skipped.
                    if (node.Name == "language")
                    {
                        // The code is the text inside the first child element and the full name
                        // the text inside the last child; a child without text makes FirstChild
                        // null and throws.
                        lang.Add(node.FirstChild.FirstChild.Value.ToString());
                        langFullName.Add(node.LastChild.FirstChild.Value.ToString());
                    }
                }

                return true;
            }

            // A missing file is reported in a message box and signalled by returning false.
            MessageBox.Show("ISO639-2.xml not found !");
            return false;
        }

        /// <summary>
        /// Returns false without writing when the target's directory does not exist; a missing
        /// template makes ReadAllText throw.
        /// </summary>
        public bool CreateXml(string fullPath)
        {
            bool status = false;
            System.IO.FileInfo finfo = new System.IO.FileInfo(fullPath);
            string dir = finfo.DirectoryName;
            if (System.IO.Directory.Exists(dir))
            {
                // read template
                String fileContent = System.IO.File.ReadAllText(TemplateTxtFile);

                // replace tag by current data content

                fileContent = fileContent.Replace("#bookTitle", System.Security.SecurityElement.Escape(bookDesc.Title));
                // Each value is XML-escaped by SecurityElement.Escape, e.g. "Tom & Jerry" becomes
                // "Tom &amp; Jerry"; a null field makes Escape return null, and Replace then just
                // removes the placeholder.
                fileContent = fileContent.Replace("#bookSubTitle", System.Security.SecurityElement.Escape(bookDesc.SubTitle));
                fileContent = fileContent.Replace("#authorFirstName", System.Security.SecurityElement.Escape(bookDesc.AuthorFirstName));
                fileContent = fileContent.Replace("#authorMidleName", System.Security.SecurityElement.Escape(bookDesc.AuthorMidleName));
                fileContent = fileContent.Replace("#authorLastName", System.Security.SecurityElement.Escape(bookDesc.AuthorLastName));
                fileContent = fileContent.Replace("#authorDisplayName", System.Security.SecurityElement.Escape(bookDesc.AuthorDisplayName));
                // The language code goes in unescaped and fills both #language and
                // #readerCreationLanguage.
                fileContent = fileContent.Replace("#language", bookDesc.Language);
                fileContent = fileContent.Replace("#yearPublished", System.Security.SecurityElement.Escape(bookDesc.YearPublished));
                fileContent = fileContent.Replace("#readerCreationLanguage", bookDesc.Language);
                fileContent = fileContent.Replace("#digitizerFirstName", System.Security.SecurityElement.Escape(bookDesc.DigitizerFirstName));
                fileContent = fileContent.Replace("#digitizerLastName", System.Security.SecurityElement.Escape(bookDesc.DigitizerLastName));
                fileContent = fileContent.Replace("#digitizerUserName", System.Security.SecurityElement.Escape(bookDesc.DigitizerUserName));

                // write file
                System.IO.File.WriteAllText(fullPath, fileContent);

                // WriteAllText overwrites any existing file at fullPath.
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Returns false when the directory or file is missing. Otherwise every path below must
        /// exist: SelectSingleNode returns null for a missing one and reading InnerText throws,
        /// leaving the fields read before it already overwritten.
        /// </summary>
        public bool LoadXml(string fullPath)
        {
            bool status = false;
            System.IO.FileInfo finfo = new System.IO.FileInfo(fullPath);
            string dir = finfo.DirectoryName;
            if (System.IO.Directory.Exists(dir) && System.IO.File.Exists(fullPath))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(fullPath);

                XmlNode node;

                // title
                node = xml.SelectSingleNode("/ReaderCreationInformation/presentationContents/bookTitleSection/bookTitle/line");
                // Title and author values are the text of a line element under
                // presentationContents/bookTitleSection; the later values come from
                // bookDescription.
                bookDesc.Title = node.InnerText;

                // subtitle
                node = xml.SelectSingleNode("/ReaderCreationInformation/presentationContents/bookTitleSection/bookSubTitle/line");
                bookDesc.SubTitle = node.InnerText;

                // author first name
                node = xml.SelectSingleNode("/ReaderCreationInformation/presentationContents/bookTitleSection/bookAuthor/authorFirstName/line");
                bookDesc.AuthorFirstName = node.InnerText;

                // author midle name
                node = xml.SelectSingleNode("/ReaderCreationInformation/presentationContents/bookTitleSection/bookAuthor/authorMidleName/line");
                bookDesc.AuthorMidleName = node.InnerText;

                // author last name
                node = xml.SelectSingleNode("/ReaderCreationInformation/presentationContents/bookTitleSection/bookAuthor/authorLastName/line");
                bookDesc.AuthorLastName = node.InnerText;

                // author display
                node = xml.SelectSingleNode("/ReaderCreationInformation/presentationContents/bookTitleSection/bookAuthor/authorDisplayName/line");
                bookDesc.AuthorDisplayName = node.InnerText;

                // language
                node = xml.SelectSingleNode("/ReaderCreationInformation/bookDescription/language");
                // Read from one place, although CreateXml writes the code to two placeholders.
                bookDesc.Language = node.InnerText;

                // year
                node = xml.SelectSingleNode("/ReaderCreationInformation/bookDescription/publishedDate/publishedYear/year");
                bookDesc.YearPublished = node.InnerText;

                // digitizer first name
                node = xml.SelectSingleNode("/ReaderCreationInformation/bookDescription/digitizer/digitizerFirstName");
                bookDesc.DigitizerFirstName = node.InnerText;

                // digitizer last name
                node = xml.SelectSingleNode("/ReaderCreationInformation/bookDescription/digitizer/digitizerLastName");
                bookDesc.DigitizerLastName = node.InnerText;

                // digitizer user name
                node = xml.SelectSingleNode("/ReaderCreationInformation/bookDescription/digitizer/digitizerUserName");
                bookDesc.DigitizerUserName = node.InnerText;

                status = true;
            }
            return status;
        }
    }
}
