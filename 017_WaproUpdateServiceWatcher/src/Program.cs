using System.ServiceProcess;

namespace WaproUpdateServiceWatcher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            // Only one service runs in this process, and Run blocks until the service control
            // manager stops it.
            ServicesToRun = new ServiceBase[] 
			{ 
				new WaproServiceWatcher() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
