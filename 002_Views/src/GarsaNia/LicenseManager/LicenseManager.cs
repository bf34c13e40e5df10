using System;
using System.IO;
using System.Text;
using System.Threading;
using GarsaNia.InishTechServiceReference;

namespace GarsaNia.LicenseManager
{
    /// <summary>
    /// Activates the licence through the activation service and answers whether the licensed
    /// features may run. Only a licence the service activated counts; nothing else opens a feature.
    /// </summary>
    public class LicenseManager
    {
        private static LicenseManager _instance = null;

        private readonly FilesystemRegistry _registry = new FilesystemRegistry();

        private ILicenseGUI _gui;

        /// <summary>
        /// The activation service. The server can't be had, so this is its stand-in, which refuses.
        /// </summary>
        internal IActivationWS ActivationService = new ActivationServer();

        public static LicenseManager getInstance()
        {
            if (_instance == null)
                _instance = new LicenseManager();

            return _instance;
        }

        /// <summary>
        /// Sets the window shown by CheckIfHasPermission.
        /// </summary>
        public void setGUI(ILicenseGUI gui)
        {
            _gui = gui;
        }

        /// <summary>
        /// An empty key is never sent to the service.
        /// </summary>
        public bool checkActivationKey(string key)
        {
            return !String.IsNullOrWhiteSpace(key);
        }

        /// <summary>
        /// The request sent to the activation service, shown to the user for offline activation.
        /// </summary>
        public string createRegistrationRequest(string key)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(key.Trim()));
        }

        /// <summary>
        /// Sends the key to the activation service on a worker thread and reports the answer
        /// through the callback.
        /// </summary>
        public void activateLicenseKey(string key, ILicenseActivationCallback callback)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    byte[] request = Encoding.ASCII.GetBytes(createRegistrationRequest(key));
                    storeLicense(ActivationService.ActivateLicense(request, key));
                    callback.LicenseActivated();
                }
                catch (Exception ex)
                {
                    callback.LicenseNotActivated(ex.Message);
                }
            });
        }

        /// <summary>
        /// Installs a licence file (the service's answer to an offline request). The service must
        /// confirm it; a refusal is thrown to the caller.
        /// </summary>
        public void activateLicenseFile(string path)
        {
            storeLicense(ActivationService.ActivateLicense(File.ReadAllBytes(path), path));
        }

        /// <summary>
        /// Returns the activated licence, or null. With verify set the service confirms it first.
        /// </summary>
        public byte[] GetLicense(bool verify)
        {
            byte[] license = _registry.ReadBinary(gj.cig(-748028054));
            if (license == null || !verify)
                return license;

            try
            {
                return ActivationService.ActivateLicense(license, String.Empty);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// True when a licence is active. Otherwise, with showDialog set, the activation window is
        /// shown and the licence checked again once it is closed.
        /// </summary>
        public bool CheckIfHasPermission(bool showDialog, bool showDisabledFeaturesMsg)
        {
            if (GetLicense(true) != null)
                return true;

            if (showDialog && _gui != null)
            {
                _gui.ShowDisabledFeatureMessage(showDisabledFeaturesMsg);
                _gui.ShowDialog();
                _gui.Reset();
                return GetLicense(true) != null;
            }

            return false;
        }

        /// <summary>
        /// Deletes the stored licence; the caller refreshes what it shows.
        /// </summary>
        public void RemoveLicense(ILicenseActivationCallback caller)
        {
            _registry.DeleteKey(gj.cig(-748028054));
        }

        private void storeLicense(byte[] license)
        {
            _registry.Write(gj.cig(-748028054), license);
        }
    }
}
