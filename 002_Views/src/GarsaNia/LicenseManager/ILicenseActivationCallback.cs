namespace GarsaNia.LicenseManager
{
    /// <summary>
    /// Receives the answer of an activation started by LicenseManager.activateLicenseKey. It is
    /// called from the activation thread.
    /// </summary>
    public interface ILicenseActivationCallback
    {
        void LicenseActivated();

        void LicenseNotActivated(string message);
    }
}
