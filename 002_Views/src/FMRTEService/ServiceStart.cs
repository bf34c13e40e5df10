using System;
using System.Configuration;
using System.ServiceModel.Web;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.Settings;
using GarsaNia.Managers;

namespace FMRTEService
{
    /// <summary>
    /// The service's start: reads the settings, the presets and the favourites as the editor does,
    /// attaches to the running game and reads its data, then serves the REST service on the address
    /// the ServiceAddress setting of FMRTEService.exe.config gives (this machine by default) until
    /// Enter is pressed.
    /// </summary>
    public static class ServiceStart
    {
        public const string DefaultAddress = "http://localhost:8080/";

        /// <summary>
        /// Opens the service at the address; the operations are reached at the address followed by
        /// their names.
        /// </summary>
        public static WebServiceHost Open(string address)
        {
            WebServiceHost host = new WebServiceHost(typeof(FMRTEService), new Uri(address));
            host.Open();
            return host;
        }

        public static void Main()
        {
            string address = ConfigurationManager.AppSettings["ServiceAddress"] ?? DefaultAddress;
            FMRTESettings.Config.Load();
            ActionManager.loadAllPresets(AppDomain.CurrentDomain.BaseDirectory + "ActionsCenter");
            FavoritesManager.Load();
            if (ProcessManager.gameDetected)
            {
                ProcessManager.FMProcess = ProcessManager.LoadProcess(FMRTESettings.Config.FMVersion);
                new FMGameData();
                Freezer.GetInstance().loadData();
            }

            WebServiceHost host = Open(address);
            Console.WriteLine(address);
            Console.ReadLine();
            host.Close();
        }
    }
}
