using System.ServiceProcess;

namespace ConnectionsInsight
{
    static class Program
    {
        /// <summary>
        /// The service control manager (or mono-service) runs the service from here.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new MainService());
        }
    }
}
