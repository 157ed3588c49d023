namespace CYTERIAWeb.RESTGateway
{
    using System.Threading;

    /// <summary>
    /// This class creates an instance of the CYTERIAWebClientRESTInterface based on the given address.
    /// </summary>
    public class CYTERIAWebClientRESTFactory
    {
        /// <summary>
        /// The mutex is never acquired in this class, so calls to GetInstance are not serialized
        /// and concurrent callers may overwrite the stored instance.
        /// </summary>
        private static Mutex Mutex = new Mutex();
        private static CYTERIAWebClientRESTInterface CYTERIARest;

        /// <summary>
        /// This method returns an instance of the CYTERIAWebClientRESTInterface based on the protocol.
        /// </summary>
        /// <param name="address">IP address / protocol + ip address of the host</param>
        /// <returns>An instance of CYTERIAWebClientRESTInterface</returns>
        public static CYTERIAWebClientRESTInterface GetInstance(string address)
        {
            // Each call builds a new consumer for the given address and replaces the stored one,
            // so callers never share an instance across calls.
            CYTERIARest = new CYTERIAWebClientRESTConsumer(address);
            return CYTERIARest;
        }

        private CYTERIAWebClientRESTFactory()
        {
        }
    }
}
