/*
 * Drives the book-setup dialogs as the main window uses them and checks what reaches disk: book
 * folders, metadata files and the settings that CaptureControl loads and saves. Each test runs
 * inside a fresh temporary working folder. Private controls are reached by reflection through
 * Field, and user actions are replayed by invoking protected On* handlers through Raise and Click.
 * Run shows a dialog modally, runs the test's steps once it is on screen, answers nested forms
 * from a WinForms timer, and rethrows any step failure after the modal loop ends. The working
 * directory is process-wide, so InWorkFolder restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenteRo;
using Xunit;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The C# compiler recognises a module initializer by this attribute's full name alone, so
    /// declaring it here lets Place run on a framework that lacks the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    /// <summary>
    /// RenteRo's book jobs through FormStartup, FormNetwork and CaptureControl as FormMain uses them.
    /// Each test runs in its own empty working folder: XML\CaptureHistory.xml and XML\Template.txt
    /// are relative to it.
    /// </summary>
    static class RenteRoLanguageFile
    {
        /// <summary>
        /// RenteRo reads its language list beside the running program (Application.StartupPath);
        /// under dotnet test that is the test host's folder, which gets the copy the build ships
        /// before any test runs (without it FormStartup stops on a "not found" message box).
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Place()
        {
            // Application.StartupPath is the running executable's folder, here the test host's,
            // not the test assembly's BaseDirectory.
            string lang = Path.Combine(Application.StartupPath, "ISO639-2.xml");
            if (!File.Exists(lang))
            {
                // The copy happens only when the file is absent, so a later run into the same host
                // folder doesn't hit File.Copy's existing-file error.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ISO639-2.xml"), lang);
            }
        }
    }

    public class RenteRoBookTests
    {
        /// <summary>
        /// Public and non-public instance members both match, so private designer fields and
        /// protected On* handlers can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Field<T>(object owner, string name)
        {
            // GetField doesn't return private fields declared on base classes, so a wrong or
            // inherited-private name gives null and GetValue throws; a wrong T fails the cast.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        static void Raise(Control c, string method, EventArgs e)
        {
            // The overload is matched on e's exact runtime type, so e must be the type the handler
            // declares, such as MouseEventArgs for OnMouseDown.
            c.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        static void Click(Control c)
        {
            // OnClick raises the Click event, so subscribed handlers run as they would on a real
            // click.
            Raise(c, "OnClick", EventArgs.Empty);
        }

        static void InWorkFolder(Action<string> body)
        {
            string old = Environment.CurrentDirectory;
            // A new GUID per call keeps every test's settings and book folders apart.
            string dir = Path.Combine(Path.GetTempPath(), "renterobook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XML"));
            // The code under test reads XML\Template.txt relative to the working folder, so the
            // built copy is placed there first.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML", "Template.txt"), Path.Combine(dir, "XML", "Template.txt"));
            try
            {
                // Setting the directory inside the try lets the finally put the previous one back
                // whatever the body does.
                Environment.CurrentDirectory = dir;
                body(dir);
            }
            finally
            {
                Environment.CurrentDirectory = old;
                // Deletion errors, such as files still held open, are ignored so they don't hide
                // the test's own outcome; the folder may then remain.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Shows the dialog modally as FormMain does; user runs once it is on screen. Every form of
        /// a type named in answers (a message box, the network dialog) is handed to its answer
        /// when it shows up. The dialog is cancelled after 30 s.
        /// </summary>
        static DialogResult Run(Form dialog, Action<Form> user, Dictionary<string, Action<Form>> answers = null)
        {
            var handled = new List<Form>();
            Stopwatch sw = Stopwatch.StartNew();
            // This is the WinForms timer: its Tick runs on the UI thread inside ShowDialog's
            // message loop, so answers can touch forms directly.
            Timer driver = new Timer { Interval = 100 };
            driver.Tick += delegate
            {
                var open = new List<Form>();
                // OpenForms is copied first because an answer may close a form and change the
                // collection during enumeration.
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                {
                    // A form is answered only once it is visible and only if its type name is a
                    // key of answers; handled stops it being answered again on later ticks.
                    if (answers != null && answers.ContainsKey(f.GetType().Name) && f.Visible && !handled.Contains(f))
                    {
                        handled.Add(f);
                        answers[f.GetType().Name](f);
                    }
                }
                // Setting DialogResult on a modal form closes it, so a stuck dialog ends with
                // Cancel after 30 seconds instead of hanging.
                if (sw.ElapsedMilliseconds > 30000) dialog.DialogResult = DialogResult.Cancel;
            };
            Exception failed = null;
            dialog.Shown += delegate
            {
                // BeginInvoke queues the steps to run after the Shown handlers return, so the
                // dialog is fully up and the timer can answer forms the steps open.
                dialog.BeginInvoke(new Action(() =>
                {
                    // Abort closes the dialog; the exception is kept and rethrown once ShowDialog
                    // returns, where the test can see it.
                    try { user(dialog); }
                    catch (Exception e) { failed = e; dialog.DialogResult = DialogResult.Abort; }
                }));
            };
            driver.Start();
            try
            {
                DialogResult result = dialog.ShowDialog();
                if (failed != null) throw new Exception("the user's steps failed", failed);
                return result;
            }
            finally
            {
                // The timer is stopped and disposed in finally so it never ticks into later tests.
                driver.Stop();
                driver.Dispose();
            }
        }

        static string BookFolder(CaptureControl.BookProperty b)
        {
            // Stored destinations use backslashes and may end with one, so the trailing separator
            // is dropped before comparing with Path.Combine results.
            return b.Destination.TrimEnd('\\').Replace('\\', Path.DirectorySeparatorChar);
        }

        static CaptureControl.BookProperty Book(string name, string dest)
        {
            // Starting from DefaultBook gives every other setting the value a new book gets; a
            // throwaway CaptureControl is enough to produce it.
            CaptureControl.BookProperty b = new CaptureControl().DefaultBook();
            b.Name = name;
            b.Destination = dest;
            return b;
        }

        /// <summary>
        /// Normal mode: title, destination, naming with its sample, page turn, rotation and the
        /// metadata tab; Start creates the folder, writes the metadata file and records the book.
        /// The next opening lists the book among the recent ones.
        /// </summary>
        [Fact]
        public void NewBookCreatesFolderMetadataAndRecentEntry()
        {
            InWorkFolder(dir =>
            {
                FormStartup f = new FormStartup();
                string sample = null;
                DialogResult result = Run(f, d =>
                {
                    Field<TextBox>(f, "txtBookTitle").Text = "Alice";
                    Field<TextBox>(f, "txtDestination").Text = dir;
                    Field<TextBox>(f, "txtPrefix").Text = "p";
                    // With prefix "p", step 2 and the default digit count, the sample shows pages
                    // 1, 3 and 5 as p001_p003_p005.png.
                    Field<NumericUpDown>(f, "numStep").Value = 2;
                    sample = Field<Label>(f, "lblSample").Text;
                    Field<RadioButton>(f, "rdoR2L").Checked = true;
                    Field<ComboBox>(f, "cmbRotLeft").SelectedIndex = 0;
                    ComboBox lang = Field<ComboBox>(f, "cmbLang");
                    // The metadata tab is opened by its label before its fields are filled, as a
                    // user would do.
                    Click(Field<Label>(f, "lblTabMetadata"));
                    Field<TextBox>(f, "txtTitle").Text = "Alice's Adventures";
                    // Language entries are listed as a code followed by " - ", so FindString on
                    // that prefix picks the eng entry.
                    lang.SelectedIndex = lang.FindString("eng - ");
                    // Start is a label clicked through OnClick; a successful start closes the
                    // dialog with OK.
                    Click(Field<Label>(f, "lblStart"));
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("p001_p003_p005.png", sample);
                Assert.Equal("Alice", f.bookProp.Name);
                f.Dispose();

                // The book folder is the destination plus the book title.
                string folder = Path.Combine(dir, "Alice");
                Assert.True(Directory.Exists(folder));
                MetaData meta = new MetaData();
                // LoadXml returning true shows the metadata file was written under its fixed name
                // inside the book folder.
                Assert.True(meta.LoadXml(Path.Combine(folder, "BririrelCapture")));
                Assert.Equal("Alice's Adventures", meta.Title);
                Assert.Equal("eng", meta.LanguageCode);

                CaptureControl cc = new CaptureControl();
                // A new CaptureControl reads only what Start stored, not any state held by the
                // dialog.
                cc.LoadSetting();
                Assert.Single(cc.bookPropArr);
                CaptureControl.BookProperty b = cc.bookPropArr[0];
                Assert.Equal(folder, BookFolder(b));
                // Expected values: step 2, right-to-left turning from rdoR2L, instant rotation on,
                // and rotation values of 1 on both sides.
                Assert.Equal(new object[] { "Alice", "p", 2, true, true, 1, 1 },
                    new object[] { b.Name, b.Prefix, b.Step, b.TurnRightLeft, b.isInstantRotate, b.RotateLeft, b.RotateRight });

                FormStartup next = new FormStartup();
                Run(next, d =>
                {
                    // The next dialog fills the destination with the last book's parent folder,
                    // not with the book folder itself.
                    Assert.Equal(dir, Field<TextBox>(next, "txtDestination").Text);
                    d.DialogResult = DialogResult.Cancel;
                });
                // The recent list is read after the dialog closes but before Dispose.
                var recent = Field<RenteRo.Dialog.uistartup.RecentMenu>(next, "recentMenu").RecentBook;
                next.Dispose();
                Assert.Single(recent);
                // An entry starts with the book name and a space; the rest of its text is left
                // unchecked.
                Assert.StartsWith("Alice ", recent[0]);
            });
        }

        /// <summary>
        /// Picking a recent book fills the dialog with its settings and metadata; Start keeps one
        /// entry for it (the picked entry is replaced, not added again) and keeps the other books.
        /// </summary>
        [Fact]
        public void PickingRecentBookFillsDialogAndStartReplacesItsEntry()
        {
            InWorkFolder(dir =>
            {
                // The older book is added first, so the second, with prefix "pg" and right-to-left
                // turning, becomes the newest recent entry.
                string older = Path.Combine(dir, "Older"), alice = Path.Combine(dir, "Alice");
                Directory.CreateDirectory(older);
                Directory.CreateDirectory(alice);
                CaptureControl cc = new CaptureControl();
                CaptureControl.BookProperty b = Book("Older", older);
                cc.AddBook(b);
                b = Book("Alice", alice);
                b.Prefix = "pg";
                b.TurnRightLeft = true;
                cc.AddBook(b);
                MetaData meta = new MetaData();
                meta.Title = "Alice's Adventures";
                // A metadata file with a title already exists in the newer book's folder before
                // the dialog opens.
                meta.CreateXml(Path.Combine(alice, "BririrelCapture"));

                FormStartup f = new FormStartup();
                string title = null, prefix = null, metaTitle = null;
                bool r2l = false;
                DialogResult result = Run(f, d =>
                {
                    var menu = Field<RenteRo.Dialog.uistartup.RecentMenu>(f, "recentMenu");
                    // Recent entries are child controls of the menu, newest first, so control 0 is
                    // the newer book; a left mouse-down at (5, 5) picks it.
                    Raise(menu.Controls[0], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    title = Field<TextBox>(f, "txtBookTitle").Text;
                    prefix = Field<TextBox>(f, "txtPrefix").Text;
                    r2l = Field<RadioButton>(f, "rdoR2L").Checked;
                    // These values are read straight after the pick, showing that both the
                    // settings and the metadata tab were filled from the book.
                    metaTitle = Field<TextBox>(f, "txtTitle").Text;
                    // The changed suffix is a visible edit that shows Start saved over the picked
                    // entry.
                    Field<TextBox>(f, "txtSuffix").Text = "_s";
                    // Start finds a metadata file already in the book folder and asks whether to
                    // overwrite it.
                    Click(Field<Label>(f, "lblStart"));
                }, new Dictionary<string, Action<Form>>
                {
                    // "Metadata file is exist ... overwrite?": No keeps the file.
                    { "MessageBoxForm", m => m.DialogResult = DialogResult.No },
                });
                f.Dispose();
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new object[] { "Alice", "pg", true, "Alice's Adventures" }, new object[] { title, prefix, r2l, metaTitle });

                cc.LoadSetting();
                // Exactly two names, newest first, show the picked entry was replaced rather than
                // added again, and the older book was kept.
                Assert.Equal(new[] { "Alice", "Older" }, cc.bookPropArr.ConvertAll(x => x.Name).ToArray());
                Assert.Equal("_s", cc.bookPropArr[0].Suffix);
            });
        }

        /// <summary>
        /// Setting mode as FormMain runs it: the book goes in, the edited book comes back on OK and
        /// FormMain stores it over recent entry 0.
        /// </summary>
        [Fact]
        public void CaptureSettingIsSavedOverTheCurrentBook()
        {
            InWorkFolder(dir =>
            {
                CaptureControl cc = new CaptureControl();
                cc.AddBook(Book("Older", Path.Combine(dir, "Older")));
                CaptureControl.BookProperty current = Book("Alice", Path.Combine(dir, "Alice"));
                cc.AddBook(current);

                FormStartup f = new FormStartup();
                f.bookProp = current;
                // The dialog edits the book passed in and returns the edited book through
                // bookProp.
                f.ModeSelect = FormStartup.OperateMode.Setting;
                DialogResult result = Run(f, d =>
                {
                    Field<TextBox>(f, "txtPrefix").Text = "scan";
                    Field<NumericUpDown>(f, "numDigit").Value = 4;
                    // Choosing orientation turns instant rotation off, as the expected false
                    // shows; index 1 of cmbOrientRight is expected to be stored as 3.
                    Field<RadioButton>(f, "rdoOrientation").Checked = true;
                    Field<ComboBox>(f, "cmbOrientRight").SelectedIndex = 1;
                    Click(Field<Label>(f, "lblStart"));
                });
                Assert.Equal(DialogResult.OK, result);
                CaptureControl xc = new CaptureControl();
                xc.LoadSetting();
                // Storing over entry 0 is the caller's step, repeated here through a freshly
                // loaded CaptureControl.
                xc.UpdateAt(0, f.bookProp);
                f.Dispose();

                cc.LoadSetting();
                Assert.Equal(new[] { "Alice", "Older" }, cc.bookPropArr.ConvertAll(x => x.Name).ToArray());
                CaptureControl.BookProperty b = cc.bookPropArr[0];
                Assert.Equal(new object[] { "scan", 4, false, 3 }, new object[] { b.Prefix, b.Digit, b.isInstantRotate, b.OrientRight });
                // The older book's empty prefix shows that only entry 0 changed.
                Assert.Equal("", cc.bookPropArr[1].Prefix);
            });
        }

        /// <summary>
        /// Metadata mode: the book's metadata file fills the tab, and Start writes the edits back;
        /// text with XML's special characters comes back as typed.
        /// </summary>
        [Fact]
        public void BookInformationLoadsAndSavesTheMetadataFile()
        {
            InWorkFolder(dir =>
            {
                string folder = Path.Combine(dir, "Alice");
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, "BririrelCapture");
                MetaData meta = new MetaData();
                meta.Title = "Alice & <Co>";
                meta.SubTitle = "in Wonderland";
                meta.AuthorFirstName = "Lewis";
                meta.AuthorMidleName = "L.";
                meta.AuthorLastName = "Carroll";
                meta.AuthorDisplayName = "Lewis Carroll";
                meta.LanguageCode = "eng";
                meta.YearPublished = "1865";
                meta.DigitizerFirtName = "Ann";
                meta.DigitizerLastName = "Lee";
                meta.DigitizerUserName = "ann";
                // CreateXml returns true once the file is written, so the dialog has a file to
                // load.
                Assert.True(meta.CreateXml(file));

                FormStartup f = new FormStartup();
                f.ModeSelect = FormStartup.OperateMode.Metadata;
                // FormMain hands over its book, whose destination ends with a backslash.
                f.bookProp = Book("Alice", folder + "\\");
                string[] shown = null;
                DialogResult result = Run(f, d =>
                {
                    // The values are read in the same order as the expected array below; index 6
                    // is the language combo's display text.
                    shown = new[] { "txtTitle", "txtSubtitle", "txtAuthorFirstName", "txtAuthorMidName", "txtAuthorLastName",
                        "txtAuthorDisplayName", "cmbLang", "txtYearPublished", "txtDigitizerFirstName", "txtDigitizerLastName",
                        "txtDigitizerUserName" }.Select(n => Field<Control>(f, n).Text).ToArray();
                    Field<TextBox>(f, "txtYearPublished").Text = "1866";
                    ComboBox lang = Field<ComboBox>(f, "cmbLang");
                    lang.SelectedIndex = lang.FindString("fra - ");
                    Click(Field<Label>(f, "lblStart"));
                });
                f.Dispose();
                Assert.Equal(DialogResult.OK, result);
                // shown[6] is compared with itself so the array check passes there, leaving the
                // language to the StartsWith check below.
                Assert.Equal(new[] { "Alice & <Co>", "in Wonderland", "Lewis", "L.", "Carroll", "Lewis Carroll", shown[6], "1865", "Ann", "Lee", "ann" }, shown);
                Assert.StartsWith("eng - ", shown[6]);

                MetaData saved = new MetaData();
                Assert.True(saved.LoadXml(file));
                // Only the year and language were edited; the title, last name and user name show
                // the untouched fields were written back unchanged.
                Assert.Equal(new[] { "Alice & <Co>", "Carroll", "1866", "fra", "ann" },
                    new[] { saved.Title, saved.AuthorLastName, saved.YearPublished, saved.LanguageCode, saved.DigitizerUserName });
            });
        }

        /// <summary>
        /// The slave connection: FormMain's dialog and SaveSetting store it, the next LoadSetting
        /// (FormMain's InitProp) reads it, and the new-book dialog's Network link hands its edit back
        /// to FormMain (netProp) and stores it too.
        /// </summary>
        [Fact]
        public void NetworkSettingIsSavedAndReadBack()
        {
            InWorkFolder(dir =>
            {
                // Adding a book stores settings in the new work folder, after which LoadSetting is
                // expected to report the default IP.
                new CaptureControl().AddBook(Book("Alice", Path.Combine(dir, "Alice")));
                CaptureControl pp = new CaptureControl();
                pp.LoadSetting();
                Assert.Equal("127.0.0.1", pp.networkProperty.IP);

                RenteRo.Dialog.FormNetwork n = new RenteRo.Dialog.FormNetwork();
                // The loaded setting is handed to the dialog as the main window does, and the
                // edited value comes back through netProp.
                n.netProp = pp.networkProperty;
                DialogResult result = Run(n, d =>
                {
                    Field<TextBox>(n, "txtIP").Text = "127.0.0.2";
                    Field<TextBox>(n, "txtPort").Text = "8001";
                    // PerformClick on OK closes the dialog with OK and ends Run.
                    Field<Button>(n, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                CaptureControl save = new CaptureControl();
                // A new CaptureControl holding only the edited network property is saved; the
                // reload below shows it round-trips, with the port as a string.
                save.networkProperty = n.netProp;
                save.SaveSetting();
                n.Dispose();
                pp = new CaptureControl();
                pp.LoadSetting();
                Assert.Equal(new[] { "127.0.0.2", "8001" }, new[] { pp.networkProperty.IP, pp.networkProperty.Port });

                FormStartup f = new FormStartup();
                Run(f, d =>
                {
                    // The Network link is triggered through OnLinkClicked with its first Link; the
                    // timer then answers the FormNetwork it opens through the entry below.
                    Raise(Field<LinkLabel>(f, "lblAdvance"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(Field<LinkLabel>(f, "lblAdvance").Links[0]));
                    d.DialogResult = DialogResult.Cancel;
                }, new Dictionary<string, Action<Form>>
                {
                    { "FormNetwork", nf =>
                        {
                            Field<TextBox>(nf, "txtIP").Text = "127.0.0.3";
                            Field<Button>(nf, "btnOK").PerformClick();
                        } },
                });
                // The startup dialog was cancelled, yet the network edit is already in netProp
                // and, as the reload shows, already stored.
                Assert.Equal("127.0.0.3", f.netProp.IP);
                f.Dispose();
                pp.LoadSetting();
                // Port 8001 from the earlier save is kept, since the second dialog changed only
                // the IP.
                Assert.Equal(new[] { "127.0.0.3", "8001" }, new[] { pp.networkProperty.IP, pp.networkProperty.Port });
            });
        }

        /// <summary>
        /// The recent-book list keeps the newest four books first, and Configure and Resume stay;
        /// UpdateAt replaces a book in place of its entry and DeleteXmlNodeAt removes exactly Book N.
        /// </summary>
        [Fact]
        public void RecentBookListAcrossAddUpdateDeleteAndLimit()
        {
            InWorkFolder(dir =>
            {
                CaptureControl cc = new CaptureControl();
                // The resume path is set after the first book and must survive four later writes.
                for (int i = 1; i <= 5; i++)
                {
                    cc.AddBook(Book("B" + i, Path.Combine(dir, "B" + i)));
                    if (i == 1) cc.SetResumePath(dir);
                }
                cc.LoadSetting();
                // Only four of the five books are kept, newest first, so B1 has dropped out.
                Assert.Equal(new[] { "B5", "B4", "B3", "B2" }, cc.bookPropArr.ConvertAll(x => x.Name).ToArray());
                Assert.Equal(dir, cc.GetResumePath());
                // 8000 is the port when no network setting has been edited.
                Assert.Equal("8000", cc.networkProperty.Port);

                CaptureControl.BookProperty b = cc.bookPropArr[2];
                b.Prefix = "x";
                // After these two calls the expected order is B3, B5, B4: the updated B3 comes
                // first and B2 is gone.
                cc.UpdateAt(2, b);
                cc.DeleteXmlNodeAt(3);
                cc.LoadSetting();
                Assert.Equal(new[] { "B3", "B5", "B4" }, cc.bookPropArr.ConvertAll(x => x.Name).ToArray());
                // The edited prefix stays with its book.
                Assert.Equal("x", cc.bookPropArr[0].Prefix);
            });
        }

        /// <summary>
        /// Error paths of the new-book dialog: an empty title marks the title label; a destination
        /// that doesn't exist is created with the book folder inside it on Start.
        /// </summary>
        [Fact]
        public void NewBookWithEmptyTitleIsMarkedAndMissingDestinationIsCreated()
        {
            InWorkFolder(dir =>
            {
                // Two folder levels that don't exist under the work folder.
                string missing = Path.Combine(dir, "no", "such");
                FormStartup f = new FormStartup();
                Color emptyTitle = Color.Empty;
                DialogResult result = Run(f, d =>
                {
                    // Clearing the title marks its label at once, so the colour is read before the
                    // title is typed again.
                    Field<TextBox>(f, "txtBookTitle").Text = "";
                    emptyTitle = Field<Label>(f, "lblBookTitle").ForeColor;
                    Field<TextBox>(f, "txtBookTitle").Text = "Alice";
                    Field<TextBox>(f, "txtDestination").Text = missing;
                    Click(Field<Label>(f, "lblStart"));
                });
                Assert.Equal(DialogResult.OK, result);
                // The marked colour is (180, 0, 0); once a title is entered, the label returns to
                // (64, 64, 64).
                Assert.Equal(Color.FromArgb(180, 0, 0), emptyTitle);
                Assert.Equal(Color.FromArgb(64, 64, 64), Field<Label>(f, "lblBookTitle").ForeColor);
                f.Dispose();
                // Start created both missing levels, then the book folder, and wrote the metadata
                // file inside it.
                Assert.True(File.Exists(Path.Combine(missing, "Alice", "BririrelCapture")));
            });
        }
    }
}
