// Stand-in for Microsoft.Web.Administration, IIS's configuration API, which can't be had here: the
// members CertSelector (006) calls. The sites and their bindings are kept in an XML file shaped like
// IIS's applicationHost.config, named by the environment variable IIS_STUB_CONFIG:
//   <configuration><system.applicationHost><sites><site name="Default Web Site"><bindings>
//     <binding protocol="http" bindingInformation="*:80:" />
//     <binding protocol="https" bindingInformation="*:443:" certificateHash="HEX" certificateStoreName="My" />
// With no such file IIS is not installed, and ServerManager throws FileNotFoundException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>The server's configuration, read when created and written by CommitChanges.</summary>
    public sealed class ServerManager
    {
        private readonly string path = Environment.GetEnvironmentVariable("IIS_STUB_CONFIG");
        private readonly XDocument document;

        public ServerManager()
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new FileNotFoundException("Cannot read the IIS configuration file (IIS_STUB_CONFIG: '" + path + "').", path);
            document = XDocument.Load(path);
            Sites = new SiteCollection(document.Descendants("site").Select(site => new Site(site)).ToList());
        }

        public SiteCollection Sites { get; }

        public void CommitChanges() => document.Save(path);
    }

    public sealed class SiteCollection : ReadOnlyCollection<Site>
    {
        internal SiteCollection(IList<Site> sites) : base(sites) { }
    }

    public sealed class Site
    {
        private readonly XElement element;

        internal Site(XElement element) { this.element = element; }

        public string Name => (string)element.Attribute("name");

        public BindingCollection Bindings
        {
            get
            {
                XElement bindings = element.Element("bindings");
                if (bindings == null) element.Add(bindings = new XElement("bindings"));
                return new BindingCollection(bindings);
            }
        }
    }

    public sealed class BindingCollection : IEnumerable<Binding>
    {
        private readonly XElement element;

        internal BindingCollection(XElement element) { this.element = element; }

        public int Count => element.Elements("binding").Count();

        public Binding this[int index] => new Binding(element.Elements("binding").ElementAt(index));

        /// <summary>Adds an HTTPS binding that uses the certificate with this hash in this store.</summary>
        public Binding Add(string bindingInformation, byte[] certificateHash, string certificateStoreName)
        {
            XElement binding = new XElement("binding", new XAttribute("protocol", "https"), new XAttribute("bindingInformation", bindingInformation));
            element.Add(binding);
            return new Binding(binding) { CertificateHash = certificateHash, CertificateStoreName = certificateStoreName };
        }

        public IEnumerator<Binding> GetEnumerator() => element.Elements("binding").Select(binding => new Binding(binding)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class Binding
    {
        private readonly XElement element;

        internal Binding(XElement element) { this.element = element; }

        public string Protocol => (string)element.Attribute("protocol");

        /// <summary>The hash (thumbprint bytes) of the binding's certificate; null when it has none.</summary>
        public byte[] CertificateHash
        {
            get
            {
                string hex = (string)element.Attribute("certificateHash");
                return string.IsNullOrEmpty(hex) ? null : SoapHexBinary.Parse(hex).Value;
            }
            set { element.SetAttributeValue("certificateHash", value == null ? null : new SoapHexBinary(value).ToString()); }
        }

        public string CertificateStoreName
        {
            get { return (string)element.Attribute("certificateStoreName"); }
            set { element.SetAttributeValue("certificateStoreName", value); }
        }
    }
}
