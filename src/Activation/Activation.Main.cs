/*
 * Decides at startup whether the host program runs activated (Full or Lite), in a trial, expired,
 * or must exit, and reports that decision through the AnswerReturn event. It keeps two persisted
 * copies of the license state, both stored as digit strings written one character per digit: a
 * short record at filePathStart (the system directory plus a per-product file name) and a longer
 * one in syssys.sys in the working directory. Setting Product and ProductVersion, after Form and
 * NumLimitLicense, runs StartSet, which gathers machine data, reads, reconciles and rewrites both
 * records, and computes the answer; CheckActivation then shows the registration form when needed.
 * Entered codes are compared with codes that GetActivationCode derives from the hardware id, the
 * registration code, the product id and a stored reference number. The forms call the static
 * members directly, and all state lives in static fields, so every instance and form shares one
 * license state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Diagnostics;

namespace Activation
{
    /// <summary>
    /// Instances only carry setters and entry points, and every field they touch is static. A
    /// second instance therefore reads and overwrites the same license state and the same two files
    /// as the first.
    /// </summary>
    public class Activation
    {
        /// <summary>
        /// Full and Lite come from a valid activation whose registration code has 16 or 12
        /// characters. Trial means days remain and Expried means none remain. Unknow is set after a
        /// deactivation, and Exit asks the host to close.
        /// </summary>
        public enum ActivateAnswer
        {
            Full,
            Lite,
            Trial,
            Expried,
            Unknow,
            Exit
        }

        /// <summary>
        /// The numeric values serve as product ids. They are mixed into the computed activation
        /// code and written as two digits into the sys record, for example 8 becomes "08".
        /// </summary>
        public enum ProductType
        {
            Capture = 2,
            Editor = 3,
            Snapter = 5,
            BookSnap = 6,
            EditorPro = 8
        }

        /// <summary>
        /// StartProcess invokes AnswerReturn directly, so a handler must be attached before
        /// CheckActivation is called. When the answer is neither Full nor Lite, the event is raised
        /// twice: once before the dialog and once after it.
        /// </summary>
        public delegate void Answer_Return(ActivateAnswer answer);
        public event Answer_Return AnswerReturn;

        /// <summary>
        /// In-memory mirror of the syssys.sys record. The Digit fields hold the lengths that
        /// WriteSysFile writes as prefixes in front of each variable-length field.
        /// </summary>
        public struct DataSysFile
        {
            public static DateTime DateInstalled;
            public static int NumToExpire;
            public static string HardwareID;
            public static string ComputerName;
            public static string RegistrationCode;
            public static string ActivationCode;
            public static int RefCode;
            public static int Status;

            public struct Product
            {
                public static string Version;
                public static int ProductID;
            }
            public struct Digit
            {
                public static int HardwareID;
                public static int RegistrationCode;
                public static int ActivationCode;
                public static int Version;
                public static int RefCode;
                public static int ComputerName;
            }
        }

        /// <summary>
        /// In-memory mirror of the record at filePathStart. RefCode is the current reference
        /// number; OldRefCode keeps the previous one after a deactivation, and its Digit fields
        /// hold their written lengths.
        /// </summary>
        struct DataStartFile
        {
            public static DateTime DateInstalled;
            public static DateTime DateCurrent;
            public static int NumToExpire;
            public static int RefCode;
            public static int OldRefCode;
            public static int Status;

            public struct Digit
            {
                public static int RefCode;
                public static int OldRefCode;
            }
        }

        /// <summary>
        /// Values for the current machine and session: hardware id, computer name, the RefCode
        /// generated in SetData (later replaced by the stored one), and the registration and
        /// activation codes currently accepted.
        /// </summary>
        public struct Data
        {
            public static int NumLimitLicense;
            public static string HardwareID;
            public static string RegistrationCode;
            public static string ActivationCode;
            public static int RefCode;
            public static string ComputerName;
            public struct Product
            {
                public static int ID;
                public static string Name;
                public static ProductType Type;
                public static string Version;
            }
        }
        /// <summary>
        /// Captured once when the type initializes. All day counts and year range checks use this
        /// value, even if the process keeps running into the next day.
        /// </summary>
        static DateTime dateToday = DateTime.Today;
        static frmDeActivation frmDeAct = new frmDeActivation();
        string dataStartString = "";
        string dataSysString = "";

        /// <summary>
        /// Starts as Full but is overwritten by CheckActivated in StartSet. After that it is
        /// changed by ActivateSoftware, ClearFileForDeactivate and the Exit paths of the forms.
        /// </summary>
        public static ActivateAnswer ans = ActivateAnswer.Full;
        /// <summary>
        /// Replaced by the Form setter or the constructor. StartSet writes the product title into
        /// it, frmDeActivation centers the registration form over it, and Deactivate may close it.
        /// </summary>
        public static Form frmMain = new Form();

        /// <summary>
        /// Resolved from the current directory at type initialization, so a later change of working
        /// directory does not move the sys record.
        /// </summary>
        public static string filePathSys = Path.Combine(Environment.CurrentDirectory, "syssys.sys");
        /// <summary>
        /// Holds only the system directory until SetFilePath adds the per-product file name to it.
        /// </summary>
        static string filePathStart = Environment.SystemDirectory;
        /// <summary>
        /// Remembers the base directory on the first SetFilePath call. Every later call then
        /// rebuilds the path from that base, so setting Product twice does not stack file names.
        /// </summary>
        string filePathStart_tmp = "";

        static bool isHaveFileStart = false;
        static bool isHaveFileSys = false;

        /// <summary>
        /// IsFileCreated fills lasDate and accDate with the last-write and last-access times of the
        /// file it just checked. SetFiles and the write methods copy them into the per-file fields
        /// before the next check overwrites them.
        /// </summary>
        static DateTime lasDate = new DateTime();
        static DateTime accDate = new DateTime();
        static DateTime lasDateStart = new DateTime();
        static DateTime lasDateSys = new DateTime();
        static DateTime accDateStart = new DateTime();
        static DateTime accDateSys = new DateTime();
        /// <summary>
        /// flag_ is set when a record carries a plausible embedded save time. noCopyFile is set
        /// when that time agrees with the file's own last-write time. These two fields are only
        /// cleared in the reset blocks or in a parse failure, so a match found while reading the
        /// start record still counts when the sys record is read in the same pass.
        /// </summary>
        static bool noCopyFile = false;
        static bool flag_ = false;

        public Activation()
        {
        }

        public Activation(Form frm)
        {
            frmMain = frm;
        }

        public Form Form
        {
            set
            {
                frmMain = value;
            }
        }

        /// <summary>
        /// Assigning a product selects its id, its display name and the start file path, then tries
        /// StartSet. StartSet does the work only once a version is also known.
        /// </summary>
        public ProductType Product
        {
            set
            {
                Data.Product.Type = value;
                SetFilePath();
                StartSet();
            }
        }

        /// <summary>
        /// Dots are stripped before storing, so "1.2.0" is kept as "120". InsertDot later shows it
        /// again as "1.2.0".
        /// </summary>
        public string ProductVersion
        {
            set
            {
                Data.Product.Version = RemoveDot(value);
                StartSet();
            }
        }

        /// <summary>
        /// Sets the trial length in days. It must be set before Product and ProductVersion, because
        /// StartSet reads it; a value below 1 becomes 15 in SetData.
        /// </summary>
        public int NumLimitLicense
        {
            set
            {
                Data.NumLimitLicense = value;
            }
        }

        /// <summary>
        /// Call this after Product and ProductVersion are set. It relies on the answer already
        /// computed by StartSet.
        /// </summary>
        public void CheckActivation()
        {
            StartProcess();
        }

        /// <summary>
        /// Both setters call this method, but it only proceeds once a product id and a non-empty
        /// version exist. Whichever of the two setters runs last triggers the read, reconcile and
        /// write pass, and setting either one again repeats the whole pass and rewrites both files.
        /// </summary>
        private void StartSet()
        {
            if (Data.Product.ID > 0 && Data.Product.Version != null && Data.Product.Version != "")
            {
                // SetData must run first. It supplies the fresh RefCode, the hardware id and the
                // computer name that SetFiles uses as defaults and compares the stored records
                // against.
                SetData();
                SetFiles();
                ans = CheckActivated();
                // Writes the product name and dotted version into the title, for example a name
                // plus " V.1.2.0".
                frmMain.Text = Data.Product.Name + " V." + InsertDot(Data.Product.Version);
            }
        }

        private void StartProcess()
        {
            // Full and Lite skip the dialog entirely; the host then gets a single AnswerReturn
            // call.
            if (ans != ActivateAnswer.Full && ans != ActivateAnswer.Lite)
            {
                AnswerReturn(ans);

                frmActivation frmAct = new frmActivation();
                string str = "";
                if (ans == ActivateAnswer.Trial)
                {
                    // Thai message built from the remaining trial days, asking the user to
                    // register.
                    str += "การทดลองใช้งานโปรแกรมเหลือเวลาอีก " + DataSysFile.NumToExpire;
                    str += (DataSysFile.NumToExpire > 1) ? " วัน" : " วัน";
                    str += " ให้ทำการลงทะเบียนเพื่อเปิดใช้งานโปรแกรม";
                }
                else if (ans == ActivateAnswer.Expried || ans == ActivateAnswer.Unknow)
                {
                    str += "หมดระยะเวลาการทดลองใช้งาน  ให้ทำการลงทะเบียนเพื่อเปิดใช้งานโปรแกรม";
                }
                frmAct.lblProductStatus.Text = str;
                // Registering through the dialog changes ans to Full or Lite through
                // ActivateSoftware, and its Exit button sets Exit. Cancelling the dialog turns
                // only Expried or Unknow into Exit, so a trial still runs.
                if (frmAct.ShowDialog() == DialogResult.Cancel)
                {
                    if (ans == ActivateAnswer.Expried || ans == ActivateAnswer.Unknow) ans = ActivateAnswer.Exit;
                }

            }
            AnswerReturn(ans);
        }

        /// <summary>
        /// The first test only provides a fallback. When the stored hardware id matches this
        /// machine and the stored activation code matches Data.ActivationCode (which
        /// ReadDataFileSys copies from that same field) with at least 10 characters, the
        /// registration code's length decides: 12 gives Lite, 16 gives Full, and any other length
        /// keeps the fallback. Otherwise a trial needs 1 to NumLimitLicense days left; for example,
        /// a limit of 15 with 4 days used leaves 11, which gives Trial.
        /// </summary>
        private ActivateAnswer CheckActivated()
        {
            ActivateAnswer answer = ActivateAnswer.Expried;
            if (DataSysFile.NumToExpire > 0)
            {
                answer = ActivateAnswer.Trial;
            }
            else
            {
                answer = ActivateAnswer.Expried;
            }

            // When the sys record is missing or could not be decoded, both codes are empty, so
            // this test fails and only the trial branch applies.
            if (DataSysFile.HardwareID == Data.HardwareID && DataSysFile.ActivationCode == Data.ActivationCode && DataSysFile.ActivationCode.Length >= 10)
            {
                switch (DataSysFile.RegistrationCode.Trim().Length)
                {
                    case 12:
                        answer = ActivateAnswer.Lite;
                        break;
                    case 16:
                        answer = ActivateAnswer.Full;
                        break;
                }
            }
            else
            {
                if (DataSysFile.NumToExpire > 0 && DataSysFile.NumToExpire <= Data.NumLimitLicense)
                {
                    answer = ActivateAnswer.Trial;
                }
                else
                {
                    answer = ActivateAnswer.Expried;
                }
            }

            return answer;
        }

        /// <summary>
        /// Parses the digit string that WriteStartFile produces. Its layout is install date DDMMYY,
        /// current date DDMMYY, a one-digit status, two-digit lengths of RefCode and OldRefCode,
        /// both numbers, a DDMMYYhhmmss save time, and padding. Every field is parsed separately
        /// under its own try, so a damaged field leaves the earlier or default value in place.
        /// </summary>
        private void ReadDataFileStart()
        {
            // Reads the first 100 characters, turns their codes back into digits, and removes
            // every "117" sequence before parsing.
            dataStartString = ReadDataInfo(filePathStart, 100).Replace("117", "");
            int len = dataStartString.Trim().Length;
            DateTime dDate = new DateTime();
            int ii = 0;

            // Defaults applied before parsing, so a short record still ends up with status 1 and
            // no old reference.
            DataStartFile.Status = 1;

            DataStartFile.OldRefCode = 0;

            // Worked layout: with RefCode 123456 and OldRefCode 0, digits 13-14 are "06", 15-16
            // are "01", 17-22 hold 123456, 23 holds 0, and the save time starts at index 24.
            if (len >= 6)
            {
                try { DataStartFile.DateInstalled = GetDateTime(dataStartString.Substring(0, 6)); }
                catch { }
                if (len >= 12)
                {
                    try { DataStartFile.DateCurrent = GetDateTime(dataStartString.Substring(6, 6)); }
                    catch { }
                    try { DataStartFile.Status = int.Parse(dataStartString.Substring(12, 1)); }
                    catch { }
                    try { DataStartFile.Digit.RefCode = int.Parse(dataStartString.Substring(13, 2)); }
                    catch { DataStartFile.Digit.RefCode = 0; }
                    try { DataStartFile.Digit.OldRefCode = int.Parse(dataStartString.Substring(15, 2)); }
                    catch { DataStartFile.Digit.OldRefCode = 0; }
                    try { DataStartFile.RefCode = int.Parse(dataStartString.Substring(17, DataStartFile.Digit.RefCode)); }
                    catch { }
                    ii = 17 + DataStartFile.Digit.RefCode;
                    try { DataStartFile.OldRefCode = int.Parse(dataStartString.Substring(ii, DataStartFile.Digit.OldRefCode)); }
                    catch { }
                    ii += DataStartFile.Digit.OldRefCode;
                    // A save time is read only when all 12 of its digits are present after the
                    // variable-length fields.
                    if (len >= ii + 12)
                    {
                        try
                        {
                            int ds = int.Parse(dataStartString.Substring(ii, 2));
                            int ms = int.Parse(dataStartString.Substring(ii + 2, 2));
                            int ys = int.Parse("20" + dataStartString.Substring(ii + 4, 2));
                            int hs = int.Parse(dataStartString.Substring(ii + 6, 2));
                            int mis = int.Parse(dataStartString.Substring(ii + 8, 2));
                            int ss = int.Parse(dataStartString.Substring(ii + 10, 2));
                            dDate = new DateTime(ys, ms, ds, hs, mis, ss);

                            // TimeSpan text has the form [-][d.]hh:mm:ss[.fffffff]. For a gap of 3
                            // days and 4 hours, the text before the first dot is "3", so diffS
                            // becomes 3 with any minus sign dropped.
                            string diffStr = dDate.Subtract(accDateStart).ToString();
                            int diffS = 0;
                            int ssp = diffStr.IndexOf('.');
                            if (ssp > -1) diffS = int.Parse(diffStr.Substring(0, ssp).Replace("-", ""));
                            // The record counts as carrying a save time when its year lies between
                            // 2000 and the current year. It counts as untouched since the last
                            // write when the save time has the same date and hour as the file's
                            // last-write time and diffMi is at most 2. For example, a save time of
                            // 10:15:30 and a write time of 10:16 give diffMi 1.
                            if (dDate.Year >= 2000 && dDate.Year <= dateToday.Year)
                            {
                                flag_ = true;
                                int diffMi = lasDateStart.Minute - dDate.Minute;
                                if (diffS >= 0)
                                {
                                    if (dDate.Date == lasDateStart.Date && dDate.Hour == lasDateStart.Hour && diffMi <= 2) noCopyFile = true;
                                }
                            }
                        }
                        catch { noCopyFile = false; }
                    }
                }
            }

            // When the install date is missing or implausible (a default DateTime has year 1), it
            // is taken from the sys fields if those look valid, otherwise from today.
            // ReadDataFileStart runs before ReadDataFileSys, so these sys fields still hold values
            // from an earlier StartSet pass, or their defaults on the first pass.
            if (DataStartFile.DateInstalled.Year < 2000 || DataStartFile.DateInstalled.Year > dateToday.Year)
            {
                if (DataSysFile.DateInstalled.Year >= 2000 && DataSysFile.DateInstalled.Year <= dateToday.Year)
                {
                    DataStartFile.DateInstalled = DataSysFile.DateInstalled;
                    // The range 1000 to 9999999 matches the numbers GenRefCode can return.
                    if (DataSysFile.RefCode >= 1000 && DataSysFile.RefCode <= 9999999)
                    {
                        DataStartFile.RefCode = DataSysFile.RefCode;
                        DataStartFile.OldRefCode = 0;
                    }
                    else
                    {
                        DataStartFile.RefCode = Data.RefCode;
                    }
                }
                else
                {
                    DataStartFile.DateInstalled = dateToday;
                    DataStartFile.Status = 1;
                }
            }

            // Any RefCode that is still out of range is replaced by the fresh number from SetData.
            if (DataStartFile.RefCode < 1000 || DataStartFile.RefCode > 999999999) DataStartFile.RefCode = Data.RefCode;
            if (DataStartFile.OldRefCode > 0)
            {
                if (DataStartFile.OldRefCode < 1000 || DataStartFile.OldRefCode > 999999999) DataStartFile.OldRefCode = 0;
            }

            // A plausible save time that does not agree with the file's write time leads to a
            // reset: the stored activation code is dropped and the fresh RefCode is adopted by
            // both records. flag_ stays set when the sys install date is implausible, so the check
            // is made again in ReadDataFileSys.
            if (flag_ && !noCopyFile)
            {

                if (DataSysFile.DateInstalled.Year >= 2000 && DataSysFile.DateInstalled.Year <= dateToday.Year)
                {
                    flag_ = false;
                    noCopyFile = false;
                    DataSysFile.ActivationCode = "";
                    DataSysFile.RefCode = Data.RefCode;
                    DataStartFile.RefCode = Data.RefCode;
                    DataSysFile.Digit.ActivationCode = 0;
                    DataSysFile.Digit.RefCode = DataSysFile.RefCode.ToString().Length;
                }
            }

            DataStartFile.DateCurrent = DataStartFile.DateInstalled;
            // For example, a limit of 15 with an install date 4 days ago gives 11. Any failure
            // counts as no days left.
            try { DataStartFile.NumToExpire = GetNumToExpire(dateToday, DataStartFile.DateInstalled, Data.NumLimitLicense); }
            catch { DataStartFile.NumToExpire = 0; }


            // Lengths are recomputed from the final values so that WriteStartFile's prefixes
            // match; an OldRefCode of 0 is written as "0" with length 1.
            DataStartFile.Digit.RefCode = DataStartFile.RefCode.ToString().Length;
            DataStartFile.Digit.OldRefCode = DataStartFile.OldRefCode.ToString().Length;

            // From here on, the sys pass and activation use the persisted reference number instead
            // of the one generated in SetData.
            Data.RefCode = DataStartFile.RefCode;

            isHaveFileStart = true;
        }

        /// <summary>
        /// Parses the digit string that WriteSysFile produces. Its layout is install date DDMMYY,
        /// two-digit days left, two-digit lengths of the hardware id and the two encoded codes, the
        /// hardware id, the encoded registration and activation codes, a two-digit version length
        /// and the version, a two-digit product id, a two-digit RefCode length and the RefCode, a
        /// two-digit encoded computer-name length and the name, a status digit, a DDMMYYhhmmss save
        /// time, and padding. i tracks the current offset through these fields.
        /// </summary>
        private void ReadDataFileSys()
        {
            int i = 0, refc = 0;
            dataSysString = ReadDataInfo(filePathSys, 300).Replace("117", "");
            int len = dataSysString.Trim().Length;
            DataSysFile.Product.Version = RemoveDot(Data.Product.Version);
            DataSysFile.Product.ProductID = Data.Product.ID;
            DataSysFile.ComputerName = Data.ComputerName;

            // When the first two digits (the day) are positive, a date and the two-digit day count
            // come first, so the fields start at offset 8. Otherwise they start at offset 2.
            if (len >= 2)
            {
                if (int.Parse(dataSysString.Substring(0, 2)) > 0)
                {
                    try { DataSysFile.DateInstalled = GetDateTime(dataSysString.Substring(0, 6)); }
                    catch { }
                    i = 8;
                }
                else i = 2;
            }

            // A plausible install date from the start record overrides this record's date. refc
            // takes the start record's RefCode, which this record must agree with for its
            // activation code to be kept.
            if (DataStartFile.DateInstalled.Year >= 2000 && DataStartFile.DateInstalled.Year <= dateToday.Year)
            {
                DataSysFile.DateInstalled = DataStartFile.DateInstalled;
                if (DataStartFile.RefCode >= 1000 && DataStartFile.RefCode <= 9999999) refc = DataStartFile.RefCode;
            }
            else if (DataSysFile.DateInstalled.Year < 2000 || DataSysFile.DateInstalled.Year > dateToday.Year)
            {
                DataSysFile.DateInstalled = dateToday;
            }

            DataSysFile.NumToExpire = GetNumToExpire(dateToday, DataSysFile.DateInstalled, Data.NumLimitLicense);
            try { DataSysFile.Digit.HardwareID = int.Parse(dataSysString.Substring(i, 2)); }
            catch { DataSysFile.Digit.HardwareID = 0; }
            try { DataSysFile.Digit.RegistrationCode = int.Parse(dataSysString.Substring(i + 2, 2)); }
            catch { DataSysFile.Digit.RegistrationCode = 0; }
            try { DataSysFile.Digit.ActivationCode = int.Parse(dataSysString.Substring(i + 4, 2)); }
            catch { DataSysFile.Digit.ActivationCode = 0; }
            DataSysFile.RegistrationCode = "";
            DataSysFile.ActivationCode = "";
            try { DataSysFile.HardwareID = dataSysString.Substring(i + 6, DataSysFile.Digit.HardwareID); }
            catch { DataSysFile.HardwareID = ""; }
            // Skips the three two-digit length fields (6 digits) plus the hardware id itself.
            i += DataSysFile.Digit.HardwareID + 6;
            bool isNotChangeHwID = false;
            // The codes are decoded only when the stored hardware id is this machine's. Otherwise
            // the current id is adopted, both codes stay empty, and i is not advanced past them.
            if (DataSysFile.HardwareID == Data.HardwareID)
            {
                isNotChangeHwID = true;
                if (DataSysFile.Digit.RegistrationCode > 0)
                {
                    // A 12-character code encodes to 24-36 digits and a 16-character code to 32-48
                    // digits. A stored length outside 24-48 is therefore treated as a character
                    // count, and LenDeChar converts it to the number of digits those characters
                    // occupy.
                    if (DataSysFile.Digit.RegistrationCode < 24 || DataSysFile.Digit.RegistrationCode > 48)
                    {
                        try { DataSysFile.Digit.RegistrationCode = LenDeChar(dataSysString.Substring(i, DataSysFile.Digit.RegistrationCode * 3), DataSysFile.Digit.RegistrationCode); }
                        catch { DataSysFile.Digit.RegistrationCode = 0; }
                    }
                    try
                    {
                        DataSysFile.RegistrationCode = DeCrypChar(dataSysString.Substring(i, DataSysFile.Digit.RegistrationCode));
                    }
                    catch { DataSysFile.RegistrationCode = ""; }
                    // Only 12- or 16-character registration codes survive. Anything else is
                    // cleared, and that leads CheckActivated into the trial branch.
                    if (DataSysFile.RegistrationCode.Trim().Length != 12 && DataSysFile.RegistrationCode.Trim().Length != 16) DataSysFile.RegistrationCode = "";
                    i += DataSysFile.Digit.RegistrationCode;
                    if (DataSysFile.Digit.ActivationCode > 0)
                    {
                        if (DataSysFile.Digit.ActivationCode < 24 || DataSysFile.Digit.ActivationCode > 36)
                        {
                            int l = DataSysFile.Digit.ActivationCode * 3;
                            // Limits the slice to the digits that remain, so Substring does not
                            // run past the end of a truncated record.
                            if (dataSysString.Length - i < l) l = dataSysString.Length - i;
                            try { DataSysFile.Digit.ActivationCode = LenDeChar(dataSysString.Substring(i, l), DataSysFile.Digit.ActivationCode); }
                            catch { DataSysFile.Digit.ActivationCode = 0; }
                        }
                        try { DataSysFile.ActivationCode = DeCrypChar(dataSysString.Substring(i, DataSysFile.Digit.ActivationCode)); }
                        catch { DataSysFile.ActivationCode = ""; }
                        // Activation codes are always 12 characters long, so any other decoded
                        // length is discarded.
                        if (DataSysFile.ActivationCode.Trim().Length != 12) DataSysFile.ActivationCode = "";
                    }
                    else
                    {
                        DataSysFile.ActivationCode = "";
                    }
                    i += DataSysFile.Digit.ActivationCode;
                }
                else
                {
                    DataSysFile.RegistrationCode = "";
                }
            }
            else
            {
                isNotChangeHwID = false;
                DataSysFile.HardwareID = Data.HardwareID;
            }

            if (len > i + 2)
            {
                try { DataSysFile.Digit.Version = int.Parse(dataSysString.Substring(i, 2)); }
                catch { }
            }
            // Moves past the version digits plus the two-digit version length and the two-digit
            // product id.
            i += DataSysFile.Digit.Version + 4;
            if (len > i + 2)
            {
                try { DataSysFile.Digit.RefCode = int.Parse(dataSysString.Substring(i, 2)); }
                catch { DataSysFile.Digit.RefCode = 0; }
                // Only 4- to 7-digit reference numbers are read, which matches the 1000-9999999
                // range checked next.
                if (len > i + DataSysFile.Digit.RefCode && DataSysFile.Digit.RefCode > 3 && DataSysFile.Digit.RefCode < 8)
                {
                    try { DataSysFile.RefCode = int.Parse(dataSysString.Substring(i + 2, DataSysFile.Digit.RefCode)); }
                    catch { DataSysFile.RefCode = 0; }
                }
                if (DataSysFile.RefCode < 1000 || DataSysFile.RefCode > 9999999) DataSysFile.RefCode = 0;
            }
            i += DataSysFile.Digit.RefCode + 2;
            if (len > i + 2)
            {
                try { DataSysFile.Digit.ComputerName = int.Parse(dataSysString.Substring(i, 2)); }
                catch { }
            }
            // Moves past the computer-name digits plus its two-digit length and the single status
            // digit, which lands on the save time.
            i += DataSysFile.Digit.ComputerName + 3;
            // On the same machine, when neither record holds a valid RefCode, a reference is
            // rebuilt from a 12-character activation code or generated fresh. It is then shared by
            // both records and Data.
            if (isNotChangeHwID && refc == 0 && DataSysFile.RefCode == 0)
            {
                if (DataSysFile.ActivationCode.Trim().Length == 12)
                {
                    try { refc = GetRefCodeFromActCode(DataSysFile.ActivationCode); }
                    catch { refc = GenRefCode(); }
                }
                else
                {
                    refc = GenRefCode();
                }
                DataSysFile.RefCode = refc;
                DataStartFile.RefCode = refc;
                Data.RefCode = refc;
            }

            DateTime sDate = new DateTime();

            if (len >= i + 12)
            {
                try
                {
                    int ds = int.Parse(dataSysString.Substring(i, 2));
                    int ms = int.Parse(dataSysString.Substring(i + 2, 2));
                    int ys = int.Parse("20" + dataSysString.Substring(i + 4, 2));
                    int hs = int.Parse(dataSysString.Substring(i + 6, 2));
                    int mis = int.Parse(dataSysString.Substring(i + 8, 2));
                    int ss = int.Parse(dataSysString.Substring(i + 10, 2));
                    sDate = new DateTime(ys, ms, ds, hs, mis, ss);
                    string diffStr = sDate.Subtract(accDateSys).ToString();
                    int diffS = 0;
                    int ssp = diffStr.IndexOf('.');
                    if (ssp > -1) diffS = int.Parse(diffStr.Substring(0, ssp).Replace("-", ""));
                    if (sDate.Year >= 2000 && sDate.Year <= dateToday.Year)
                    {
                        flag_ = true;
                        int diffMi = lasDateSys.Minute - sDate.Minute;

                        if (diffS >= 0)
                        {
                            if (sDate.Date == lasDateSys.Date && sDate.Hour == lasDateSys.Hour && diffMi <= 2) noCopyFile = true;
                        }
                    }
                }
                catch { noCopyFile = false; }
            }

            // The stored activation code is kept only when this record's RefCode equals refc and
            // the code equals one of the three GetActivationCode variants. A match with any
            // variant other than "lasDateStart" makes the reference number be rebuilt from the
            // code. Disagreeing references, or no refc at all, drop the activation code.
            if (refc > 0)
            {
                if (DataSysFile.RefCode == refc)
                {
                    if (DataSysFile.RegistrationCode.Length == 12 || DataSysFile.RegistrationCode.Length == 16)
                    {
                        if (DataSysFile.ActivationCode.Length == 12)
                        {
                            try
                            {
                                string ckGenAct = GetActivationCode(Data.HardwareID, DataSysFile.RegistrationCode, Data.Product.ID, DataSysFile.RefCode, "lasDateStart");
                                string ckGenAct_Old = GetActivationCode(Data.HardwareID, DataSysFile.RegistrationCode, Data.Product.ID, DataSysFile.RefCode, "lasDateSys");
                                string cgGenAct_A = GetActivationCode(Data.HardwareID, DataSysFile.RegistrationCode, Data.Product.ID, DataSysFile.RefCode, "dateToday");

                                if (DataSysFile.ActivationCode == ckGenAct || DataSysFile.ActivationCode == ckGenAct_Old || DataSysFile.ActivationCode == cgGenAct_A)
                                {
                                    if (DataSysFile.ActivationCode != ckGenAct)
                                    {
                                        DataSysFile.RefCode = GetRefCodeFromActCode(DataSysFile.ActivationCode);
                                        DataStartFile.RefCode = DataSysFile.RefCode;
                                    }
                                }
                                else
                                {
                                    DataSysFile.ActivationCode = "";
                                }
                            }
                            catch
                            {
                                DataSysFile.ActivationCode = "";
                            }
                        }
                    }
                    if (DataSysFile.RegistrationCode.Length != 12 && DataSysFile.RegistrationCode.Length != 16)
                    {
                        DataSysFile.RegistrationCode = "";
                        DataSysFile.ActivationCode = "";
                    }
                }
                else
                {
                    DataSysFile.RefCode = refc;
                    DataSysFile.ActivationCode = "";
                }
            }
            else
            {
                DataSysFile.ActivationCode = "";
            }
            // Same copy reset as in ReadDataFileStart. The registration code survives it only when
            // the hardware id was unchanged.
            if (flag_ && !noCopyFile)
            {
                if (DataStartFile.DateInstalled.Year >= 2000 && DataStartFile.DateInstalled.Year <= dateToday.Year)
                {
                    flag_ = false;
                    noCopyFile = false;
                    if (!isNotChangeHwID) DataSysFile.RegistrationCode = "";
                    DataSysFile.ActivationCode = "";
                    DataSysFile.RefCode = Data.RefCode;
                    DataStartFile.RefCode = Data.RefCode;
                    DataSysFile.Digit.RegistrationCode = 0;
                    DataSysFile.Digit.ActivationCode = 0;
                    DataStartFile.Digit.RefCode = DataStartFile.RefCode.ToString().Length;
                }
            }
            DataStartFile.Status = DataSysFile.Status;
            // Lengths are recomputed from the values that survived, so the next WriteSysFile
            // writes consistent prefixes.
            DataSysFile.Digit.HardwareID = DataSysFile.HardwareID.Trim().Length;
            DataSysFile.Digit.RegistrationCode = DataSysFile.RegistrationCode.Trim().Length;
            DataSysFile.Digit.ActivationCode = DataSysFile.ActivationCode.Trim().Length;
            DataSysFile.Digit.Version = DataSysFile.Product.Version.Trim().Length;
            DataSysFile.Digit.RefCode = DataSysFile.RefCode.ToString().Length;
            DataSysFile.Digit.ComputerName = DataSysFile.ComputerName.Trim().Length;
            // Publishes the reconciled codes and reference number; CheckActivated compares against
            // these.
            Data.RegistrationCode = DataSysFile.RegistrationCode;
            Data.ActivationCode = DataSysFile.ActivationCode;
            Data.RefCode = DataSysFile.RefCode;
            isHaveFileSys = true;
        }

        /// <summary>
        /// Returns the decimal code of each of the first num characters, joined together. For
        /// example, characters with codes 1, 2 and 0 give "120", which restores the digit string
        /// that ConvertStringToDncryption wrote. A file with fewer than num characters makes the
        /// indexing throw, and the result is then empty.
        /// </summary>
        private string ReadDataInfo(string pathFile, int num)
        {
            if (pathFile != "" && num > 0)
            {
                try
                {
                    char[] chr = ReadFile(pathFile).ToCharArray();
                    string strSum = "";
                    for (int i = 0; i < num; i++)
                    {
                        strSum += System.Convert.ToUInt16(chr[i]);
                    }
                    return strSum.ToString();
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Only the first line is returned, with its last character removed. The records contain
        /// only characters with codes 0-9, never a line break, so the whole record is that one
        /// line. An empty file or empty line ends in the catch and returns empty.
        /// </summary>
        private string ReadFile(string pathFile)
        {
            if (pathFile != "")
            {
                try
                {
                    System.Collections.ArrayList arrList = new System.Collections.ArrayList();
                    StreamReader readFile = new StreamReader(pathFile);
                    string strValue = "";
                    while ((strValue = readFile.ReadLine()) != null)
                    {
                        arrList.Add(strValue.Remove(strValue.Length - 1, 1));
                    }
                    readFile.Close();

                    return arrList[0].ToString();
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Resets the session values before the files are read. It sets a default trial length of
        /// 15, a fresh random RefCode, the hardware id and computer name from HardwareInfo, and
        /// empty codes.
        /// </summary>
        private void SetData()
        {
            if (Data.NumLimitLicense < 1) Data.NumLimitLicense = 15;
            Data.RefCode = GenRefCode();
            HardwareInfo info = new HardwareInfo();
            Data.HardwareID = info.GetHardwareID();
            Data.ComputerName = info.GetComputerName();
            DataSysFile.NumToExpire = 0;
            Data.RegistrationCode = "";
            Data.ActivationCode = "";
        }

        /// <summary>
        /// The file checks come first so that each file's write and access times are captured
        /// before any read or write changes them. A start record shorter than 17 digits or a sys
        /// record shorter than 30 is treated as missing. The readable records are parsed, missing
        /// ones are rebuilt from defaults, and both are always written back, which refreshes the
        /// save times and write times that the copy check compares on the next start.
        /// </summary>
        private void SetFiles()
        {
            isHaveFileStart = IsFileCreated(filePathStart);
            lasDateStart = lasDate;
            accDateStart = accDate;
            isHaveFileSys = IsFileCreated(filePathSys);
            lasDateSys = lasDate;
            accDateSys = accDate;
            if (isHaveFileStart)
            {
                dataStartString = ReadDataInfo(filePathStart, 100).Replace("117", "");
                if (dataStartString.Length < 17)
                {
                    isHaveFileStart = false;
                    // Even a record too short to parse can still donate its install date, which
                    // the default builders keep.
                    try { DataStartFile.DateInstalled = GetDateTime(dataStartString.Substring(0, 6)); }
                    catch { }
                }
            }

            if (isHaveFileSys)
            {
                dataSysString = ReadDataInfo(filePathSys, 300).Replace("117", "");
                if (dataSysString.Length < 30) isHaveFileSys = false;
            }

            if (isHaveFileStart)
            {
                ReadDataFileStart();
                if (isHaveFileSys)
                {
                    ReadDataFileSys();
                }
                else
                {
                    SetFileSysToDefualt();
                }
            }
            else if (isHaveFileSys)
            {
                ReadDataFileSys();
                SetFileStartToDefualt();
            }
            else
            {
                SetFileStartToDefualt();
                SetFileSysToDefualt();
            }
            // The start record is written first because WriteSysFile copies NumToExpire from
            // DataStartFile once the start file exists.
            WriteStartFile();
            WriteSysFile();
        }

        /// <summary>
        /// Builds start-record values when no usable start file exists. It prefers a plausible
        /// install date and reference number from the sys fields and otherwise uses today and the
        /// fresh RefCode, then recomputes days left and the length fields.
        /// </summary>
        private void SetFileStartToDefualt()
        {
            DataStartFile.Status = 1;
            DataStartFile.RefCode = Data.RefCode;
            if (DataStartFile.DateInstalled.Year < 2000 || DataStartFile.DateInstalled.Year > dateToday.Year)
            {
                if (DataSysFile.DateInstalled.Year >= 2000 && DataSysFile.DateInstalled.Year <= dateToday.Year)
                {
                    DataStartFile.DateInstalled = DataSysFile.DateInstalled;
                    DataStartFile.Status = DataSysFile.Status;
                    if (DataSysFile.RefCode >= 1000 && DataSysFile.RefCode <= 9999999)
                    {
                        DataStartFile.RefCode = DataSysFile.RefCode;
                        Data.RefCode = DataStartFile.RefCode;
                    }
                }
                else
                {
                    DataStartFile.DateInstalled = dateToday;
                }
            }
            DataStartFile.DateCurrent = dateToday;
            DataStartFile.NumToExpire = GetNumToExpire(dateToday, DataStartFile.DateInstalled, Data.NumLimitLicense);
            DataStartFile.OldRefCode = 0;
            DataStartFile.Digit.RefCode = DataStartFile.RefCode.ToString().Length;
            DataStartFile.Digit.OldRefCode = DataStartFile.OldRefCode.ToString().Length;

            isHaveFileStart = true;
        }

        /// <summary>
        /// Builds sys-record values when no usable sys file exists. It takes the date and reference
        /// number from the start fields when they are plausible, uses this machine's id, version
        /// and name, and leaves both codes empty, so the result is never activated.
        /// </summary>
        private void SetFileSysToDefualt()
        {
            DataSysFile.RefCode = Data.RefCode;
            DataSysFile.Status = 1;
            if (DataSysFile.DateInstalled.Year < 2000 || DataSysFile.DateInstalled.Year > dateToday.Year)
            {
                if (DataStartFile.DateInstalled.Year >= 2000 && DataStartFile.DateInstalled.Year <= dateToday.Year)
                {
                    DataSysFile.DateInstalled = DataStartFile.DateInstalled;
                    if (DataStartFile.RefCode >= 1000 && DataStartFile.RefCode <= 9999999)
                    {
                        DataSysFile.RefCode = DataStartFile.RefCode;
                        Data.RefCode = DataSysFile.RefCode;
                    }
                }
                else
                {
                    DataSysFile.DateInstalled = dateToday;
                }
            }
            DataSysFile.NumToExpire = GetNumToExpire(dateToday, DataSysFile.DateInstalled, Data.NumLimitLicense);
            DataSysFile.HardwareID = Data.HardwareID;
            DataSysFile.RegistrationCode = "";
            DataSysFile.ActivationCode = "";
            DataSysFile.Product.Version = Data.Product.Version;
            DataSysFile.Product.ProductID = Data.Product.ID;
            DataSysFile.ComputerName = Data.ComputerName;
            DataSysFile.Digit.HardwareID = DataSysFile.HardwareID.Trim().Length;
            DataSysFile.Digit.RegistrationCode = DataSysFile.RegistrationCode.Trim().Length;
            DataSysFile.Digit.ActivationCode = DataSysFile.ActivationCode.Trim().Length;
            DataSysFile.Digit.Version = DataSysFile.Product.Version.Trim().Length;
            DataSysFile.Digit.RefCode = DataSysFile.RefCode.ToString().Length;
            DataSysFile.Digit.ComputerName = DataSysFile.ComputerName.Trim().Length;

            isHaveFileSys = true;
        }

        /// <summary>
        /// DateInstalled and DateCurrent must have four-digit years, which every path through
        /// SetFiles ensures; a year such as 1 would make Substring(2, 2) throw. For example, day 5
        /// of month 3 is written as "0503" followed by the last two digits of the year.
        /// </summary>
        private static void WriteStartFile()
        {
            string strVal = "";
            if (DataStartFile.DateInstalled.Day < 10) strVal += "0";
            strVal += DataStartFile.DateInstalled.Day;
            if (DataStartFile.DateInstalled.Month < 10) strVal += "0";
            strVal += DataStartFile.DateInstalled.Month;
            strVal += DataStartFile.DateInstalled.Year.ToString().Substring(2, 2);

            if (DataStartFile.DateCurrent.Day < 10) strVal += "0";
            strVal += DataStartFile.DateCurrent.Day;
            if (DataStartFile.DateCurrent.Month < 10) strVal += "0";
            strVal += DataStartFile.DateCurrent.Month;
            strVal += DataStartFile.DateCurrent.Year.ToString().Substring(2, 2);

            strVal += DataStartFile.Status;

            // Lengths are written as two digits; a 6-digit RefCode gives "06".
            if (DataStartFile.RefCode.ToString().Length < 10)
                strVal += "0" + DataStartFile.RefCode.ToString().Length;
            else
                strVal += DataStartFile.RefCode.ToString().Length;

            if (DataStartFile.OldRefCode.ToString().Length < 10)
                strVal += "0" + DataStartFile.OldRefCode.ToString().Length;
            else
                strVal += DataStartFile.OldRefCode.ToString().Length;

            strVal += DataStartFile.RefCode;

            strVal += DataStartFile.OldRefCode;

            // The save time that the next read compares with the file's last-write time.
            strVal += GetStringDateNow();

            // The padding guarantees that the file holds at least the 100 and 300 characters that
            // ReadDataInfo reads.
            strVal += TailString();

            // Every digit becomes the character with that code. If strVal contains a non-digit,
            // the conversion returns empty and WriteFile writes nothing, so the old file is kept.
            WriteFile(ConvertStringToDncryption(strVal), filePathStart);

            // Refreshes the stored write time so that a later read in this session compares
            // against the record just written.
            isHaveFileStart = IsFileCreated(filePathStart);
            lasDateStart = lasDate;
        }

        private static void WriteSysFile()
        {
            string strVal = "";
            if (DataSysFile.DateInstalled.Day < 10) strVal += "0";
            strVal += DataSysFile.DateInstalled.Day;
            if (DataSysFile.DateInstalled.Month < 10) strVal += "0";
            strVal += DataSysFile.DateInstalled.Month;
            strVal += DataSysFile.DateInstalled.Year.ToString().Substring(2, 2);

            // Days left come from the start record once that file exists, which keeps both records
            // consistent.
            if (isHaveFileStart) DataSysFile.NumToExpire = DataStartFile.NumToExpire;
            if (DataSysFile.NumToExpire < 10)
                strVal += "0" + DataSysFile.NumToExpire;
            else
                strVal += DataSysFile.NumToExpire;
            if (DataSysFile.HardwareID.Length < 10)
                strVal += "0" + DataSysFile.HardwareID.Length;
            else
                strVal += DataSysFile.HardwareID.Length;

            // EnCrypChar gives the same result on each call, so the length written here matches
            // the encoded text appended below.
            if (EnCrypChar(DataSysFile.RegistrationCode).Length < 10)
                strVal += "0" + EnCrypChar(DataSysFile.RegistrationCode).Length;
            else
                strVal += EnCrypChar(DataSysFile.RegistrationCode).Length;

            if (EnCrypChar(DataSysFile.ActivationCode).Length < 10)
                strVal += "0" + EnCrypChar(DataSysFile.ActivationCode).Length;
            else
                strVal += EnCrypChar(DataSysFile.ActivationCode).Length;

            strVal += DataSysFile.HardwareID;
            strVal += EnCrypChar(DataSysFile.RegistrationCode);
            strVal += EnCrypChar(DataSysFile.ActivationCode);

            if (DataSysFile.Product.Version.Length < 10)
                strVal += "0" + RemoveDot(DataSysFile.Product.Version).Length;
            else
                strVal += RemoveDot(DataSysFile.Product.Version).Length;
            strVal += RemoveDot(DataSysFile.Product.Version);

            // The product id always takes two digits, for example 3 becomes "03".
            if (Data.Product.ID < 10)
                strVal += "0" + Data.Product.ID;
            else
                strVal += Data.Product.ID;

            if (DataSysFile.RefCode.ToString().Length < 10)
                strVal += "0" + DataSysFile.RefCode.ToString().Length;
            else
                strVal += DataSysFile.RefCode.ToString().Length;

            strVal += DataSysFile.RefCode;




            if (EnCrypChar(Data.ComputerName).Length < 10)
                strVal += "0" + EnCrypChar(Data.ComputerName).Length;
            else
                strVal += EnCrypChar(Data.ComputerName).Length;

            // The status digit follows the encoded computer name directly; ReadDataFileSys skips
            // over it when it advances to the save time.
            strVal += EnCrypChar(Data.ComputerName) + DataSysFile.Status;

            strVal += GetStringDateNow();

            strVal += TailString();

            WriteFile(ConvertStringToDncryption(strVal) + "", filePathSys);

            isHaveFileSys = IsFileCreated(filePathSys);
            lasDateSys = lasDate;

        }

        /// <summary>
        /// An existing file is deleted before the new text is written. All I/O failures are
        /// swallowed, and empty text or an empty path leaves the file untouched.
        /// </summary>
        private static void WriteFile(string textString, string fileName)
        {
            if (fileName != "" && textString != "")
            {
                try
                {
                    FileInfo fileKey = new FileInfo(fileName);
                    if (fileKey.Exists) fileKey.Delete();
                }
                catch { }
                try
                {
                    StreamWriter slWriteFile = new StreamWriter(fileName);
                    string str = textString;
                    slWriteFile.Write(str);
                    slWriteFile.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Besides reporting whether the file exists, this sets lasDate and accDate as a side
        /// effect: the file's own times when it exists, and default DateTime values when it does
        /// not or when the check fails.
        /// </summary>
        private static bool IsFileCreated(string filePath)
        {
            bool isFileCreate = false;
            filePath = filePath.Trim();
            if (filePath != "")
            {
                try
                {
                    FileInfo fileKey = new FileInfo(filePath);
                    lasDate = fileKey.LastWriteTime;
                    accDate = fileKey.LastAccessTime;
                    if (fileKey.Exists)
                    {
                        isFileCreate = true;
                    }
                    else
                    {
                        isFileCreate = false;
                        lasDate = new DateTime();
                        accDate = lasDate;
                    }
                }
                catch
                {
                    isFileCreate = false;
                    lasDate = new DateTime();
                    accDate = lasDate;
                }
            }
            return isFileCreate;
        }

        /// <summary>
        /// Maps the product type to its numeric id, its display name and a start-file name under
        /// the drivers subfolder of the base directory. A value outside the listed types leaves the
        /// id as it was, and a zero id keeps StartSet from running.
        /// </summary>
        private void SetFilePath()
        {
            if (filePathStart_tmp.Trim() == "") filePathStart_tmp = filePathStart;
            filePathStart = filePathStart_tmp;
            switch (Data.Product.Type)
            {
                case ProductType.Capture:
                    Data.Product.ID = (int)ProductType.Capture;
                    Data.Product.Name = "alteTec Capture";
                    // Removing the name before appending it keeps it from appearing twice.
                    filePathStart = filePathStart.Replace("drivers\\capxp.dll", "") + "drivers\\capxp.dll";
                    break;
                case ProductType.Editor:
                case ProductType.EditorPro:
                    if (Data.Product.Type == ProductType.Editor)
                    {
                        Data.Product.ID = (int)ProductType.Editor;
                        Data.Product.Name = "alteTec ImageViewer";
                    }
                    else
                    {
                        Data.Product.ID = (int)ProductType.EditorPro;
                        Data.Product.Name = "alteTec ImageViewer Pro";
                    }
                    filePathStart = filePathStart.Replace("drivers\\edxp.dll", "") + "drivers\\edxp.dll";
                    break;
                case ProductType.Snapter:
                    Data.Product.ID = (int)ProductType.Snapter;
                    Data.Product.Name = "BookDrive Snapter";
                    filePathStart = filePathStart.Replace("drivers\\snapxp.dll", "") + "drivers\\snapxp.dll";
                    break;
                case ProductType.BookSnap:
                    Data.Product.ID = (int)ProductType.BookSnap;
                    Data.Product.Name = "alteTec BookSnap";
                    filePathStart = filePathStart.Replace("drivers\\bdsxp.dll", "") + "drivers\\bdsxp.dll";
                    break;
            }
        }

        /// <summary>
        /// Substitutes characters through Encryption, then writes each character as its decimal
        /// code, so "Ab" would become "6598". An empty input stays empty and a failure gives an
        /// empty string.
        /// </summary>
        private static string EnCrypChar(string strValue)
        {
            if (strValue != "")
            {
                try { strValue = ConvertStringToEncryption(Encryption(strValue)); }
                catch { strValue = ""; }
            }
            return strValue;
        }

        /// <summary>
        /// Reverses EnCrypChar by reading codes in groups of three digits. A group above 127 cannot
        /// be a single code, so only its first two digits are used and the next group starts one
        /// digit earlier. For example, "49100" is read as 49 and then 100.
        /// </summary>
        private string DeCrypChar(string strValue)
        {
            string deC = "";
            try
            {
                if (strValue != "")
                {
                    int strInt = 0;
                    for (int i = 0; i < strValue.Length; i += 3)
                    {
                        try { strInt = int.Parse(strValue.Substring(i, 3)); }
                        catch { strInt = int.Parse(strValue.Substring(i, 2)); }
                        // The decrement, together with the loop's step of 3, advances by only two
                        // digits after a two-digit code.
                        if (strInt > 127) { strInt = int.Parse(strValue.Substring(i, 2)); i--; }
                        deC += char.ConvertFromUtf32(strInt);
                    }
                    deC = Decryption(deC);
                }
            }
            catch { deC = ""; }
            return deC;
        }

        /// <summary>
        /// Converts a character count into a digit count by walking the same 2- or 3-digit groups
        /// that DeCrypChar reads. It stops after digit characters and returns the offset reached,
        /// or 0 when parsing fails.
        /// </summary>
        private int LenDeChar(string strVal, int digit)
        {
            int n = 0;
            int i = 0;
            if (strVal != "" && digit > 0)
            {
                try
                {
                    for (i = 0; i < strVal.Length; i += 3)
                    {
                        n++;
                        if (n > digit) break;
                        if (int.Parse(strVal.Substring(i, 3)) > 127) i--;
                    }
                }
                catch
                {
                    i = 0;
                }
            }
            return i;
        }

        /// <summary>
        /// Maps each of the first 36 characters of the first table back to the character at the
        /// same position in the second table. Characters not in the table pass through unchanged.
        /// </summary>
        private string Decryption(string inputstring)
        {
            if (inputstring != "")
            {
                try
                {
                    string chr = "rsqpoutxvnbamlkwyzcehjifdgR0T34Y9653870U12";
                    string chrd = "abcdefghijklmnopqrstuvwxyz0123456789";
                    for (int i = 0; i < 36; i++)
                    {
                        inputstring = inputstring.Replace(chr.Substring(i, 1), chrd.Substring(i, 1));
                    }
                }
                catch { }
            }
            return inputstring;
        }

        /// <summary>
        /// The inverse mapping of Decryption, using the same two tables with the roles swapped.
        /// </summary>
        private static string Encryption(string inputstring)
        {
            string chr = "rsqpoutxvnbamlkwyzcehjifdgR0T34Y9653870U12";
            string chrd = "abcdefghijklmnopqrstuvwxyz0123456789";
            try
            {
                for (int i = 0; i < 36; i++)
                {
                    inputstring = inputstring.Replace(chrd.Substring(i, 1), chr.Substring(i, 1));
                }

            }
            catch { }
            return inputstring;
        }

        /// <summary>
        /// Requires a hardware id of 16-22 characters, all digits. It returns 12 digits: the first
        /// two digits, eight digits made by adding strA[i] to strB[i - 2] mod 10, and the last two
        /// digits. For example, "1234567890123456" gives strA "1234567890", strB "7890123456", strC
        /// "02468024" and the result "120246802456". Any other input gives an empty string.
        /// </summary>
        private static string DigitalString(string hwId)
        {
            string hwMD5 = "";
            hwId = hwId.Trim();
            if (hwId.Length > 15 && hwId.Length < 23)
            {
                int len = hwId.Length;
                string strA = hwId.Substring(0, 10);
                string strB = hwId.Substring(len - 10, 10);
                string strC = "";
                try
                {
                    for (int i = 2; i < 10; i++)
                    {
                        strC = strC + ((int.Parse(strA.Substring(i, 1)) + int.Parse(strB.Substring(i - 2, 1))) % 10);
                    }
                    hwMD5 = strA.Substring(0, 2) + strC.ToString() + strB.Substring(8, 2);
                }
                catch
                {
                    hwMD5 = "";
                }
            }
            else
            {
                hwMD5 = "";
            }
            return hwMD5;
        }

        /// <summary>
        /// Writes each character as its decimal code point, so "Ab" gives "6598". The result is
        /// empty if a code point cannot be read.
        /// </summary>
        private static string ConvertStringToEncryption(string dataString)
        {
            string tmpString = "";
            dataString = dataString.Trim();
            if (dataString != "")
            {
                try
                {
                    for (int i = 0; i < dataString.Length; i++)
                    {
                        tmpString += char.ConvertToUtf32(dataString, i);
                    }
                }
                catch { tmpString = ""; }

            }
            return tmpString;
        }
        /// <summary>
        /// Turns each digit into the character with that code, so "305" becomes characters 3, 0 and
        /// 5. Any non-digit makes the whole result empty, and WriteFile then writes nothing.
        /// </summary>
        private static string ConvertStringToDncryption(string dataString)
        {
            string tmpString = "";
            dataString = dataString.Trim();
            if (dataString != "")
            {
                try
                {
                    for (int i = 0; i < dataString.Length; i++)
                    {
                        tmpString += char.ConvertFromUtf32(int.Parse(dataString.Substring(i, 1)));
                    }
                }
                catch { tmpString = ""; }

            }
            return tmpString;
        }

        /// <summary>
        /// Starts from a random reference number with its last two digits removed, then compares
        /// strAct against codes computed with the suffixes 1 to 10. If a match were found at 3, for
        /// example, a random 1234567 would become 12345 and then 1234503. It depends on
        /// Data.HardwareID and on DataSysFile.RegistrationCode already being set.
        /// </summary>
        private static int GetRefCodeFromActCode(string strAct)
        {
            int refCode = 0;
            strAct = strAct.Trim();
            if (strAct.Trim() != "")
            {
                try
                {
                    refCode = GenRefCode();
                    refCode = int.Parse(refCode.ToString().Substring(0, refCode.ToString().Length - 2));
                    for (int i = 1; i <= 10; i++)
                    {
                        string ckAct = GetActivationCode(Data.HardwareID, DataSysFile.RegistrationCode, Data.Product.ID, i, "ReadFileSys");
                        if (strAct == ckAct)
                        {
                            if (i == 10)
                                refCode = int.Parse(refCode.ToString() + i);
                            else
                                refCode = int.Parse(refCode.ToString() + "0" + i);
                            break;
                        }
                    }
                }
                catch { refCode = 0; }

            }
            return refCode;
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so results range from 1000 to 9999998. That means
        /// four to seven digits, which matches the range and length checks used elsewhere.
        /// </summary>
        private static int GenRefCode()
        {
            Random rd = new Random();
            return rd.Next(1000, 9999999);
        }

        /// <summary>
        /// Parses a DDMMYY string with the year taken as 20YY. Out-of-range parts leave the result
        /// at today, and an input shorter than six characters throws. An impossible date such as
        /// day 31 in month 4 makes the DateTime constructor throw, and every caller wraps this call
        /// in try.
        /// </summary>
        private DateTime GetDateTime(string strDate)
        {
            DateTime rDate = dateToday;
            bool chk = false;
            strDate = strDate.Trim();
            int day = int.Parse(strDate.Substring(0, 2));
            int mon = int.Parse(strDate.Substring(2, 2));
            int year = int.Parse("20" + strDate.Substring(4, 2));
            if (strDate.Length == 6 && year >= 2000 && year <= dateToday.Year && mon >= 1 && mon <= 12 && day >= 1 && day <= 31)
            {
                if (mon == 2 && day <= 28)
                {
                    chk = true;
                }
                else if (mon == 4 || mon == 6 || mon == 9 || mon == 11)
                {
                    if (day <= 30)
                    {
                        chk = true;
                    }
                    else
                    {
                        chk = true;
                    }
                }
                else
                {
                    chk = true;
                }
            }
            if (chk) rDate = new DateTime(year, mon, day);
            return rDate;
        }

        /// <summary>
        /// Days left equal the limit minus the days used. For example, 15 - 4 gives 11, and any
        /// result outside 0-15 becomes 0.
        /// </summary>
        private int GetNumToExpire(DateTime date1, DateTime date2, int numLic)
        {
            int numExp = numLic - GetDiffDate(date1, date2);
            if (numExp < 0 || numExp > 15) numExp = 0;
            return numExp;
        }

        /// <summary>
        /// Takes the whole-day part of the TimeSpan text: "4.00:00:00" gives 4. A gap under one day
        /// has no dot and gives 0. The result is clamped to 0-15, so -2 becomes 0 and 20 becomes
        /// 15.
        /// </summary>
        private int GetDiffDate(DateTime date1, DateTime date2)
        {
            int numDiff = 0;

            if (date1.Year >= 2000 && date1.Year <= dateToday.Year && date1.Year >= 2000 && date1.Year <= dateToday.Year)
            {
                try
                {
                    string diffStr = date1.Subtract(date2).ToString();
                    int diffD = diffStr.IndexOf(".");
                    if (diffD > -1)
                    {
                        numDiff = int.Parse(diffStr.Substring(0, diffD));
                    }
                }
                catch
                {
                    numDiff = 0;
                }
            }
            if (numDiff < 0) numDiff = 0;
            if (numDiff > 15) numDiff = 15;
            return numDiff;
        }

        /// <summary>
        /// Returns "" unless refCode is 0 or 1000-999999999, hwID has 16-22 characters, regCode has
        /// 12 or 16, and productID is positive. The type string selects how the digit source is
        /// built. "dateToday" adds productID and refCode to each hardware digit mod 10 and then
        /// applies DigitalString. "lasDateStart" adds productID only when productID is 8, then
        /// applies DigitalString. Any other string uses the raw hardware id. Only the first 12
        /// characters of regCode are used, so a 16-character key yields the same code as its
        /// 12-character prefix.
        /// </summary>
        private static string GetActivationCode(string hwID, string regCode, int productID, int refCode, string type)
        {
            string actCode = "";
            hwID = hwID.Trim();
            regCode = regCode.Trim();
            if ((refCode == 0) || (refCode >= 1000 && refCode <= 999999999))
            {
                if (hwID.Length > 15 && hwID.Length < 23 && regCode != "")
                {
                    if (regCode.Length == 12 || regCode.Length == 16)
                    {
                        if (productID > 0)
                        {
                            try
                            {
                                string chrgAct = "rsqpoutxvnbamlkwyzcehjifdgR0T34Y9653870U12";
                                string strT = "";
                                int code = 0;
                                switch (type)
                                {
                                    case "dateToday":
                                        for (int b = 0; b < hwID.Length; b++)
                                        {
                                            strT += (int.Parse(hwID.Substring(b, 1)) + productID + refCode) % 10;
                                        }
                                        hwID = DigitalString(strT);

                                        break;
                                    case "lasDateStart":
                                        if (productID == 8)
                                        {
                                            for (int b = 0; b < hwID.Length; b++)
                                            {
                                                strT += (int.Parse(hwID.Substring(b, 1)) + productID) % 10;
                                            }
                                        }
                                        else
                                        {
                                            strT = hwID;
                                        }
                                        hwID = DigitalString(strT);
                                        break;
                                    case "lasDateSys":
                                        break;
                                }

                                for (int i = 0; i < 12; i++)
                                {
                                    int vGen = char.ConvertToUtf32(regCode.Substring(i, 1), 0);
                                    int vCodeX = int.Parse(hwID.Substring(i, 1));
                                    // For example, a registration character with code 65 and a
                                    // hardware digit of 7 give 72 % 36 = 0, which picks the first
                                    // character of the table. A non-digit in the source makes
                                    // int.Parse throw, and the code becomes empty.
                                    code = (vGen + vCodeX) % 36;
                                    actCode += chrgAct.Substring(code, 1);
                                }
                            }
                            catch
                            {
                                actCode = "";
                            }

                        }
                    }
                }
            }
            return actCode;
        }

        /// <summary>
        /// Dashes and outer spaces are stripped before the lengths are checked. The activation code
        /// must equal one of three computed variants, all built with the stored
        /// DataSysFile.RefCode. A match with any variant other than "lasDateSys" rebuilds the
        /// reference number and rewrites the start record. The stored activation code is then
        /// recomputed with the "write" variant, the sys record is rewritten, and ans becomes Full
        /// for 16-character keys or Lite for 12-character keys.
        /// </summary>
        public static bool ActivateSoftware(string regCode, string actCode)
        {
            bool ac = false;
            regCode = regCode.Trim().Replace("-", "");
            actCode = actCode.Trim().Replace("-", "");
            if (regCode.Trim().Length == 12 || regCode.Trim().Length == 16)
            {
                if (actCode.Trim().Length == 12)
                {
                    string ckGenAct = GetActivationCode(Data.HardwareID, regCode, Data.Product.ID, DataSysFile.RefCode, "dateToday");
                    string ckGenAct_Old = GetActivationCode(Data.HardwareID, regCode, Data.Product.ID, DataSysFile.RefCode, "lasDateStart");
                    string ckGenAct_Sys = GetActivationCode(Data.HardwareID, regCode, Data.Product.ID, DataSysFile.RefCode, "lasDateSys");
                    if (ckGenAct_Old == actCode || ckGenAct == actCode || ckGenAct_Sys == actCode)
                    {
                        if (ckGenAct_Sys != actCode)
                        {
                            Data.RefCode = GetRefCodeFromActCode(actCode);
                            DataStartFile.RefCode = Data.RefCode;
                            DataSysFile.RefCode = Data.RefCode;
                            WriteStartFile();
                        }
                        Data.RegistrationCode = regCode;
                        Data.ActivationCode = GetActivationCode(Data.HardwareID, regCode, Data.Product.ID, Data.RefCode, "write");
                        DataSysFile.RegistrationCode = regCode;
                        DataSysFile.ActivationCode = Data.ActivationCode;
                        DataSysFile.Status = 1;
                        DataSysFile.Digit.RegistrationCode = DataSysFile.RegistrationCode.Length;
                        DataSysFile.Digit.ActivationCode = DataSysFile.ActivationCode.Length;
                        WriteSysFile();
                        if (regCode.Length == 16)
                            ans = ActivateAnswer.Full;
                        else
                            ans = ActivateAnswer.Lite;
                        ac = true;
                    }
                }
            }
            return ac;
        }

        /// <summary>
        /// Accepts a registration code without checking any activation code. It computes the
        /// "lasDateStart" variant itself, writes the sys record, and sets ans from the key length.
        /// </summary>
        public static void ActivateSoftware(string regCode)
        {
            regCode = regCode.Trim().Replace("-", "");
            if (regCode.Length == 12 || regCode.Length == 16)
            {
                Data.RegistrationCode = regCode;
                Data.ActivationCode = GetActivationCode(Data.HardwareID, regCode, Data.Product.ID, Data.RefCode, "lasDateStart");
                DataSysFile.RegistrationCode = regCode;
                DataSysFile.ActivationCode = Data.ActivationCode;
                DataSysFile.Status = 1;
                DataSysFile.Digit.RegistrationCode = DataSysFile.RegistrationCode.Length;
                DataSysFile.Digit.ActivationCode = DataSysFile.ActivationCode.Length;
                WriteSysFile();
                if (regCode.Length == 16)
                    ans = ActivateAnswer.Full;
                else
                    ans = ActivateAnswer.Lite;
            }
        }

        /// <summary>
        /// Opens the dialog only when the software is activated. A dialog closed with Close()
        /// reports Cancel, so after a successful deactivation (which sets Unknow) the host form is
        /// closed unless the user re-registered in the meantime.
        /// </summary>
        public void Deactivate()
        {
            frmDeAct = new frmDeActivation();
            if (ans == ActivateAnswer.Full || ans == ActivateAnswer.Lite)
            {
                if (frmDeAct.ShowDialog() == DialogResult.Cancel)
                {
                    if (ans == ActivateAnswer.Expried || ans == ActivateAnswer.Unknow)
                    {
                        frmMain.Close();
                    }
                }
            }
            else
            {
                // Thai notice that the software has never been registered.
                MessageBox.Show("ซอฟท์แวร์นี้ยังไม่เคยลงทะเบียน", "ยกเลิกการลงทะเบียน", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Sends a token built from the stored registration code. The reply must have at least
        /// three comma-separated parts, and only the expected first two parts clear the records and
        /// then restore status 1 in both files; any other reply or failure returns false.
        /// </summary>
        public static bool StartDeactivate()
        {
            bool ret = false;
            string token = GenToken(DataSysFile.RegistrationCode);
            if (token.Trim() != "")
            {
                token += "|";
                string ansDeact = SendDataToServer(token, "deactivate");
                if (ansDeact != "")
                {
                    try
                    {
                        string[] tmp = ansDeact.Split(',');
                        ansDeact = tmp[2];
                        if ((tmp[0] == "activate") && (tmp[1] == "init from server"))
                        {
                            ClearFileForDeactivate();
                            SetSuccessDeAct();
                            ret = true;
                        }
                    }
                    catch
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Rotates the reference number: the current one becomes OldRefCode and a fresh random one
        /// replaces it. Both statuses become 0, the activation code is dropped while the
        /// registration code is kept, both files are rewritten, and ans becomes Unknow.
        /// </summary>
        public static void ClearFileForDeactivate()
        {
            DataStartFile.DateCurrent = dateToday;
            DataStartFile.OldRefCode = DataStartFile.RefCode;
            DataStartFile.RefCode = GenRefCode();
            DataStartFile.Status = 0;
            DataStartFile.Digit.OldRefCode = DataStartFile.OldRefCode.ToString().Length;
            DataStartFile.Digit.RefCode = DataStartFile.RefCode.ToString().Length;

            DataSysFile.ActivationCode = "";
            DataSysFile.RefCode = DataStartFile.RefCode;
            DataSysFile.Status = 0;
            DataSysFile.Digit.RefCode = DataSysFile.RefCode.ToString().Length;
            DataSysFile.Digit.ActivationCode = DataSysFile.ActivationCode.Length;

            Data.RegistrationCode = DataSysFile.RegistrationCode; // ไม่เปลี่ยน
            Data.ActivationCode = ""; // เปลี่ยน
            Data.RefCode = DataStartFile.RefCode;

            WriteStartFile();
            WriteSysFile();

            ans = ActivateAnswer.Unknow;
        }

        /// <summary>
        /// Runs after ClearFileForDeactivate. It sets both statuses to 1, forgets the old reference
        /// number and rewrites both records.
        /// </summary>
        private static void SetSuccessDeAct()
        {
            // Update Status
            DataStartFile.Status = 1; //เปลี่ยน
            DataStartFile.OldRefCode = 0;
            DataStartFile.Digit.OldRefCode = 0;

            // Update Status
            DataSysFile.Status = 1; //เปลี่ยน

            WriteStartFile();
            WriteSysFile();
        }

        /// <summary>
        /// Succeeds only when the response body is exactly "success". Any failure yields an empty
        /// body and therefore false.
        /// </summary>
        public static bool TestConnectToServer()
        {
            string ans = SendDataToServer("", "testserver");
            if (ans == "success") return true;
            return false;
        }

        /// <summary>
        /// Starts the given address through ProcessStartInfo, which hands it to the default
        /// handler.
        /// </summary>
        public static void OpenInternet(string url)
        {
            Process prcs = new Process();
            prcs.StartInfo = new ProcessStartInfo(url);
            prcs.Start();
        }

        /// <summary>
        /// The type selects a fixed address, and the token is appended to the query unescaped. Any
        /// failure returns an empty string, which callers treat as having no connection.
        /// </summary>
        public static string SendDataToServer(string token, string type)
        {
            string access = "";
            switch (type)
            {
                case "active":
                    access = "http://activation.example/swwwapp/act/act.asp?token=" + token;
                    break;
                case "checknum":
                    access = "http://activation.example/swwwapp/act/act.asp?token=" + token;
                    break;
                case "testserver":
                    access = "http://activation.example/swwwapp/act/act.asp";
                    break;
            }

            string rtnStr = "";
            try
            {
                WebClient client = new WebClient();
                rtnStr = client.DownloadString(access);
            }
            catch
            {
                rtnStr = "";
            }
            return rtnStr;
        }

        /// <summary>
        /// Decodes "%2C" to commas and checks that the first field of token is a prefix of
        /// token_call. For example, "abc%2Cx" and "abcdef" give true. A token_call shorter than
        /// that field throws and gives false.
        /// </summary>
        public static bool CheckDataValidCallBack(string token, string token_call)
        {
            try
            {
                string[] tmpData = token.Trim().Replace("%2C", ",").Split(',');
                string chk60 = tmpData[0];
                if (chk60 == token_call.Trim().Substring(0, chk60.Length)) return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds DDMMYYhhmmss from the current time. For example, day 5 of month 3 at 09:07:03
        /// gives "0503", the two-digit year, then "090703".
        /// </summary>
        private static string GetStringDateNow()
        {
            string nowst = "";
            if (DateTime.Now.Day < 10) nowst += "0";
            nowst += DateTime.Now.Day;
            if (DateTime.Now.Month < 10) nowst += "0";
            nowst += DateTime.Now.Month;
            nowst += DateTime.Now.Year.ToString().Substring(2, 2);
            if (DateTime.Now.Hour < 10) nowst += "0";
            nowst += DateTime.Now.Hour;
            if (DateTime.Now.Minute < 10) nowst += "0";
            nowst += DateTime.Now.Minute;
            if (DateTime.Now.Second < 10) nowst += "0";
            nowst += DateTime.Now.Second;
            return nowst;
        }

        /// <summary>
        /// The loop runs once for each i from 0 to 5485 in steps of 5, which is 1098 iterations and
        /// 1098 zeros.
        /// </summary>
        private static string TailString()
        {
            string TstrVal = "";
            for (int i = 0; i < 5486; i += 5)
            {
                TstrVal += "0";
            }
            return TstrVal;
        }

        private static string RemoveDot(string strVer)
        {
            strVer = strVer.Trim();
            try { strVer = strVer.Replace(".", ""); }
            catch { }
            return strVer;
        }

        /// <summary>
        /// Inserts a dash before every fourth character, so "ABCDEFGHIJKL" becomes
        /// "ABCD-EFGH-IJKL".
        /// </summary>
        public static string InsertPlace(string val)
        {
            if (val.Trim() != "")
            {
                try
                {
                    val = val.Trim();
                    int len = val.Length;
                    string strInfo = "";
                    for (int i = 0; i < len; i++)
                    {
                        if (i % 4 == 0 && i != 0) strInfo += '-';
                        strInfo += val.Substring(i, 1);
                    }
                    val = strInfo;
                }
                catch { }
            }
            return val;
        }

        /// <summary>
        /// Puts a dot between every character, so "120" becomes "1.2.0". A multi-digit part such as
        /// "10" therefore shows as "1.0".
        /// </summary>
        public static string InsertDot(string strVer)
        {
            strVer = strVer.Trim();
            if (strVer != "")
            {
                try
                {
                    string info = "";

                    for (int i = 0; i < strVer.Length; i++)
                    {
                        if (i > 0) info += ".";
                        info += strVer.Substring(i, 1);
                    }
                    strVer = info;
                }
                catch { }
            }
            return strVer;
        }

        /// <summary>
        /// Also sets Data.RegistrationCode and Data.ActivationCode as a side effect. The token is
        /// the hardware-id length (not zero-padded), two-digit lengths of the key, version and
        /// RefCode, then the substituted hardware id and key, a two-digit product id, the version,
        /// the install date as DDMMYY, and the substituted RefCode. It ends with the length and
        /// substituted text of the activation code (or "00") and of the computer name. Keys that
        /// are not 12 or 16 characters after removing dashes give an empty token.
        /// </summary>
        public static string GenToken(string regCode)
        {
            string token = "";
            regCode = regCode.Trim().Replace("-", "");
            if (regCode.Length == 12 || regCode.Length == 16)
            {
                Data.RegistrationCode = regCode;
                Data.ActivationCode = GetActivationCode(Data.HardwareID, Data.RegistrationCode, Data.Product.ID, DataSysFile.RefCode, "lasDateStart");
                token = Data.HardwareID.Length.ToString();
                if (Data.RegistrationCode.Length < 10)
                    token += "0" + Data.RegistrationCode.Length;
                else
                    token += Data.RegistrationCode.Length;
                if (Data.Product.Version.ToString().Length < 10)
                    token += "0" + Data.Product.Version.ToString().Length;
                else
                    token += Data.Product.Version.ToString().Length;

                if (DataSysFile.RefCode.ToString().Length < 10)
                    token += "0" + DataSysFile.RefCode.ToString().Length;
                else
                    token += DataSysFile.RefCode.ToString().Length;

                token += Encryption(Data.HardwareID) + Encryption(regCode);

                if (Data.Product.ID < 10)
                    token += "0" + Data.Product.ID;
                else
                    token += Data.Product.ID;
                token += Data.Product.Version;
                if (DataSysFile.DateInstalled.Day < 10) token += "0" + DataSysFile.DateInstalled.Day;
                else token += DataSysFile.DateInstalled.Day;
                if (DataSysFile.DateInstalled.Month < 10) token += "0" + DataSysFile.DateInstalled.Month;
                else token += DataSysFile.DateInstalled.Month;
                token += DataSysFile.DateInstalled.Year.ToString().Substring(2, 2) + Encryption(DataSysFile.RefCode.ToString());
                if (Data.ActivationCode != "")
                {
                    if (Data.ActivationCode.Length < 10) token += "0";
                    token += Data.ActivationCode.Length;
                    token += Encryption(Data.ActivationCode);
                }
                else
                    token += "00";
                if (Data.ComputerName.Length < 10) token += "0";
                token += Data.ComputerName.Length;
                token += Encryption(Data.ComputerName);
                token = token.Replace("0om", "0mM");
            }
            else
            {
                token = "";
            }
            return token;
        }

    }
}
