using System;
using System.Windows.Forms;
using SoftLicensingLib;

namespace eTDSWizard1617
{
    public class frmLicense : Form
    {
        public frmLicense()
        {
            throw new NotImplementedException();
        }

        public frmLicense(string strProductKey)
        {
            throw new NotImplementedException();
        }

        public static bool IsValidKey(string strProductKey)
        {
            throw new NotImplementedException();
        }

        public bool StoreLicenseDetails(string strXMLFile, string strProductKey, LicenseNote objNote)
        {
            throw new NotImplementedException();
        }
    }
}
