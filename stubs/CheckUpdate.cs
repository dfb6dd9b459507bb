// Stand-in for the vendor's update server that UpdateVersion asks for the latest version. The latest
// version is read from the local file named by the environment variable RENTERO_LATEST_VERSION_FILE
// (its first line); when the variable is unset or the file cannot be read, CheckVersion returns an
// error text instead.
using System;
using System.IO;

namespace RenteRo
{
    public class CheckUpdate
    {
        public const string VersionFileVariable = "RENTERO_LATEST_VERSION_FILE";

        /// <summary>The program's own version.</summary>
        public string AssemblyVersion
        {
            get { return typeof(CheckUpdate).Assembly.GetName().Version.ToString(); }
        }

        public string CheckVersion()
        {
            string file = Environment.GetEnvironmentVariable(VersionFileVariable);
            if (string.IsNullOrEmpty(file))
            {
                return "Cannot check: " + VersionFileVariable + " is not set.";
            }
            try
            {
                using (StreamReader reader = new StreamReader(file))
                {
                    string line = reader.ReadLine();
                    return line == null ? "Cannot check: " + file + " is empty." : line.Trim();
                }
            }
            catch (Exception ex)
            {
                return "Cannot check: " + ex.Message;
            }
        }
    }
}
