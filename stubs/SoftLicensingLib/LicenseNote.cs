// Stand-in for the vendor's licensing library (SoftLicensingLib) and its licence server, which can't be had.
namespace SoftLicensingLib
{
    /// <summary>
    /// The licensing library's answer about this installation or a product key. Only the library makes one.
    /// </summary>
    public class LicenseNote
    {
        public string Binding { get; set; } = "";
        public bool IsLicensed { get; internal set; }
        public int DaysRemaining { get; internal set; } = -1;
        public string Message { get; internal set; } = "";
        public string CustomerCode { get; internal set; } = "";
        public string DealerCode { get; internal set; } = "";
        public string EmailId { get; internal set; } = "";
        public string RegKey { get; internal set; } = "";
        public string ProductCode { get; internal set; } = "";
        public string SerialNo { get; internal set; } = "";
    }
}
