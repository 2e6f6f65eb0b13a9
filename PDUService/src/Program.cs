/*
 * Runs the process as a Windows service by handing a single Service1 instance to ServiceBase.Run.
 */
using System.ServiceProcess;

namespace PDUService
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new Service1() });
        }
    }
}
