/*
 * Entry point that runs UpdaterService under the Windows service manager.
 */
using System.ServiceProcess;

namespace PGUpdaterService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new UpdaterService());
        }
    }
}
