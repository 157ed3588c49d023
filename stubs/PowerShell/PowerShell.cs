// Stand-in for PowerShell (System.Management.Automation), which can't run under Mono: the members
// CertSelector (006) calls. It runs one command, New-SelfSignedCertificate, with the parameters
// DnsName, CertStoreLocation ("Cert:\LocalMachine\My" and the like; the current user's My store when
// left out) and NotAfter (a year from now when left out): it makes a 2048-bit RSA key and a
// self-signed SHA-256 certificate for the name, for server and client authentication, puts it in the
// store and returns it. Any other command is unknown and fails.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.X509;
using Mono.Security.X509.Extensions;
using X509Store = System.Security.Cryptography.X509Certificates.X509Store;

namespace System.Management.Automation
{
    public sealed class PowerShell : IDisposable
    {
        private string command;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public static PowerShell Create() => new PowerShell();

        public PowerShell AddCommand(string cmdlet)
        {
            command = cmdlet;
            parameters.Clear();
            return this;
        }

        public PowerShell AddParameter(string parameterName, object value)
        {
            parameters[parameterName] = value;
            return this;
        }

        public Collection<PSObject> Invoke()
        {
            if (!string.Equals(command, "New-SelfSignedCertificate", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The term '" + command + "' is not recognized as the name of a cmdlet.");
            return new Collection<PSObject> { new PSObject(NewSelfSignedCertificate()) };
        }

        public void Dispose() { }

        private X509Certificate2 NewSelfSignedCertificate()
        {
            object names;
            parameters.TryGetValue("DnsName", out names);
            string dnsName = names is string[] list ? list[0] : names as string;
            if (string.IsNullOrWhiteSpace(dnsName))
                throw new ArgumentException("New-SelfSignedCertificate: a DnsName is required.");
            object location;
            string[] storePath = (parameters.TryGetValue("CertStoreLocation", out location) ? (string)location : @"Cert:\CurrentUser\My").Split('\\');
            object notAfter;
            DateTime expiry = parameters.TryGetValue("NotAfter", out notAfter) ? (DateTime)notAfter : DateTime.Now.AddYears(1);

            using (RSA key = new RSACryptoServiceProvider(2048))
            {
                byte[] serialNumber = Guid.NewGuid().ToByteArray();
                serialNumber[0] &= 0x7f;
                X509CertificateBuilder builder = new X509CertificateBuilder(3)
                {
                    SerialNumber = serialNumber,
                    IssuerName = "CN=" + dnsName,
                    SubjectName = "CN=" + dnsName,
                    NotBefore = DateTime.UtcNow.AddMinutes(-10),
                    NotAfter = expiry.ToUniversalTime(),
                    SubjectPublicKey = key,
                    Hash = "SHA256",
                };
                ExtendedKeyUsageExtension usages = new ExtendedKeyUsageExtension();
                usages.KeyPurpose.Add("1.3.6.1.5.5.7.3.2");
                usages.KeyPurpose.Add("1.3.6.1.5.5.7.3.1");
                builder.Extensions.Add(usages);
                builder.Extensions.Add(new KeyUsageExtension { KeyUsage = KeyUsages.digitalSignature | KeyUsages.keyEncipherment });
                builder.Extensions.Add(new SubjectAltNameExtension(null, new[] { dnsName }, null, null));

                // The certificate with its key, as a PKCS#12 file, loads with the key kept.
                PKCS12 pfx = new PKCS12 { Password = "" };
                pfx.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(key)));
                pfx.AddPkcs8ShroudedKeyBag(key);
                bool machine = string.Equals(storePath[1], "LocalMachine", StringComparison.OrdinalIgnoreCase);
                X509Certificate2 certificate = new X509Certificate2(pfx.GetBytes(), "", X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable
                    | (machine ? X509KeyStorageFlags.MachineKeySet : X509KeyStorageFlags.UserKeySet));

                X509Store store = new X509Store(storePath[2], machine ? StoreLocation.LocalMachine : StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
                store.Close();
                return certificate;
            }
        }
    }

    public sealed class PSObject
    {
        public PSObject(object obj) { BaseObject = obj; }

        public object BaseObject { get; }
    }
}
