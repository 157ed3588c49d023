using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Web.Administration;

namespace CertSelector
{
    /// <summary>
    /// The web server's certificate configuration: IIS's sites and bindings (through its
    /// configuration API), new self-signed certificates (through PowerShell) and the certificate
    /// view (cryptui).
    /// </summary>
    public class CertConfiguration
    {
        public enum BindingStatus
        {
            NotSupported,
            Supported,
            IsRequired,
        }

        private const int X509_ASN_ENCODING = 0x1;
        private const int PKCS_7_ASN_ENCODING = 0x10000;

        [DllImport("crypt32.dll", SetLastError = true)]
        private static extern IntPtr CertCreateCertificateContext(int dwCertEncodingType, byte[] pbCertEncoded, int cbCertEncoded);

        [DllImport("crypt32.dll")]
        private static extern bool CertFreeCertificateContext(IntPtr pCertContext);

        [DllImport("cryptui.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CryptUIDlgViewCertificateW")]
        private static extern bool CryptUIDlgViewCertificate(ref CRYPTUI_VIEWCERTIFICATE_STRUCT pCertViewInfo, ref bool pfPropertiesChanged);

        public string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// The common name (CN) of a distinguished name such as "CN=host, O=Org"; a name without
        /// one is returned whole.
        /// </summary>
        public string GenerateStringFromCommonName(string distinguishedName)
        {
            string commonName = distinguishedName.Split(',').Select(part => part.Trim())
                .FirstOrDefault(part => part.StartsWith("CN=", StringComparison.OrdinalIgnoreCase));
            return commonName == null ? distinguishedName : commonName.Substring(3);
        }

        /// <summary>
        /// Binding is supported on a server with one site, the one the dialog binds. Asked for the
        /// installation, a binding is required on the first installation (Program.bIsQuickInstallAllow).
        /// </summary>
        public BindingStatus IsBindingSupported(bool isInstallation)
        {
            if (new ServerManager().Sites.Count != 1)
            {
                return BindingStatus.NotSupported;
            }
            if (isInstallation && Program.bIsQuickInstallAllow())
            {
                return BindingStatus.IsRequired;
            }
            return BindingStatus.Supported;
        }

        /// <summary>
        /// Makes the certificate of this store the one of the site's HTTPS binding, adding the
        /// binding (all addresses, port 443) when the site has none.
        /// </summary>
        public void BindGeneratedCertificate(X509Certificate2 certificate, X509Store store)
        {
            ServerManager serverManager = new ServerManager();
            Site site = serverManager.Sites[0];
            Microsoft.Web.Administration.Binding httpsBinding = site.Bindings.FirstOrDefault(m => m.Protocol.ToLower() == "https");
            if (httpsBinding == null)
            {
                site.Bindings.Add("*:443:", certificate.GetCertHash(), store.Name);
            }
            else
            {
                httpsBinding.CertificateHash = certificate.GetCertHash();
                httpsBinding.CertificateStoreName = store.Name;
            }
            serverManager.CommitChanges();
        }

        /// <summary>Shows the certificate of these encoded bytes in the system's certificate view.</summary>
        public void ViewCertificate(byte[] certificateData, IntPtr parentWindow)
        {
            IntPtr certificateContext = CertCreateCertificateContext(X509_ASN_ENCODING | PKCS_7_ASN_ENCODING, certificateData, certificateData.Length);
            try
            {
                CRYPTUI_VIEWCERTIFICATE_STRUCT viewInformation = new CRYPTUI_VIEWCERTIFICATE_STRUCT();
                viewInformation.dwSize = Marshal.SizeOf(viewInformation);
                viewInformation.hwndParent = parentWindow;
                viewInformation.pCertContext = certificateContext;
                bool propertiesChanged = false;
                if (!CryptUIDlgViewCertificate(ref viewInformation, ref propertiesChanged))
                {
                    throw new Win32Exception();
                }
            }
            finally
            {
                if (certificateContext != IntPtr.Zero)
                {
                    CertFreeCertificateContext(certificateContext);
                }
            }
        }

        public bool ByteArrayCompare(byte[] first, byte[] second)
        {
            return first != null && second != null && first.SequenceEqual(second);
        }

        /// <summary>
        /// Creates a self-signed server certificate for the subject, valid for this many years, in
        /// the LocalMachine Personal store; null when it could not be created.
        /// </summary>
        public X509Certificate2 GenerateCertificateUsingPowerShell(string subjectName, int expiryDuration)
        {
            try
            {
                using (PowerShell powerShell = PowerShell.Create())
                {
                    powerShell.AddCommand("New-SelfSignedCertificate")
                        .AddParameter("DnsName", subjectName)
                        .AddParameter("CertStoreLocation", @"Cert:\LocalMachine\My")
                        .AddParameter("NotAfter", DateTime.Now.AddYears(expiryDuration));
                    return powerShell.Invoke().Select(result => result.BaseObject).OfType<X509Certificate2>().FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Removes every Click handler of the button.</summary>
        public void RemoveClickEvent(Button button)
        {
            // The key of the Click event: .NET names it EventClick, Mono ClickEvent.
            FieldInfo keyField = typeof(Control).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic)
                ?? typeof(Control).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic);
            object key = keyField.GetValue(button);
            EventHandlerList handlers = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button, null);
            handlers.RemoveHandler(key, handlers[key]);
        }

        public void ShowHelp()
        {
            Help.ShowHelp(null, Path.Combine(Application.StartupPath, "Vaultline Storage Manager.chm"));
        }
    }
}
