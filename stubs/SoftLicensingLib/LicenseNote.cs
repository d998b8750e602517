// Stand-in for the vendor's licensing library (SoftLicensingLib) and its licence server, which can't be had.
namespace SoftLicensingLib
{
    /// <summary>
    /// The licensing library's answer about this installation.
    /// </summary>
    public class LicenseNote
    {
        public string Binding { get; set; } = "";
    }
}
