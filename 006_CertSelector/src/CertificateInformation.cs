/*
 * Plain property bag for one certificate row in the dialog's grid; it holds values and computes
 * none, so IsValid and the name fields mean whatever the code that fills them puts there.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace CertSelector
{
    /// <summary>One certificate as the dialog's grid lists it.</summary>
    public class CertificateInformation
    {
        public string IssuerName { get; set; }
        public string IssuedToName { get; set; }
        public string FriendlyName { get; set; }
        public string CertificateStore { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string SerialNumber { get; set; }
        public string Thumbprint { get; set; }
        public bool IsValid { get; set; }
        public StoreLocation StoreLocation { get; set; }
    }
}
