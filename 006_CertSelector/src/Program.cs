/*
 * Starts the certificate-binding tool. With exactly one argument containing "install", it asks
 * CertConfiguration whether a binding is required and opens DashboardDialog only in that case. Any
 * other arguments open AdvanceBindingDialog. A FileNotFoundException during startup is shown in a
 * message box. It also holds an IIS quick-install check and a struct for the native certificate
 * viewer.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Windows.Forms;
using Microsoft.Web.Administration;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;



namespace CertSelector
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                CertSelector.CertConfiguration obj = new CertSelector.CertConfiguration();

                System.AppDomain.CurrentDomain.UnhandledException += delegate (object sender, UnhandledExceptionEventArgs e)
                {
                    Object exp = e.ExceptionObject;

                };

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

               // The argument is lowercased before matching, so "/Install" qualifies, as does any
               // argument that contains the word.
               if (args.Count() == 1 && args[0].ToLower().Contains("install"))
                {
                    // In install mode no window opens unless the status is IsRequired, and Main
                    // simply returns.
                    if(obj.IsBindingSupported(true) == CertConfiguration.BindingStatus.IsRequired )
                       Application.Run(new DashboardDialog());
                }
                else
                    Application.Run(new AdvanceBindingDialog());
            }
            catch (FileNotFoundException ex)
            {
                if (MessageBox.Show("Failed to start HTTPS Configuration:\n\n" + ex.Message, "Storage Manager", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                    Application.Exit();
            }
        }

        /// <summary>
        /// Reads the IIS site list through ServerManager. It returns true only when there is one
        /// site with one binding whose protocol is not https, for example a single site with one
        /// http binding.
        /// </summary>
        internal static bool bIsQuickInstallAllow()
        {

            bool bRet = false;
            SiteCollection coll = new ServerManager().Sites;

            // check for first time installation
            if (coll.Count == 1 && coll[0].Bindings.Count == 1
                && string.Equals(coll[0].Bindings[0].Protocol.ToLower(), "https") == false)
                bRet = true;

            return bRet;

        }
    }


    /// <summary>
    /// Sequential layout keeps the declared field order for marshaling to native code, so fields
    /// must not be reordered.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPTUI_VIEWCERTIFICATE_STRUCT
    {
        public Int32 dwSize;
        public IntPtr hwndParent;
        public Int32 dwFlags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public String szTitle;
        public IntPtr pCertContext;
        public IntPtr rgszPurposes;
        public Int32 cPurposes;
        public IntPtr pCryptProviderData;
        public Boolean fpCryptProviderDataTrustedUsage;
        public Int32 idxSigner;
        public Int32 idxCert;
        public Boolean fCounterSigner;
        public Int32 idxCounterSigner;
        public Int32 cStores;
        public IntPtr rghStores;
        public Int32 cPropSheetPages;
        public IntPtr rgPropSheetPages;
        public Int32 nStartPage;
    }
}
