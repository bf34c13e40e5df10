// Stand-in for the newer editor's licensing runtime (the licence server and its client library are not
// to be had). It always refuses: the status is never Valid, no feature is ever granted, and nothing here
// can change that. The editor's own checks stay in force.
using System;
using Fmrte.Licensing.Models;

namespace Fmrte.Licensing
{
    public enum LicenseFeature
    {
        Full,
        Premium,
        AdvancedTabs,
        AttributeEditing,
        Ai
    }

    public sealed class LicenseManager
    {
        public static LicenseManager Current { get; } = new LicenseManager();

        public LicenseStatusEnum Status => LicenseStatusEnum.Invalid;

        /// <summary>
        /// Raised when the status changes; the refusing stand-in never changes it.
        /// </summary>
        public event EventHandler<LicenseStatusEnum> StatusChanged;

        /// <summary>
        /// Raised when a licence is activated or removed; the refusing stand-in activates none.
        /// </summary>
        public event EventHandler<LicenseStatusEnum> LicenseChanged;

        public bool IsLicensed(LicenseFeature feature) => false;
    }
}

namespace Fmrte.Licensing.Models
{
    public enum LicenseStatusEnum
    {
        Invalid,
        Valid
    }
}
