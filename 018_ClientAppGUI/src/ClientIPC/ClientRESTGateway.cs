namespace ClientIPC
{
    /// <summary>
    /// Creates the REST client of a server's API, given its address ("http://host:port/PSMAPI/V1").
    /// </summary>
    public class ClientRESTGateway
    {
        public static ClientRestInterface GetInstance(string address)
        {
            return new ClientRESTConsumer(address);
        }

        private ClientRESTGateway()
        {
        }
    }
}
