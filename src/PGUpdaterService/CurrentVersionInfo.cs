/*
 * Loads an installed copy's info file, a text of [TAG]value[/TAG] pairs, into read-only
 * properties. The path constructor reads the whole file and pulls four tags out of it. A missing
 * tag becomes an empty string, so a file without CURRENT_VERSION makes int.Parse throw
 * FormatException.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace PGUpdaterService
{
    class CurrentVersionInfo
    {
        #region public properties

        public string FilePath { get; private set; }
        public string VersionName { get; private set; }
        public string MT4Path { get; private set; }
        public string MT4DataPath { get; private set; }
        public int CurrentVersion { get; private set; }

        #endregion

        #region public methods

        public CurrentVersionInfo()
        {
        }

        public CurrentVersionInfo(string file_path)
        {
            string txt = File.ReadAllText(file_path);
            FilePath = file_path;
            VersionName = GetTagValue(txt, "VERSION_NAME");
            MT4Path = GetTagValue(txt, "MT4_PATH");
            MT4DataPath = GetTagValue(txt, "MT4_DATA_PATH");
            CurrentVersion = int.Parse(GetTagValue(txt, "CURRENT_VERSION"));
        }

        #endregion

        #region private methods

        //значение в форме [TAG]value[/TAG]
        private static string GetTagValue(string txt, string tag)
        {
            // The lazy (.*?) stops at the first closing tag, and Singleline lets a value span
            // lines; for example, "[CURRENT_VERSION]2[/CURRENT_VERSION]" yields "2", and no match
            // yields "".
            return Regex.Match(txt, "\\[" + tag + "\\](.*?)\\[/" + tag + "\\]", RegexOptions.Singleline).Groups[1].Value;
        }

        #endregion
    }
}
