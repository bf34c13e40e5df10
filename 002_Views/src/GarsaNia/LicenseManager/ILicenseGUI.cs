namespace GarsaNia.LicenseManager
{
    /// <summary>
    /// The activation window LicenseManager shows when a feature needs a licence.
    /// </summary>
    public interface ILicenseGUI
    {
        void ShowDisabledFeatureMessage(bool val = true);

        bool? ShowDialog();

        /// <summary>
        /// Hands the manager a new window, as a closed window can't be shown again.
        /// </summary>
        void Reset();
    }
}
