/*
 * Integration tests that run CheckForUpdates against a local SOAP server, which serves N.zip files
 * from a temp folder. Each test instance creates its own HKEY_USERS key whose Shell Folders
 * AppData value points at a fresh temp folder holding "PG Updater\Current Versions". Dispose
 * deletes both the key and the folder. A test writes an info file with Install, publishes zips
 * with Publish, runs one check, and then asserts on the info file and the installed files.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace PGUpdaterService.Tests
{
    //each test has its own HKEY_USERS key pointing AppData at its own folder; the stand-in serves them all
    public class UpdaterServiceTests : IDisposable
    {
        /// <summary>
        /// The static initializer runs once for all tests: it starts the server and returns only
        /// once its port accepts connections.
        /// </summary>
        private static readonly string Published = StartStandIn();
        /// <summary>
        /// A random SID-shaped key name keeps tests from sharing registry state.
        /// </summary>
        private readonly string _sid = "S-1-5-21-" + Guid.NewGuid().ToString("N");
        private readonly string _appData = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public UpdaterServiceTests()
        {
            Directory.CreateDirectory(Path.Combine(_appData, "PG Updater", "Current Versions"));
            Registry.Users.CreateSubKey(_sid + @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders").SetValue("AppData", _appData);
        }

        public void Dispose()
        {
            Registry.Users.DeleteSubKeyTree(_sid);
            Directory.Delete(_appData, true);
        }

        [Fact]
        public void CheckInstallsTheNewerVersionAndWritesItsNumber()
        {
            string info = Install("Update", 1, true);
            string zip = Publish("Update", 2);

            new UpdaterService().CheckForUpdates();

            Assert.Contains("[CURRENT_VERSION]2[/CURRENT_VERSION]", File.ReadAllText(info));
            // The downloaded zip is expected in the cache under "Lastests Versions\<name>\Install
            // Files.zip", byte for byte equal to the published one.
            Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(_appData, "PG Updater", "Lastests Versions", "Update", "Install Files.zip")));
            Assert.Equal("2", File.ReadAllText(Path.Combine(_appData, "Update", "MQL4", "Libraries", "PatternGraphix.exe")));
            Assert.Equal("2", File.ReadAllText(Path.Combine(_appData, "Update", "MQL4", "Experts", "Expert.ex4")));
            // The .exe is expected in Libraries and the .ex4 in Experts, while readme.txt is
            // expected not to be copied anywhere there.
            Assert.False(File.Exists(Path.Combine(_appData, "Update", "MQL4", "Libraries", "readme.txt")));
        }

        [Fact]
        public void CheckLeavesAnUpToDateCopyAlone()
        {
            string info = Install("UpToDate", 2, true);
            Publish("UpToDate", 2);

            new UpdaterService().CheckForUpdates();

            Assert.Contains("[CURRENT_VERSION]2[/CURRENT_VERSION]", File.ReadAllText(info));
            // A missing cache folder shows that nothing was downloaded when the published version
            // equals the installed one.
            Assert.False(Directory.Exists(Path.Combine(_appData, "PG Updater", "Lastests Versions", "UpToDate")));
        }

        [Fact]
        public void CheckSkipsACopyWithoutTerminal()
        {
            // Without terminal.exe in the MT4 folder, the copy is expected to be skipped, keeping
            // version 1 and its old file.
            string info = Install("NoTerminal", 1, false);
            Publish("NoTerminal", 2);

            new UpdaterService().CheckForUpdates();

            Assert.Contains("[CURRENT_VERSION]1[/CURRENT_VERSION]", File.ReadAllText(info));
            Assert.Equal("1", File.ReadAllText(Path.Combine(_appData, "NoTerminal", "MQL4", "Libraries", "PatternGraphix.exe")));
        }

        [Fact]
        public void CheckDownloadsAgainACachedZipThatDoesNotMatch()
        {
            string info = Install("Cached", 1, true);
            string zip = Publish("Cached", 2);
            string cached = Path.Combine(_appData, "PG Updater", "Lastests Versions", "Cached", "Install Files.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(cached));
            // Content that can't match the published checksum is expected to be replaced by a
            // fresh download.
            File.WriteAllText(cached, "broken");

            new UpdaterService().CheckForUpdates();

            Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(cached));
            Assert.Contains("[CURRENT_VERSION]2[/CURRENT_VERSION]", File.ReadAllText(info));
        }

        //an installed copy: its MT4 folder, that is also its data folder, and its info file
        private string Install(string version_name, int current_version, bool terminal)
        {
            string mt4 = Path.Combine(_appData, version_name);
            Directory.CreateDirectory(Path.Combine(mt4, "MQL4", "Libraries"));
            Directory.CreateDirectory(Path.Combine(mt4, "MQL4", "Experts"));
            File.WriteAllText(Path.Combine(mt4, "MQL4", "Libraries", "PatternGraphix.exe"), "1");
            if (terminal) File.WriteAllText(Path.Combine(mt4, "terminal.exe"), "");

            string info = Path.Combine(_appData, "PG Updater", "Current Versions", version_name + ".txt");
            // MT4_PATH and MT4_DATA_PATH get the same folder, and the lines are separated by \r\n.
            File.WriteAllText(info, "[VERSION_NAME]" + version_name + "[/VERSION_NAME]\r\n[MT4_PATH]" + mt4 + "[/MT4_PATH]\r\n[MT4_DATA_PATH]" + mt4 + "[/MT4_DATA_PATH]\r\n[CURRENT_VERSION]" + current_version + "[/CURRENT_VERSION]\r\n");
            return info;
        }

        //the stand-in serves N.zip from a subfolder named after the version
        private static string Publish(string version_name, int version)
        {
            string zip = Path.Combine(Published, version_name, version + ".zip");
            Directory.CreateDirectory(Path.GetDirectoryName(zip));
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string file in new[] { "PatternGraphix.exe", "Expert.ex4", "readme.txt" })
                {
                    // Each entry holds the version number as text, so reading "2" from an
                    // installed file proves that version 2 was installed.
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(file).Open())) writer.Write(version);
                }
            }
            return zip;
        }

        private static string StartStandIn()
        {
            string published = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(published);
            // IsBackground lets the test process exit even though the server loops forever.
            new Thread(() => PGWebServicesStandIn.Program.Main(new[] { published })) { IsBackground = true }.Start();
            Uri url = new Uri(ConfigurationManager.AppSettings["PGWebServicesUrl"]);
            // Retries every 100 ms: tries 0 to 99 are caught, and at tries 100 the when filter
            // lets the SocketException escape, failing the type initializer after about ten
            // seconds.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    // The connection succeeds only once the listener has bound the configured
                    // port.
                    new TcpClient(url.Host, url.Port).Close();
                    return published;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
