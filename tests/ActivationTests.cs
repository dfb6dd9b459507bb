/*
 * Runs the activation module's licence check end to end, one start per call. Each test makes an
 * empty temp folder. Start then runs a scenario in a new AppDomain, with that folder as the
 * current directory and the module's dateToday moved back by daysAgo days. Inside that domain,
 * CheckActivation builds and starts an Act while Drive's timer takes scripted steps that close or
 * click the module's dialogs. Finish then copies the module's static state into a serializable
 * Result, which Start reads back across the domain boundary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Act = Activation.Activation;

namespace Tests
{
    // The licence check as RenteRo starts it. The module keeps its state in statics, so each start
    // runs in a fresh AppDomain (as a new process would), in the test's own empty folder. Its
    // dialogs are driven from a timer the way a user would click them.
    public class ActivationTests : IDisposable
    {
        /// <summary>
        /// Folders made by NewFolder. Dispose deletes them with their contents after each test,
        /// since xUnit makes a new instance of the class for every test.
        /// </summary>
        readonly List<string> folders = new List<string>();

        public void Dispose()
        {
            foreach (string dir in folders)
                Directory.Delete(dir, true);
        }

        [Fact]
        public void FirstStartIsTrialWithDaysLeftAndWritesLicenceFile()
        {
            string dir = NewFolder();
            // With daysAgo 0 the install date is today, so all 15 trial days are left. The notice
            // label must show that count between spaces.
            Result r = Start(dir, 0, CloseNotice);
            Assert.Null(r.Error);
            Assert.Equal(new[] { "Trial", "Trial" }, r.Answers);
            Assert.Equal(15, r.DaysLeft);
            Assert.Contains(" 15 ", r.Notice);
            // The licence file lands in dir because Start made dir the current directory.
            Assert.True(new FileInfo(Path.Combine(dir, "syssys.sys")).Length > 0);
        }

        [Fact]
        public void LaterStartKeepsInstallDateAndHardwareId()
        {
            string dir = NewFolder();
            // The first start sees a 'today' three days back and records that as the install date.
            // The later start at the real today then has 15 - 3 = 12 days left.
            Result first = Start(dir, 3, CloseNotice);
            Result later = Start(dir, 0, CloseNotice);
            Assert.Null(later.Error);
            Assert.Equal(DateTime.Today.AddDays(-3), later.Installed);
            Assert.Equal(12, later.DaysLeft);
            Assert.Equal(new[] { "Trial", "Trial" }, later.Answers);
            // The hardware ID is 16 to 22 digits long and must come out the same in both domains.
            Assert.Matches("^[0-9]{16,22}$", later.HardwareId);
            Assert.Equal(first.HardwareId, later.HardwareId);
        }

        [Fact]
        public void StartPastTrialIsExpriedAndCancelGivesExit()
        {
            string dir = NewFolder();
            // Installed 20 days back, past the 15-day trial. The next start reports Expried, and
            // closing the notice without entering a key turns the answer into Exit with no days
            // left.
            Start(dir, 20, CloseNotice);
            Result r = Start(dir, 0, CloseNotice);
            Assert.Null(r.Error);
            Assert.Equal(new[] { "Expried", "Exit" }, r.Answers);
            Assert.Equal(0, r.DaysLeft);
        }

        [Fact]
        public void OfflineActivationWithWrongCodesIsRefused()
        {
            Result r = Start(NewFolder(), 0, EnterWrongCodes);
            Assert.Null(r.Error);
            // The box caption is compared exactly as the module shows it.
            Assert.Equal("ผิดพลาด", r.Box);
            Assert.Equal(new[] { "Trial", "Trial" }, r.Answers);
            // Stored joins the activation codes from the file and from memory, so an empty string
            // means neither holds one.
            Assert.True(r.Stored == "", "an activation code was stored");
        }

        [Fact]
        public void OfflineDeactivationClearsActivation()
        {
            Result r = Start(NewFolder(), 0, DeactivateOffline);
            Assert.Null(r.Error);
            // Once the deactivation dialog is done, ans must read Unknow and the last tab's label
            // must name the licence file.
            Assert.Equal("Unknow", r.After);
            Assert.True(r.Stored == "", "the activation code was kept");
            Assert.Contains("syssys.sys", r.Notice);
        }

        [Serializable]
        class Result
        {
            /// <summary>
            /// Passed back from the scenario's domain by value, which is why the class is
            /// Serializable. Notice starts empty so Contains has a string to test even when no
            /// notice was read.
            /// </summary>
            public string[] Answers;
            public string Notice = "", Box, After, Error, HardwareId, Stored;
            public int DaysLeft;
            public DateTime Installed;
        }

        string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "activation-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            folders.Add(dir);
            return dir;
        }

        // One start in dir, as if made daysAgo days ago; scenario runs inside the new domain. The
        // domain is not unloaded: under Mono its Windows Forms sets the process's X11 error handler
        // and display state, which an unloaded domain leaves dangling, and a later window of the
        // test process then crashes it.
        static Result Start(string dir, int daysAgo, CrossAppDomainDelegate scenario)
        {
            // Reusing the current domain's setup lets the new domain load the test and module
            // assemblies from the same base directory.
            AppDomain domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            // The current directory belongs to the whole process, not to a domain. It is set only
            // for this call and restored in finally, so cleanup and later tests are not left
            // inside dir.
            string cwd = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                // daysAgo crosses into the new domain as domain data, because the scenario is a
                // parameterless static delegate.
                domain.SetData("daysAgo", daysAgo);
                domain.DoCallBack(scenario);
                return (Result)domain.GetData("result");
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        /// <summary>
        /// These statics exist separately in each domain. The tick handler and the step methods
        /// write into result, and Finish publishes it.
        /// </summary>
        static Result result;
        static Queue<Func<bool>> steps;

        // RenteRo's calls: Form, Product, ProductVersion, AnswerReturn, CheckActivation.
        static Act CheckActivation(params Func<bool>[] drive)
        {
            int daysAgo = (int)AppDomain.CurrentDomain.GetData("daysAgo");
            // dateToday is a private static of the module. Overwriting it before the Act is
            // created moves 'today' back for this whole start.
            typeof(Act).GetField("dateToday", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.Today.AddDays(-daysAgo));
            result = new Result();
            var answers = new List<string>();
            var activation = new Act();
            activation.Form = new Form();
            activation.Product = Act.ProductType.Capture;
            activation.ProductVersion = "1.0.0.0";
            // Every AnswerReturn is recorded as text, so a test sees the order of answers, such as
            // Trial then Trial.
            activation.AnswerReturn += answer => answers.Add(answer.ToString());
            // CheckActivation blocks inside modal dialogs. Drive's timer keeps ticking from their
            // message loop and works through them.
            Drive(() => activation.CheckActivation(), drive);
            result.Answers = answers.ToArray();
            return activation;
        }

        static void Finish()
        {
            result.DaysLeft = Act.DataSysFile.NumToExpire;
            result.Installed = Act.DataSysFile.DateInstalled;
            result.HardwareId = Act.Data.HardwareID;
            // The two codes are concatenated so that a code left in either place makes the result
            // non-empty.
            result.Stored = Act.DataSysFile.ActivationCode + Act.Data.ActivationCode;
            result.After = Act.ans.ToString();
            AppDomain.CurrentDomain.SetData("result", result);
        }

        // Runs body while a timer takes each step in turn once it succeeds; past 30 s every open
        // form is closed so that no dialog can hang the run.
        static void Drive(Action body, Func<bool>[] drive)
        {
            steps = new Queue<Func<bool>>(drive);
            DateTime end = DateTime.Now.AddSeconds(30);
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // A step that returns false, for example because its window is not open yet, is
                // retried on the next tick. Only a success dequeues it, so steps run strictly in
                // order at most one per 100 ms.
                if (steps.Count > 0 && steps.Peek()())
                    steps.Dequeue();
                else if (DateTime.Now > end)
                {
                    result.Error = "timed out with " + steps.Count + " steps left";
                    // OpenForms is copied to a list first, because closing a form changes the
                    // collection during enumeration.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Close();
                }
            };
            timer.Start();
            body();
            timer.Dispose();
            // Steps still queued after body returns mean their dialogs never appeared. This is
            // recorded only if no timeout was recorded already.
            if (steps.Count > 0 && result.Error == null)
                result.Error = steps.Count + " steps not taken";
        }

        static Form Open(string name)
        {
            // Matches the form's Name or its class name, so frmActivation and MessageBoxForm are
            // both found with one helper.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name || f.GetType().Name == name);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls as well, and throws if no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Clicks later, from the message loop, so a modal box the click opens does not block the timer.
        static bool Click(string form, string button, Func<Form, bool> when = null)
        {
            Form f = Open(form);
            // when lets a step wait for a state, such as a selected tab, and can also fill fields
            // before the click goes out.
            if (f == null || (when != null && !when(f)))
                return false;
            f.BeginInvoke(new Action(() => Find<Button>(f, button).PerformClick()));
            return true;
        }

        static bool AnswerBox(string button)
        {
            Form box = Open("MessageBoxForm");
            if (box == null)
                return false;
            result.Box = box.Text;
            // Mnemonic ampersands are stripped before comparing. If no button matches, the box is
            // closed instead.
            Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button);
            box.BeginInvoke(new Action(() => { if (b != null) b.PerformClick(); else box.Close(); }));
            return true;
        }

        static bool CloseNoticeStep()
        {
            var notice = (Activation.frmActivation)Open("frmActivation");
            if (notice == null)
                return false;
            // The status text is read before closing, while the label still exists.
            result.Notice = notice.lblProductStatus.Text;
            notice.Close();
            return true;
        }

        static void CloseNotice()
        {
            CheckActivation(CloseNoticeStep);
            Finish();
        }

        static void EnterWrongCodes()
        {
            CheckActivation(
                () => Click("frmActivation", "btnRegister"),
                () => Click("frmMain", "btnOK", f =>
                {
                    // These codes do not belong to this machine. The module must refuse them in a
                    // message box, after which the form is cancelled and the trial goes on.
                    Find<TextBox>(f, "txbRegCode").Text = "1234567890123456";
                    Find<TextBox>(f, "txbActCode").Text = "ZZZZZZZZZZZZ";
                    return true;
                }),
                () => AnswerBox("OK"),
                () => Click("frmMain", "btnCancel"),
                CloseNoticeStep);
            Finish();
        }

        static void DeactivateOffline()
        {
            Act activation = CheckActivation(CloseNoticeStep);
            // No key is made for this machine: the activated state is set as it stands after one.
            Act.ans = Act.ActivateAnswer.Full;
            Act.Data.ActivationCode = Act.DataSysFile.ActivationCode = "ZZZZZZZZZZZZ";
            // onTab builds a when-check that passes only once the named tab is showing, so each
            // click waits for the step before it.
            Func<Form, bool> onTab(string tab) => f => Find<TabControl>(f, "tabControl1").SelectedTab.Name == tab;
            // A second Drive in the same domain replaces the step queue with the deactivation
            // script.
            Drive(activation.Deactivate, new Func<bool>[] {
                () => Click("frmDeActivation", "btnAccept", onTab("tbStart")),
                () => AnswerBox("Yes"),
                () => Click("frmDeActivation", "btnDeActOff", onTab("tbEnd")),
                () => AnswerBox("Yes"),
                () => Click("frmDeActivation", "btnExitOff", f =>
                {
                    if (!onTab("tbOff")(f))
                        return false;
                    // The notice is taken from the final tab before it is closed.
                    result.Notice = Find<Label>(f, "label3").Text;
                    return true;
                }) });
            Finish();
        }
    }
}
