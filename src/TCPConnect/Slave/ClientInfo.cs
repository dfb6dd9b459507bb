/*
 * Plain holder of public string fields for a client's user name, password, IP address and shared
 * file name, size and path.
 */
using TCPConnect.Command;


namespace TCPConnect.Slave
{
    public class ClientInfo
    {
        public string username;
        public string password;
        public string ipaddress;
        public string sharedfileName;
        public string sharedfilesSize;
        public string sharedfilesPath;    
    }
}
