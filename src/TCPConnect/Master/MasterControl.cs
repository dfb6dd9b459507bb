/*
 * Drives a remote camera over one TCP link. Connect opens a socket to the slave and starts a
 * background thread in Communicate that reads text replies, splits them into Slave-prefixed
 * commands, and answers each one by raising an event and often sending the next Master command.
 * Outgoing commands go through SendCommand, which queues them in commandQuery while another send
 * is under way, or while an Evf exchange (process) limits what may go out. After a capture the
 * chain runs: result, file properties, image request, then FileDownload reads the raw image bytes
 * from the same socket. Live-view frames follow a similar chain through EvfDownload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using CanonSDK;
using TCPConnect.Command;
namespace TCPConnect.Master
{
    /// <summary>
    /// A Control with no drawing of its own. It holds the connection state and raises events that a
    /// form subscribes to, and every event it raises is invoked without a null check.
    /// </summary>
    public class MasterControl : Control
    {
        #region init
        /// <summary>
        /// Slavesocket is the socket Connect creates. MasterSock keeps it while the link is live
        /// and is cleared when the slave reports a disconnect. sock is the socket the current read
        /// or write uses, and Communicate's loop ends once it is null.
        /// </summary>
        private System.Net.Sockets.Socket Slavesocket;
        private System.Net.Sockets.Socket MasterSock;
        private System.Net.Sockets.Socket sock;
        private string ipAddress;
        private string local_dir;
        private string Slave;
        /// <summary>
        /// Paired with the first address that Dns.Resolve returns in Connect.
        /// </summary>
        private Int32 port;

        /// <summary>
        /// Runs Communicate as a background thread, so it does not keep the process alive on exit.
        /// </summary>
        private Thread thStartComunicate;
        /// <summary>
        /// Name and size of the captured image, filled by SlaveFilePropReturn before the image is
        /// requested, because FileDownload reads exactly Size bytes.
        /// </summary>
        private FileProp file_prop;
        /// <summary>
        /// Directory, name and size of the current live-view frame, filled by SlaveEvfReturn and
        /// read by EvfDownload.
        /// </summary>
        private FileProp evf_prop;
        private System.Windows.Forms.Timer tmReComand;
        private System.ComponentModel.IContainer components;
        private CamInfo cam_info;
        private bool evfCompatible;
        private bool connected;
        /// <summary>
        /// Set to false once the image is requested and to true when the slave announces that it is
        /// sending the image.
        /// </summary>
        private bool ImageGetted;
        private bool ImageDowloaded;
        /// <summary>
        /// True from a SlaveEvfReturn until EvfDownload finishes. While it is set, SendCommand
        /// queues any command that is not in AllowedCmd.
        /// </summary>
        private bool process;
        private bool EvfGetted;
        private bool EvfDowloaded;
        private Command.Command cmm;
        /// <summary>
        /// True only during a socket write. A send that starts meanwhile is queued instead of
        /// interleaving its bytes.
        /// </summary>
        private bool sending;
        /// <summary>
        /// Commands that may still go out while process is set. It is filled on SlaveEvfReturn and
        /// cleared when the frame is done or the slave disconnects.
        /// </summary>
        private List<MasterCommand> AllowedCmd;
        /// <summary>
        /// Full message strings waiting to be sent, oldest first. CommandQuery always sends the
        /// entry at index 0.
        /// </summary>
        private List<string> commandQuery;

        public MasterControl()
        {

            ipAddress = "";
            local_dir = "";
            Slave = "";
            port = 8090;

            cmm = new Command.Command();
            AllowedCmd = new List<MasterCommand>();
            commandQuery = new List<string>();
        }
        #endregion

        #region properties
        public string LocalFolder
        {
            // Folder for captured images. FileDownload appends a trailing backslash when it is
            // missing.
            set { local_dir = value; }
            get { return local_dir; }
        }
        public string IPAddress
        {
            // Host name or address text. Connect trims it before resolving it.
            set { ipAddress = value; }
            get { return ipAddress; }
        }
        public Int32 Port
        {
            set { port = value; }
            get { return port; }
        }
        public FileProp FileProp
        {
            set { file_prop = value; }
            get { return file_prop; }
        }
        /// <summary>
        /// Set by Connect, and set again from MasterSock when the slave reports a disconnect.
        /// </summary>
        public bool Connected
        {
            get { return connected; }
        }
        /// <summary>
        /// Holds the last SlaveEvfCompatible answer, and is false until one arrives.
        /// </summary>
        public bool EvfCompatible
        {
            get { return evfCompatible; }
        }

        #endregion
        /// <summary>
        /// The reply arrives later on the receive thread and is reported through CamEvfChanged.
        /// </summary>
        public void GetEvfCompatible()
        {
            SendCommand(MasterCommand.MasterGetEvfCompatible);
        }
        /// <summary>
        /// The slave's SlaveEvfReturn reply starts the frame-download chain in Communicate.
        /// </summary>
        public void StartEvf()
        {
            SendCommand(MasterCommand.MasterStartEvf);
        }
        /// <summary>
        /// MasterEndEvf is in AllowedCmd during an Evf exchange, so it is not held back by process.
        /// </summary>
        public void EndEvf()
        {
            SendCommand(MasterCommand.MasterEndEvf);
        }

        /// <summary>
        /// Connects synchronously on the caller's thread. On success it starts the receive thread.
        /// On failure it raises SlaveDisconnected and shows a message box, so a SlaveDisconnected
        /// handler must be attached first.
        /// </summary>
        public void Connect()
        {
            AddLog(@"正在與 Server " , ipAddress + @" port : " + port.ToString());
            try
            {
                Slavesocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                Slavesocket.Blocking = true;
                // Only the first resolved address is used.
                IPHostEntry mhost = Dns.Resolve(ipAddress.Trim());
                String[] alias = mhost.Aliases;
                IPAddress[] addr = mhost.AddressList;
                IPEndPoint endpoint = new IPEndPoint(addr[0], port);
                Slavesocket.Connect(endpoint);

                if (Slavesocket.Connected)
                {
                    connected = true;
                    // SendCommand checks MasterSock, so commands can only be sent after this
                    // assignment.
                    MasterSock = Slavesocket;
                    thStartComunicate = new Thread(new ThreadStart(Communicate));
                    thStartComunicate.IsBackground = true;
                    thStartComunicate.Start();
                }
                else
                {
                    connected = false;
                    MessageBox.Show("Can't Connect to Slave, detect IP setting");
                    SlaveDisconnected(this, null);
                }
            }
            catch (SocketException er)
            {

                // Any socket error during resolve or connect ends here, and no receive thread is
                // started.
                AddLog(er.Message);
                SlaveDisconnected(this, null);
                MessageBox.Show(er.Message, "Error Code = " + er.NativeErrorCode.ToString());
                return;
            }
        }

        /// <summary>
        /// Loops on the background thread until a SlaveDisconnected reply sets sock to null.
        /// newconnect tracks the first-connect chain: CameraInfoReturn sets it, and the next
        /// CameraSetReturn then requests the property descriptions once and clears it.
        /// </summary>
        private void Communicate()
        {
            sock = MasterSock;
            bool newconnect = false;
            //申請緩衝區
            Byte[] receive = new Byte[32767];
            while (sock != null)
            {
                // Blocks until data arrives. len is the number of bytes actually read, and only
                // that prefix of the reused buffer is decoded below.
                int len = sock.Receive(receive, receive.Length, SocketFlags.None);
                string receiveString = System.Text.Encoding.ASCII.GetString(receive);
                receiveString = receiveString.Substring(0, len);
                // One read can carry several commands, so each piece is handled in turn.
                string[] strlist = SplitCommand(receiveString);
                for (int li = 0; li < strlist.Length; li++)
                {
                    string receiveStr = strlist[li];

                    // Fields are comma-separated, with the command name first. For example,
                    // "SlaveCapture,0" gives cmd = ["SlaveCapture", "0"].
                    string[] cmd = receiveStr.Split(',');
                    string command = cmd[0];
                    // Only names from 2 to 149 characters are logged. The log shows the name
                    // without "Slave", and when parameters exist it shows the text after the first
                    // comma as the value.
                    if (command.Length < 150 && command.Length > 1)
                    {
                        if (cmd.Length < 2)
                        {
                            AddLog(command.Replace("Slave", ""));
                        }
                        else
                        {
                            // For example, "SlaveFilePropReturn,a.jpg,2048" logs "FilePropReturn"
                            // with the value "a.jpg,2048".
                            AddLog(command.Replace("Slave", ""), strlist[li].Substring(command.Length + 1));
                        }

                    }

                    // A new connection starts the chain: camera info, then camera settings, then
                    // descriptions.
                    if (command == SlaveCommand.SlaveConnected.ToString())
                    {
                        SlaveConnected(this, null);
                        SendCommand(MasterCommand.MasterGetCameraInfo);
                    }
                    else
                    {
                        if (command == SlaveCommand.SlaveDisconnected.ToString())
                        {
                            // Drops the link and resets the send gates and the allowed list, so a
                            // later Connect starts without a held Evf state.
                            if (MasterSock != null && MasterSock.Connected == true)
                            {
                                MasterSock.Disconnect(true);
                                connected = MasterSock.Connected;
                                MasterSock = null;
                            }
                            process = false;
                            sending = false;
                            AllowedCmd.Clear();
                            sock = null;
                            SlaveDisconnected(this, null);
                            // Leaves the for loop. Because sock is now null, the while loop ends
                            // as well.
                            break;
                        }
                        else
                        {
                            if (command == SlaveCommand.SlaveCameraInfoReturn.ToString())
                            {
                                // The name "No Camera Device" stops the chain here, so no settings
                                // are requested.
                                cam_info.Name = cmd[1];
                                CamInfoChanged(cam_info.Name, null);
                                if (cam_info.Name != "No Camera Device")
                                {
                                    SendCommand(MasterCommand.MasterGetCameraSet);
                                    newconnect = true;
                                }
                                else
                                {
                                    newconnect = false;
                                }
                            }
                            else
                            {


                                if (command == SlaveCommand.SlaveCameraStatusReturn.ToString())
                                {
                                    CamStatusChanged(cmd[1], null);

                                }
                                else
                                {
                                    if (command == SlaveCommand.SlaveCameraSetReturn.ToString())
                                    {
                                        // Fields 1 to 9 are, in order, AE mode, ISO, metering, Av,
                                        // Tv, exposure compensation, image quality, battery level
                                        // and white balance. Replies with 11 or more fields are
                                        // ignored.
                                        if (cmd.Length < 11)
                                        {
                                            CanonSDK.CameraProperties.CameraSettingProperties cameraProp = new CanonSDK.CameraProperties.CameraSettingProperties();
                                            CanonSDK.CameraProperties.CaptureProperties    captureProp = new CanonSDK.CameraProperties.CaptureProperties();
                                            captureProp.AEMode = Convert.ToUInt32(cmd[1]);
                                            captureProp.ISOSpeed = Convert.ToUInt32(cmd[2]);
                                            captureProp.MeteringMode = Convert.ToUInt32(cmd[3]);
                                            captureProp.Av = Convert.ToUInt32(cmd[4]);
                                            captureProp.Tv = Convert.ToUInt32(cmd[5]);
                                            captureProp.ExposureCompensation = Convert.ToUInt32(cmd[6]);
                                            cameraProp.ImageQuality = Convert.ToUInt32(cmd[7]);
                                            cameraProp.BatteryLevel = Convert.ToInt32(cmd[8]);
                                            cameraProp.WhiteBalance = Convert.ToInt32(cmd[9]);
                                            CamSetChanged(cameraProp, captureProp, null);
                                            // The descriptions are requested only after a new
                                            // connection, so later settings replies do not request
                                            // them again.
                                            if (newconnect)
                                            {
                                                SendCommand(MasterCommand.MasterGetCameraDesc);
                                                newconnect = false;
                                            }
                                        }
                                    }
                                    else
                                    {


                                        if (command == SlaveCommand.SlaveCameraDescReturn.ToString())
                                        {
                                            CanonSDK.CameraProperties.PropertyDescript prop_desc = new CanonSDK.CameraProperties.PropertyDescript();
                                            // Each field is a slash-separated list of numbers. For
                                            // example, "1/2/3/" becomes [1, 2, 3], because
                                            // ConvertListInt skips the empty trailing entry.
                                            char[] tok = { '/' };
                                            try
                                            {
                                                prop_desc.AEMode = ConvertListInt(cmd[1].Split(tok));
                                                prop_desc.ISOSpeed = ConvertListInt(cmd[2].Split(tok));
                                                prop_desc.MeteringMode = ConvertListInt(cmd[3].Split(tok));
                                                prop_desc.Av = ConvertListInt(cmd[4].Split(tok));
                                                prop_desc.Tv = ConvertListInt(cmd[5].Split(tok));
                                                prop_desc.ExposureCompensation = ConvertListInt(cmd[6].Split(tok));
                                                prop_desc.ImageQuality = ConvertListInt(cmd[7].Split(tok));
                                                prop_desc.WhiteBalance = ConvertListInt(cmd[8].Split(tok));
                                                // If any field fails to parse, the empty catch skips
                                                // this event.
                                                Property_Desc_Changed(prop_desc, null);
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            // The first parameter is a result code. 0 moves on to
                                            // requesting the file properties. Any other value
                                            // raises SlaveCaptureError with the code boxed as the
                                            // sender.
                                            if (command == SlaveCommand.SlaveCapture.ToString())
                                            {

                                                try
                                                {

                                                    int c = 0;
                                                    // A reply with no code field throws at the index,
                                                    // and the empty catch below drops it.
                                                    if (cmd[1] != null)
                                                    {
                                                        c = int.Parse(cmd[1]);
                                                    }

                                                    if (c == 0)
                                                    {
                                                        SendCommand(MasterCommand.MasterGetFileProp);
                                                    }
                                                    else
                                                    {
                                                        AddLog("Slave 解析錯誤！");
                                                        SlaveCaptureError((object)c, null);
                                                    }

                                                }
                                                catch { }

                                            }
                                            else
                                            {
                                                if (command == SlaveCommand.SlaveFilePropReturn.ToString())
                                                {
                                                    try
                                                    {
                                                        // A size that does not parse as Int64 throws before
                                                        // the image request, so nothing is requested.
                                                        file_prop.Name = cmd[1];
                                                        file_prop.Size = Int64.Parse(cmd[2]);
                                                        SendCommand(MasterCommand.MasterGetImage);
                                                        ImageGetted = false;
                                                    }
                                                    catch { }

                                                }
                                                else
                                                {

                                                    // The image bytes follow on this same socket.
                                                    // Reading them here, on the receive thread, keeps
                                                    // the next Receive from taking image data as
                                                    // commands.
                                                    if (command == SlaveCommand.SlaveImageSend.ToString())
                                                    {
                                                        ImageGetted = true;
                                                        Thread.Sleep(100);

                                                        try
                                                        {
                                                            FileDownload();
                                                        }
                                                        catch { }

                                                    }
                                                    else
                                                    {



                                                        // Enters Evf mode: from here until EvfDownload
                                                        // finishes, only the three listed commands are sent
                                                        // and all others wait in commandQuery.
                                                        if (command == SlaveCommand.SlaveEvfReturn.ToString())
                                                        {
                                                            try
                                                            {
                                                                process = true;
                                                                AllowedCmd.Clear();
                                                                AllowedCmd.Add(MasterCommand.MasterGetImageEvf);
                                                                AllowedCmd.Add(MasterCommand.MasterGetEvfComplete);
                                                                AllowedCmd.Add(MasterCommand.MasterEndEvf);
                                                                string[] path = cmd[1].Split('\\');
                                                                // The local frame path copies the remote parent
                                                                // folder name and file name under the startup
                                                                // folder. For example, a remote "D:\x\evf\f.jpg"
                                                                // becomes StartupPath + "\evf\f.jpg". The path needs
                                                                // at least two segments, or the index lookup throws
                                                                // and the catch logs it.
                                                                evf_prop.Directory = Path.Combine(Application.StartupPath, path[path.Length - 2]) + Path.DirectorySeparatorChar;
                                                                evf_prop.Name = path[path.Length - 1];
                                                                // EvfDownload reads exactly this many bytes.
                                                                evf_prop.Size = Int64.Parse(cmd[2]);
                                                                EvfGetted = false;
                                                                // This command is in AllowedCmd, so it goes out even
                                                                // though process is now set.
                                                                SendCommand(MasterCommand.MasterGetImageEvf);
                                                            }
                                                            catch (Exception er) { AddLog(er.Message); }

                                                        }
                                                        else
                                                        {
                                                            // As with SlaveImageSend, the frame bytes are read
                                                            // on this thread before the next Receive.
                                                            if (command == SlaveCommand.SlaveEvfImageSend.ToString())
                                                            {
                                                                EvfGetted = true;
                                                                Thread.Sleep(100);

                                                                try
                                                                {
                                                                    EvfDownload();
                                                                }
                                                                catch { }
                                                            }
                                                            else
                                                            {
                                                                if (command == SlaveCommand.SlaveEvfCompatible.ToString())
                                                                {
                                                                    try
                                                                    {
                                                                        // Only the exact text that true.ToString() gives
                                                                        // counts as compatible. Any other value sets false.
                                                                        if (cmd[1] == true.ToString())
                                                                        {
                                                                            evfCompatible = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            evfCompatible = false;
                                                                        }
                                                                        CamEvfChanged(evfCompatible, null);
                                                                    }
                                                                    catch { }
                                                                }

                                                                else
                                                                {
                                                                    // Unrecognised commands only pause the loop for 100
                                                                    // ms.
                                                                    Thread.Sleep(100);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Cuts the text at each "Slave" and puts the prefix back on each trimmed piece. For
        /// example, "SlaveConnected SlaveCapture,0" gives ["SlaveConnected", "SlaveCapture,0"].
        /// </summary>
        private string[] SplitCommand(string command)
        {
            string[] strlist = command.Split(new[] { "Slave" }, StringSplitOptions.RemoveEmptyEntries);
            for (int li = 0; li < strlist.Length; li++)
            {
                strlist[li] = "Slave" + strlist[li].Trim();
            }
            return strlist;
        }
        /// <summary>
        /// Empty entries are skipped. A non-numeric entry throws FormatException, which the
        /// SlaveCameraDescReturn branch catches.
        /// </summary>
        private List<Int32> ConvertListInt(string[] strarr)
        {
            List<Int32> value_desc = new List<Int32>();
            for (int i = 0; i < strarr.Length; i++)
            {
                if (strarr[i] != "")
                {
                    value_desc.Add(Int32.Parse(strarr[i]));
                }
            }
            return value_desc;
        }

        private void tmReComand_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Pending queued commands are dropped first, so MasterDisconnect is the next thing sent.
        /// Local state is reset only when the slave answers with SlaveDisconnected. When there is
        /// no live link, the call does nothing.
        /// </summary>
        public void Disconnect()
        {
            if (MasterSock != null && MasterSock.Connected == true)
            {
                commandQuery.Clear();
                SendCommand(MasterCommand.MasterDisconnect);
            }
        }
        private bool CheckAllowCommand(MasterCommand command)
        {
            for (int s=0;s< AllowedCmd.Count;s++)
            {
                if (command == AllowedCmd[s]) return true;
            }
            return false;
        }
        /// <summary>
        /// The message text is "Master" followed by the enum name. MasterSock must already be set
        /// by a successful Connect. After a send it waits 200 ms and drains the queue. It is called
        /// both from the caller's thread and from the receive thread.
        /// </summary>
        public void SendCommand(MasterCommand command)
        {
            if (MasterSock.Connected == true)
            {
                bool allow = CheckAllowCommand(command);

                string msg = @"Master" + command.ToString();

                // A command is held when another write is running, or when an Evf exchange is
                // active and the command is not allowed. For example, MasterGetCameraSet during an
                // Evf exchange is queued, while MasterEndEvf is sent.
                if (sending || (process && !allow))
                {
                    AddLog("Commad被保留 !!!!!", msg.Replace("Master","Master（被保留）"));
                    commandQuery.Add(msg);
                    return;

                }
                sending = true;
                sock = MasterSock;
                AddLog(msg.Replace("Master", "Master送出"));
                Byte[] SendBuff = System.Text.Encoding.ASCII.GetBytes(msg);
                sock.Send(SendBuff, SendBuff.Length, SocketFlags.None);
                sending = false;
                Thread.Sleep(200);
                CommandQuery();
            }
            else
            {
                AddLog(@"尚未與 Slave 連結 ！");
                return;
            }
        }
        /// <summary>
        /// Param is appended directly with no separator, so the caller supplies any comma the slave
        /// expects.
        /// </summary>
        public void SendCommand(MasterCommand command, string Param)
        {
            if (MasterSock.Connected == true)
            {
                bool allow = CheckAllowCommand(command);
                string msg = @"Master" + command.ToString() + Param;

                if (sending||(process && !allow))
                {
                    AddLog("Commad被保留 !!!!!", msg.Replace("Master", "Master（被保留）"));
                    commandQuery.Add(msg);
                    return;

                }
                sending = true;
                sock = MasterSock;
                AddLog(msg.Replace("Master", "Master送出"));
                Byte[] SendBuff = System.Text.Encoding.ASCII.GetBytes(msg);
                sock.Send(SendBuff, SendBuff.Length, SocketFlags.None);
                sending = false;
                Thread.Sleep(200);
                CommandQuery();
            }
            else
            {
                AddLog(@"尚未與 Slave 連結 ！");
                return;
            }
        }
        /// <summary>
        /// Sends a queued message as it is and removes the head of commandQuery, so param is
        /// expected to be commandQuery[0] and the queue must not be empty. While process is set
        /// nothing goes out here, and queued commands wait until EvfDownload clears it.
        /// </summary>
        public void SendCommand(string param)
        {
            if (MasterSock.Connected == true)
            {



                if (!sending && !process)
                {
                    sending = true;
                    AddLog("Commad被執行 !!!!!" + param.Replace("Master", "Master（被執行）"));
                    commandQuery.RemoveAt(0);
                    sock = MasterSock;
                    Byte[] SendBuff = System.Text.Encoding.ASCII.GetBytes(param);
                    sock.Send(SendBuff, SendBuff.Length, SocketFlags.None);
                    sending = false;
                    Thread.Sleep(200);
                    CommandQuery();
                }
            }
            else
            {
                AddLog(@"尚未與 Slave 連結 ！");
            }
        }
        /// <summary>
        /// Drains the queue one entry per call. Each send calls back here after its 200 ms pause,
        /// until the queue is empty or a gate holds the head.
        /// </summary>
        private void CommandQuery()
        {
            if (commandQuery.Count > 0)
            {
                SendCommand(commandQuery[0]);
            }
        }


        /// <summary>
        /// Writes exactly file_prop.Size bytes from the socket into LocalFolder under the reported
        /// name. It reports progress whenever the whole-number percentage changes, then raises
        /// Load_Completed with the file name as the sender. Any failure is only logged.
        /// </summary>
        private void FileDownload()
        {
            try
            {

                // An empty LocalFolder makes this Substring throw, and the catch below logs the
                // message without saving anything.
                if (local_dir.Substring(local_dir.Length - 1, 1) != @"\")
                {
                    local_dir = local_dir + "\\";
                }

                // The reported name must stay inside LocalFolder, otherwise the IOException is
                // logged and nothing is read.
                string targetPath = ResolveInsideFolder(local_dir, file_prop.Name);
                FileStream fileReceive = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
                // This constructor does not take ownership of the socket, so closing the stream
                // below leaves sock open for Communicate.
                NetworkStream network = new NetworkStream(sock);

                Int64 Filesize = file_prop.Size;
                Int64 readSize = 0;
                ProgressChangedEventArgs e = new ProgressChangedEventArgs(0, this);

                // The image bytes are read straight from the command socket, so no more than the
                // Size bytes left are read: a reply that follows them stays for Communicate.
                while (readSize < Filesize)
                {
                    // For example, with Size 2500, the reads request at most 1024, 1024 and then
                    // 452 bytes.
                    Byte[] receiveBuff = new Byte[Math.Min(1024, Filesize - readSize)];
                    int receiveLen = network.Read(receiveBuff, 0, receiveBuff.Length);
                    fileReceive.Write(receiveBuff, 0, receiveLen);
                    readSize += receiveLen;
                    // For example, after 1024 of 2500 bytes, 1024 / 2500 * 100 = 40.96, which
                    // truncates to 40.
                    int percentComplete = (int)((double)readSize / (double)Filesize * 100);
                    if (percentComplete != e.ProgressPercentage)
                    {
                        e = new ProgressChangedEventArgs(percentComplete, this);
                        Load_ProgressChanged(this, e);
                    }
                }//檔案接收

                network.Close();
                network.Dispose();
                fileReceive.Close();
                fileReceive.Dispose();
                Thread.Sleep(100);
                // The sender is the file name, not this control.
                Load_Completed(file_prop.Name, null);
                AddLog("**Image Downloaded**\n");
                AddLog("**Cycle End**\n\n");
            }
            catch (Exception er)
            {
                AddLog(er.Message);
            }
        }
        /// <summary>
        /// Reads one frame like FileDownload but without progress events. Whether the read succeeds
        /// or fails, it then confirms the frame, leaves Evf mode and drains the queued commands.
        /// </summary>
        private void EvfDownload()
        {
            try
            {
                // Frames go beside the program, so an empty LocalFolder is left as it is.
                if (local_dir != "" && local_dir.Substring(local_dir.Length - 1, 1) != @"\")
                {
                    local_dir = local_dir + "\\";
                }
                // evf_prop.Directory is already an absolute path under the startup folder, and the
                // check rejects a combined name that resolves outside it.
                string evfPath = ResolveInsideFolder(Application.StartupPath, evf_prop.Directory + evf_prop.Name);
                // Creates the frame folder when it is missing. It does nothing when the folder
                // already exists.
                Directory.CreateDirectory(evf_prop.Directory);
                FileStream fileReceive = new FileStream(evfPath, FileMode.Create, FileAccess.ReadWrite);
                NetworkStream network = new NetworkStream(sock);

                Int64 Filesize = evf_prop.Size;
                Int64 readSize = 0;
                while (readSize < Filesize)
                {
                    Byte[] receiveBuff = new Byte[Math.Min(1024, Filesize - readSize)];
                    int receiveLen = network.Read(receiveBuff, 0, receiveBuff.Length);
                    fileReceive.Write(receiveBuff, 0, receiveLen);
                    readSize += receiveLen;
                }//檔案接收

                network.Close();
                network.Dispose();
                fileReceive.Close();
                fileReceive.Dispose();
                // The sender is the full local path of the frame.
                EvfLoad_Completed(evf_prop.Directory + evf_prop.Name, null);
                
            }
            catch(Exception er)
            {
                AddLog("Evf Error : "+er.Message);
            }

            Thread.Sleep(200);
            // This is sent while process is still set. It gets through because it is still in
            // AllowedCmd, which is cleared only on the next line.
            SendCommand(MasterCommand.MasterGetEvfComplete);
            AllowedCmd.Clear();
            process = false;
            // Commands held during the exchange go out now, oldest first.
            CommandQuery();
        }
        /// <summary>
        /// Normalises both paths and requires the result to start with the base folder plus a
        /// separator, so "C:\img" does not accept "C:\img2\x". For example, base "C:\img" with name
        /// "..\a.jpg" gives "C:\a.jpg", which throws. An absolute name replaces the base in
        /// Path.Combine and is checked the same way. The comparison ignores case.
        /// </summary>
        private static string ResolveInsideFolder(string baseDir, string name)
        {
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(Path.Combine(root, name));
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("File path is outside the target folder: " + name);
            }
            return full;
        }
        /// <summary>
        /// Forwards to Logger with an empty value, so Logger needs a subscriber before any log is
        /// written.
        /// </summary>
        private void AddLog(string message)
        {
            Logger(message, "");
        }
        private void AddLog(string message, string value)
        {
            Logger(message, value);
        }
        /// <summary>
        /// Most of these events are raised on the receive thread, so handlers that touch form
        /// controls must marshal to the UI thread.
        /// </summary>
        public delegate void LogChange(string message, string value);
        public event LogChange Logger;
        public delegate void Slave_Connected(object sender, EventArgs e);
        public event Slave_Connected SlaveConnected;
        public delegate void Slave_Disconnected(object sender, EventArgs e);
        public event Slave_Disconnected SlaveDisconnected;
        /// <summary>
        /// The camera name is passed as the sender.
        /// </summary>
        public delegate void CamInfo_Changed(object sender, EventArgs e);
        public event CamInfo_Changed CamInfoChanged;
        public delegate void CamStatus_Changed(object sender, EventArgs e);
        public event CamStatus_Changed CamStatusChanged;
        public delegate void CamSet_Changed(CanonSDK.CameraProperties.CameraSettingProperties CamSetProp, CanonSDK.CameraProperties.CaptureProperties CapProp, EventArgs e);
        public event CamSet_Changed CamSetChanged;
        public delegate void Slave_CaptureError(object sender, EventArgs e);
        public event Slave_CaptureError SlaveCaptureError;
        /// <summary>
        /// ProgressPercentage runs from 0 to 100 for the current image.
        /// </summary>
        public delegate void LoadProgressChanged(object sender, ProgressChangedEventArgs e);
        public event LoadProgressChanged Load_ProgressChanged;
        public delegate void LoadCompleted(object sender, EventArgs e);
        public event LoadCompleted Load_Completed;
        public delegate void EvfLoadCompleted(object sender, EventArgs e);
        public event EvfLoadCompleted EvfLoad_Completed;
        public delegate void PropertyDescChanged(CanonSDK.CameraProperties.PropertyDescript propertyDesc, EventArgs e);
        public event PropertyDescChanged Property_Desc_Changed;
        /// <summary>
        /// The sender is the boxed evfCompatible value.
        /// </summary>
        public delegate void CamEvf_Changed(object sender, EventArgs e);
        public event CamEvf_Changed CamEvfChanged;

        void evfChange(object sender, EventArgs e)
        {
            CamEvfChanged(sender, null);
        }
    }
}
