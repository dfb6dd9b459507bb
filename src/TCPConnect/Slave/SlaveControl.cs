using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TCPConnect.Master;
using TCPConnect.Slave;
using TCPConnect.Command;


namespace TCPConnect.Slave
{
	/// <summary>
	/// Listens on all local addresses. Each accepted connection gets its own receive thread, but
	/// clientsock keeps only the most recent one.
	/// </summary>
	public class SlaveControl
	{
		#region Private Variables

		ClientCollection clientcollection ;

		

        Thread thStartSlave;
        Thread thComunicate;
        Socket Slavesocket; // Acceps peer connection socket
        Socket clientsock; // The client that is communicating
        Socket sock;
        AutoResetEvent sockTaken = new AutoResetEvent(false); // Set once a receive thread has taken its socket
        string ipHostEntry;
        string local_shared_dir;
        string Slave;
        int port = 8090;
        int total_clients_connected;

        #endregion

        public delegate void ClientCommand(object sender, EventArgs e);
        public delegate void TCPConnected(object sender, EventArgs e);
        public delegate void TCPConnection(object sender, EventArgs e);
        public delegate void TCPDisConnected(object sender, EventArgs e);

        public event TCPConnection TCP_Connection;
        public event TCPConnected TCP_Connected;
        public event TCPDisConnected TCP_DisConnected;
        public event ClientCommand Client_Command;
		#region Constructors

		public SlaveControl()
		{
            ipHostEntry = "";
            local_shared_dir = "";
            this.Slave = "";
		}
		#endregion

		#region Properties
         // Properties for Public Variables
        public int Port
		{
			get {return port;}
			set {port = value;}
		}
        public string SlaveIP
		{
			get 
			{
				return ipHostEntry;
			}
		}
		#endregion

		#region Methods

        /// <summary>
        /// Port and all four event handlers must be set before this call. The listener binds once,
        /// and the events are raised without a null check.
        /// </summary>
        public void StartSlave()
        {
            // Get Slave Name
            this.Slave = Dns.GetHostName();
            // The listener runs on its own thread, so TCP_* and Client_Command handlers are not
            // called on the UI thread.
            thStartSlave = new Thread(new ThreadStart(this.ListenForPeers));
            thStartSlave.IsBackground = true;
            thStartSlave.Start();
        }
        /// <summary>
        /// A connected peer is told first, then the listener is closed, which ends the accept
        /// loop.
        /// </summary>
        public void DisConnect()
        {
            if (clientsock != null && clientsock.Connected == true)
            {
                SendCommand(SlaveCommand.SlaveDisconnected);
                clientsock = null;
            }
            if (Slavesocket != null)
            {
                Slavesocket.Close();
            }
        }

        private void ListenForPeers()
        {
            try
            {
                // Create socket object for listening
                Slavesocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Slavesocket.Blocking = true;

                // SlaveIP stays empty until this line runs on the listener thread. It only shows
                // this host's address; the listener takes every local address.
                IPHostEntry hostinfo = Dns.Resolve(this.Slave); // Get MAchine IP
                string[] aliases = hostinfo.Aliases;
                IPAddress[] hostadd = hostinfo.AddressList;
                this.ipHostEntry = hostadd[0].ToString();
                
                IPEndPoint slaveEndpoint = new IPEndPoint(IPAddress.Any, port);
                Slavesocket.Bind(slaveEndpoint);
                Slavesocket.Listen(-1);
                TCP_Connection(this, null);

                while (true)
                {
                    // Accept blocks. The loop ends only through an exception, for example when
                    // DisConnect closes Slavesocket.
                    clientsock = Slavesocket.Accept();
                    if (clientsock.Connected == true)
                    {
                        TCP_Connected(this, null);
                        total_clients_connected++;
                        
                        thComunicate = new Thread(new ThreadStart(this.comunicate));
                        thComunicate.IsBackground = true;
                        thComunicate.Start();
                        sockTaken.WaitOne();
                    }
                }
            }
            catch (SocketException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Có lỗi xảy ra:" + e.Message + "\r\nChương trình sẽ thoát", "XED", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.Application.Exit();
            }
        }
        // Communication process
        private void comunicate()
        {
            string data;
            Socket sock = clientsock;
            sockTaken.Set();
            try
            {
                // Send our name as communication is established
                string msgstr = this.Slave;
                // The first message to every peer is "slave=" followed by the host name in ASCII.
                Byte[] buff = System.Text.Encoding.ASCII.GetBytes("slave=" + msgstr);
                sock.Send(buff, buff.Length, 0);
                // Loop till shut down of peer
                while (sock != null)
                {
                    // Receive data from peer and event it
                    data = "";
                    Byte[] buffin = new Byte[32767];
                    // TCP keeps no message boundaries, so one Receive may hold part of a command
                    // or several of them. A return of 0 means the peer closed the connection.
                    int len = sock.Receive(buffin, buffin.Length, 0);
                    if (len == 0)
                        break;
                    string msg = System.Text.Encoding.ASCII.GetString(buffin);
                    msg = msg.Substring(0, len);
                    string recv_msg = msg;
                    
                    // The received text is passed as the sender, and EventArgs is null.
                    Client_Command(recv_msg, null);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            TCP_DisConnected(this, null);
        }
        /// <summary>
        /// Sends the enum name as ASCII to the most recently accepted client, with no terminator or
        /// length prefix.
        /// </summary>
        public void SendCommand(SlaveCommand command)
        {
            // Send some information to the client about itself
            sock = clientsock;
            string msgstr = command.ToString();
            Byte[] buff = System.Text.Encoding.ASCII.GetBytes(msgstr);
            sock.Send(buff, buff.Length, 0);
        }
        /// <summary>
        /// Sends the enum name followed by its values, e.g. ",Canon EOS 5D" (see Command).
        /// </summary>
        public void SendCommand(SlaveCommand command, string param)
        {
            sock = clientsock;
            Byte[] buff = System.Text.Encoding.ASCII.GetBytes(command.ToString() + param);
            sock.Send(buff, buff.Length, 0);
        }
        /// <summary>
        /// Sends raw bytes, such as an image file, on the same socket as the commands.
        /// </summary>
        public void SendBytes(Byte[] data)
        {
            sock = clientsock;
            sock.Send(data, data.Length, 0);
        }
        // Slave Disconnect
        public void ClientDisconnect()
        {
            SendCommand(SlaveCommand.SlaveDisconnected);
            sock.Shutdown(SocketShutdown.Both);
            sock.Disconnect(true);
        }
        #endregion
    }
}
