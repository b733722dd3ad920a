/*
 * Finds the updater's working folders by scanning every user profile registered under HKEY_USERS.
 * UpdaterDirectory picks the profile whose "PG Updater" folder under AppData holds the most
 * recently written subfolder. The other two properties append fixed subfolder names to it and
 * return an empty string when no such folder was found. Each property read repeats the full
 * registry and directory scan, since nothing is cached.
 */
using System;
using System.Linq;
using System.IO;

namespace PGUpdaterService
{
    class UpdaterFSHelper
    {
        public static string UpdaterDirectory
        {
            get
            {
                string[] UserSIDs = Microsoft.Win32.Registry.Users.GetSubKeyNames();

                string maxDir = "";
                DateTime maxDirDate = DateTime.MinValue;
                foreach (string SID in UserSIDs)
                {
                    // Shell Folders holds each user's resolved AppData path. A hive without it
                    // gives null from GetValue and is skipped.
                    string path = @"HKEY_USERS\<SID>\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders".Replace("<SID>", SID);
                    path = Microsoft.Win32.Registry.GetValue(path, "AppData", null) as string;

                    if(path != null) {
                        //Получение самого последнего обновлённого сабдиректора от %AppData%\PG Updater
                        if (Directory.Exists(path + "\\PG Updater"))
                        {
                            DirectoryInfo di = new DirectoryInfo(path + "\\PG Updater");
                            // The newest subfolder at any depth stands for that user's last
                            // updater activity, and a PG Updater folder without subfolders is
                            // skipped. Example: if user A's newest subfolder is from 10:00 and
                            // user B's is from 11:00, B's folder wins.
                            DirectoryInfo[] updaterDirectories = di.GetDirectories("*", SearchOption.AllDirectories);
                            DirectoryInfo lastUpdatedDirectory = (from d in updaterDirectories orderby d.LastWriteTimeUtc descending select d).FirstOrDefault();
                            if (lastUpdatedDirectory == null) continue;

                            if (lastUpdatedDirectory.LastWriteTime > maxDirDate)
                            {
                                maxDirDate = lastUpdatedDirectory.LastWriteTime;
                                maxDir = path + "\\PG Updater";
                            }
                        }
                    }
                }

                return maxDir;
            }
        }

        public static string CurrentVersionsInfoDirectory
        {
            get
            {
                string updater_dir = UpdaterDirectory;
                // An empty string is the "not found" signal handed on to callers.
                if (updater_dir == "") return "";
                return updater_dir + "\\Current Versions";
            }
        }

        public static string LastestsVersionsFilesDirectory
        {
            get
            {
                string updater_dir = UpdaterDirectory;
                if (updater_dir == "") return "";

                string latests_versions_files_dir = updater_dir + "\\Lastests Versions";
                if (!Directory.Exists(latests_versions_files_dir))
                {
                    // The folder is created on demand, and a creation failure is reported as an
                    // empty string instead of an exception.
                    try
                    {
                        Directory.CreateDirectory(latests_versions_files_dir);
                    }
                    catch
                    {
                        return "";
                    }
                }

                return latests_versions_files_dir;
            }
        }
        
    }
}
