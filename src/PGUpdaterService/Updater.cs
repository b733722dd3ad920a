/*
 * Brings the installed program up to the server's latest version. Proceed runs a chain of guards,
 * then downloads, verifies and unpacks the release archive, and finally records the new version
 * number. Every server request goes through the shared _pg client and is keyed by a value built
 * from _cvi.VersionName and a fresh server time, so each version, checksum or file query costs an
 * extra time call. The archive is cached in a per-version folder, and a cached copy whose MD5
 * differs from the server checksum is deleted, which forces a new download. Dispose must be called
 * to release the client.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace PGUpdaterService
{
    class Updater : IDisposable
    {
        #region private properties

        private bool _disposed = false;
        /// <summary>
        /// The initializer's object is discarded, because the only constructor overwrites this
        /// field.
        /// </summary>
        private CurrentVersionInfo _cvi = new CurrentVersionInfo();
        /// <summary>
        /// Owned by this Updater and released in Dispose.
        /// </summary>
        private PGWebServices _pg = new PGWebServices();

        #endregion

        #region public methods

        public Updater(CurrentVersionInfo cvi)
        {
            _cvi = cvi;
        }

        public void Proceed()
        {
            // Order matters: no file is touched unless both executables exist and neither is
            // running, so files in use are not overwritten. Only after that is the server asked
            // for the version. Example: CurrentVersion 5 and server 7 go on to update, while
            // server 5 stops here.
            if (!IsExistsPG()) return;
            if (!IsExistsTerminal()) return;
            if (ProgramIsRunning(_cvi.MT4DataPath + "\\MQL4\\Libraries\\PatternGraphix.exe")) return;
            if (ProgramIsRunning(_cvi.MT4Path + "\\terminal.exe")) return;
            if (!IsNeedUpdate()) return;

            if(!IsLastestVersionLoaded()) //обновляем архив, если нет локальной копии
            {
                DownloadLastestsVersionZip();
                if (!IsLastestVersionLoaded()) return; //если не скачали или проверка не прошла, выходим
            }

            UnpackLastestsVersionZip(); //если прога не запущена, а обновление имеется - обновляем
        }

        #endregion

        #region private methods

        private bool ProgramIsRunning(String FullPath)
        {
            String FileDirectory = Path.GetDirectoryName(FullPath);
            // GetProcessesByName expects the name without its extension. Matches are then kept
            // only when their main module path begins with the target's directory, so a same-named
            // program elsewhere is not counted.
            String FileName = Path.GetFileNameWithoutExtension(FullPath).ToLower();

            bool isRunning = false;

            // enumerate all processes by specified name, if not found return not running
            // not really correct and 100% safe, but for most cases Ok
            Process[] processes = Process.GetProcessesByName(FileName);
            foreach (Process p in processes)
            {
                try
                {
                    if (p.MainModule.FileName.StartsWith(FileDirectory, StringComparison.InvariantCultureIgnoreCase))
                    {
                        isRunning = true;
                    }
                }
                catch (Win32Exception) { } //модуль процесса другого сеанса или разрядности не читается – это не наша копия
            }

            return isRunning;
        }

        private void UnpackLastestsVersionZip()
        {
            // The previous extraction is removed first because ExtractToDirectory throws when a
            // target file already exists.
            string directory = GetLastestsVersionDirectory() + "\\Install Files";
            if (Directory.Exists(directory)) Directory.Delete(directory, true);

            ZipFile.ExtractToDirectory(GetNameOfInstallFilesZip(), directory);

            string MQL4ExpertsDir  = _cvi.MT4DataPath + "\\MQL4\\Experts";
            string MQL4LibrariesDir = _cvi.MT4DataPath + "\\MQL4\\Libraries";
            // Only top-level files of the extraction are copied, and existing targets are
            // overwritten. Extensions match case-sensitively, so any other type or subfolder stays
            // where it was unpacked.
            foreach (string fullname in Directory.GetFiles(directory))
            {
                string filename = Path.GetFileName(fullname);
                string ext = Path.GetExtension(fullname);
                switch (ext)
                {
                    case ".exe":
                    case ".chm":
                    case ".dll":
                        File.Copy(fullname, MQL4LibrariesDir + "\\" + filename, true);
                        break;
                    case ".ex4":
                        File.Copy(fullname, MQL4ExpertsDir + "\\" + filename, true);
                        break;
                }
            }

            {
                //заменяем текущую версию в файле обновления
                string txt = File.ReadAllText(_cvi.FilePath);
                // Only the exact tag pair holding the old number is rewritten:
                // [CURRENT_VERSION]5[/CURRENT_VERSION] becomes
                // [CURRENT_VERSION]7[/CURRENT_VERSION]. If the file holds a different value, the
                // text is written back unchanged. GetLastestVersion queries the server again here.
                txt = txt.Replace("[CURRENT_VERSION]" + _cvi.CurrentVersion.ToString() + "[/CURRENT_VERSION]", "[CURRENT_VERSION]" + GetLastestVersion().ToString() + "[/CURRENT_VERSION]");
                File.WriteAllText(_cvi.FilePath, txt);
            }
        }

        private void DownloadLastestsVersionZip()
        {
            byte[] data = GetLastestVersionFiles();
            // A null result means the downloaded bytes failed the MD5 check, so no archive is
            // written and the recheck in Proceed returns false.
            if (data == null) return;
            File.WriteAllBytes(GetNameOfInstallFilesZip(), data);
        }

        private string GetNameOfInstallFilesZip()
        {
            string dir = GetLastestsVersionDirectory();
            // Creates the per-version folder as a side effect, so callers can write the archive
            // without checking first.
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            return dir + "\\Install Files.zip";
        }

        private string GetLastestsVersionDirectory()
        {
            return UpdaterFSHelper.LastestsVersionsFilesDirectory + "\\" + _cvi.VersionName;
        }

        private bool IsCheckSumsEquals()
        {
            byte[] data = File.ReadAllBytes(GetNameOfInstallFilesZip());
            string hash = HashsHelper.md5(data);
            bool Equals = hash.Equals(GetLastestVersionFilesCheckSum());
            if (!Equals)
            {
                // Deleting the mismatched archive makes the next IsLastestVersionLoaded return
                // false, so a bad copy is never unpacked or reused.
                File.Delete(GetNameOfInstallFilesZip());
                return false;
            }

            return true;
        }

        private bool IsLastestVersionLoaded()
        {
            string fullname = GetNameOfInstallFilesZip();
            if (!File.Exists(fullname)) return false;

            return IsCheckSumsEquals();
        }

        private bool IsNeedUpdate()
        {
            int lastest_version = GetLastestVersion();
            // Only a strictly higher server number counts as an update.
            return (_cvi.CurrentVersion < lastest_version);
        }

        private bool IsExistsTerminal()
        {
            return File.Exists(_cvi.MT4Path + "\\terminal.exe");
        }

        private bool IsExistsPG()
        {
            return File.Exists(_cvi.MT4DataPath + "\\MQL4\\Libraries\\PatternGraphix.exe");
        }

        private int GetLastestVersion()
        {
            long time = GetServerTime();
            // The request key depends on the server time, so it is rebuilt before each call.
            string hash = SecurityHelper.GetComapyNameHash(_cvi.VersionName, time);

            int current_version = 0; bool error;
            _pg.GetCurrentVersion(hash, out current_version, out error);

            return current_version;
        }

        private byte[] GetLastestVersionFiles()
        {
            long time = GetServerTime();
            string hash = SecurityHelper.GetComapyNameHash(_cvi.VersionName, time);

            byte[] data = _pg.GetCurrentVersionFiles(hash);
            string md5 = HashsHelper.md5(data);
            if (md5 != GetLastestVersionFilesCheckSum()) return null; // если проверка не прошла – считаем,что ничего не скачали
            
            return data;
        }

        private string GetLastestVersionFilesCheckSum()
        {
            long time = GetServerTime();
            string hash = SecurityHelper.GetComapyNameHash(_cvi.VersionName, time);

            return _pg.GetCurrentVersionFilesCheckSum(hash);
        }

        private int GetServerTime()
        {
            int time; bool error;
            _pg.GetServerTime(out time, out error);
            return time;
        }

        public void Dispose()
        {
            // Repeated calls return early, so _pg is disposed only once.
            if (_disposed) return;
            _pg.Dispose();
            _disposed = true;
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
