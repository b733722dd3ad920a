/*
 * A Windows service that checks for updates once soon after starting and then about hourly.
 * CheckForUpdates builds an Updater for each info file in the info directory, calls Proceed and
 * disposes it. It returns quietly if the directory is "" or doesn't exist.
 */
using System.IO;
using System.ServiceProcess;
using System.Timers;

namespace PGUpdaterService
{
    public class UpdaterService : ServiceBase
    {
        #region private properties

        private const double CheckInterval = 60 * 60 * 1000; //раз в час
        /// <summary>
        /// AutoReset is false, so each start fires only once, and OnTimerElapsed has to restart it.
        /// </summary>
        private Timer _timer = new Timer() { AutoReset = false };

        #endregion

        #region public methods

        public UpdaterService()
        {
            ServiceName = "PGUpdaterService";
            _timer.Elapsed += OnTimerElapsed;
        }

        public void CheckForUpdates()
        {
            string directory = UpdaterFSHelper.CurrentVersionsInfoDirectory;
            if (directory == "" || !Directory.Exists(directory)) return;

            foreach (string info in Directory.GetFiles(directory))
            {
                // An exception from one file, such as a bad CURRENT_VERSION, ends the loop, and
                // later files wait for the next check.
                using (Updater updater = new Updater(new CurrentVersionInfo(info))) updater.Proceed();
            }
        }

        #endregion

        #region protected methods

        protected override void OnStart(string[] args)
        {
            _timer.Interval = 1; //первая проверка сразу после старта
            _timer.Start();
        }

        protected override void OnStop()
        {
            _timer.Stop();
        }

        #endregion

        #region private methods

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is rearmed before the check runs, so the hour counts from the start of
            // this check.
            _timer.Interval = CheckInterval;
            _timer.Start(); //следующая проверка через CheckInterval
            CheckForUpdates();
        }

        #endregion
    }
}
