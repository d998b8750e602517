// Stand-in for the vendor's licensing library (SoftLicensingLib) and its licence server, which can't be had:
// it reads and makes no key and refuses every request, so the program runs unlicensed (demo mode).
namespace SoftLicensingLib
{
    /// <summary>
    /// Asks the licence server about this installation or a product key.
    /// </summary>
    public static class LicenseClient
    {
        public const string strRefusal = "Licence refused: the licence server can't be reached. eTdsWizard runs in demo mode.";

        /// <summary>Whether this installation (its activation and licence-detail files) is licensed.</summary>
        public static LicenseNote CheckLicense(string strActivationFile, string strLicenseDetailFile)
        {
            return Refuse();
        }

        /// <summary>Activates the product key on this machine, writing its activation file.</summary>
        public static LicenseNote Activate(string strProductKey, string strActivationFile)
        {
            return Refuse();
        }

        /// <summary>The registration details of an activated product key.</summary>
        public static LicenseNote GetLicenseDetails(string strProductKey)
        {
            return Refuse();
        }

        private static LicenseNote Refuse()
        {
            return new LicenseNote { Message = strRefusal };
        }
    }
}
