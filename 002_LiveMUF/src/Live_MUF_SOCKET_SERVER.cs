/*
 * Runs a small line-based TCP text server. A background thread binds a listener and accepts
 * clients one at a time, and each accepted socket gets a StateObject that asynchronous receive
 * callbacks reuse to gather bytes until a line ends. Per-client state is kept as a delimited
 * string in CLIENTS, parsed into a user_structure on every complete line and written back through
 * UPDATE_CLIENT as the client moves through login, password and activation. Client input and
 * status notices go into que_server, which a second background thread drains into publish_data
 * events tagged with the server type. Outbound text goes through client_add_Data to clients whose
 * password field is set, and Stop_Connection closes every client, the listener and both threads.
 */
using Live_MUF;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static Live_MUF.Live_MUF_SOCKET_SERVER;
using Timer = System.Windows.Forms.Timer;

namespace Live_MUF
{
    // State object for reading client data asynchronously
    public class StateObject
    {
        // Client  socket.
        public Socket workSocket = null;
        // Size of receive buffer.
        public const int BufferSize = 2048;
        // Receive buffer.
        public byte[] buffer = new byte[BufferSize + 1];
        // Received data string.
        public StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Collects decoded text across receive callbacks until a line end arrives. ReadCallback
        /// clears it once a complete line is handled, or once it grows past BufferSize without one.
        /// The buffer above is one byte larger than BufferSize, but every receive asks for at most
        /// BufferSize bytes.
        /// </summary>
        public string strDatastore;
    }


    /// <summary>
    /// Each instance serves one listener with its own clients, queue and settings. Only the
    /// connection-name list, its helpers and sTss are static, and those are shared by all
    /// instances.
    /// </summary>
    public class Live_MUF_SOCKET_SERVER
    {
        // ' System classes.
        private string strServerType = "";
        /// <summary>
        /// Text waiting to be published. The listener, accept, read and remove paths enqueue under
        /// its SyncRoot, and Server_messages dequeues each item and raises it.
        /// </summary>
        private Queue que_server = new Queue();
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        /// <summary>
        /// A working copy of one client's seven fields, filled from the CLIENTS string at the start
        /// of each complete line in ReadCallback. Changes reach CLIENTS only through UPDATE_CLIENT.
        /// </summary>
        public struct user_structure
        {
            /// <summary>
            /// AuthUser becomes 1 once the callsign matches, and AuthPassword once the password
            /// matches or login is bypassed. connected becomes 1 on the line that activates the
            /// client. LoginAttempts counts failed login lines.
            /// </summary>
            public int AuthUser;
            public int AuthPassword;
            public int LoginAttempts;
            public int connected;
            public string ipad;
            public string ipport;
            public string welcome;
        }
        /// <summary>
        /// Keyed by StateObject, with the value being the SET_CLIENT string. Writes, and the lookups
        /// and broadcast in the callbacks, are serialised on its SyncRoot.
        /// </summary>
        private Hashtable CLIENTS = new Hashtable();
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private ERROR_THINGS clsERR = new ERROR_THINGS();
        
        /// <summary>
        /// Pairs a connection name with its settings record. myTEL is replaced in place through the
        /// set path of GetName.
        /// </summary>
        private class servestuff
        {
            internal Telnet_Server_Settings myTEL;
            internal string TelName;
            // instance constructor
            public servestuff(Telnet_Server_Settings myTEL, string TelName)
            {
                this.myTEL = myTEL;
                this.TelName = TelName;
            }
        }
        /// <summary>
        /// Builds the static list of named connections by splitting strConnList on '^' and creating
        /// one servestuff for each non-empty name.
        /// </summary>
        private static ArrayList SetNames()
        {
            try
            {
                ArrayList lsTELNET = new ArrayList();
                NUMBER_THINGS clsN = new NUMBER_THINGS();
                string[] cnames = strConnList.Split(Convert.ToChar("^"));
                for (int idx = 0; idx <= cnames.GetUpperBound(0); idx++)
                {
                    // The list ends with '^', so the split yields a trailing empty string, which
                    // this check skips. The thirteen names give thirteen entries.
                    if (cnames[idx].Length > 0)
                    {
                        // Each entry is read-only, with echo back and server echo on and login
                        // off. Its servetype is set to the name, and its port comes from
                        // clsN.GetRandomNumber(1000, 60000).
                        lsTELNET.Add(new servestuff(new Telnet_Server_Settings(false, false, true, true, false, "MyCallsign", "MyPassord", true, clsN.GetRandomNumber(1000, 60000), cnames[idx], false, false, false, false, false, false, false, false), cnames[idx]));
                    }
                }
                return lsTELNET;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and an empty list is returned, so GetName
                // then finds no name and hands back the value it was given.
                ERROR_THINGS clsERR1 = new ERROR_THINGS();
                clsERR1.ERR_HND("sckS.SetNames(cn=" + ex.ToString() + ")");
                ArrayList l = new ArrayList();
                return l;
            }
        }
        /// <summary>
        /// Because this is a const, its value is available while the static field below is
        /// initialised, whatever the declaration order.
        /// </summary>
        public const string strConnList = "DXC^DX2^DX3^DX4^DX5^KST^KS2^KS3^KS4^KS5^KS6^WWC^BBS^";
        /// <summary>
        /// Filled once when the type is first initialised. GetName only replaces the myTEL of
        /// existing entries and never adds or removes any.
        /// </summary>
        private static ArrayList arrConnList = SetNames();
        
        /// <summary>
        /// Looks up or replaces the settings for the connection named ss_nm. With bGet true it
        /// returns the stored record, or myval1 unchanged when no name matches. With bGet false it
        /// stores myval1 on the first matching entry and returns myval1. Telnet_Server_Settings is
        /// a struct, so the caller receives a copy, and edits to it take effect only after a call
        /// with bGet false. Names compare exactly, so "dxc" does not match "DXC".
        /// </summary>
        public static Telnet_Server_Settings GetName(string ss_nm, Telnet_Server_Settings myval1, bool bGet)
        {
            if (bGet) // get value in otherwise set value
            {
                try
                {
                    // Both paths lock the SyncRoot of the list, so GetName callers never
                    // interleave a lookup with a replacement.
                    lock (arrConnList.SyncRoot)
                    {
                        foreach (servestuff stuff in arrConnList)
                        {
                            if (stuff.TelName == ss_nm)
                            {
                                myval1 = stuff.myTEL;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsERR = new ERROR_THINGS();
                    clsERR.ERR_HND("sckS.GetName.GET(cn=" + ss_nm + ", " + ex.ToString() + ")");
                }
            }
            else
            {
                try
                {
                    lock (arrConnList.SyncRoot)
                    {
                        for (int i = 0; i <= arrConnList.Count - 1; i++)
                        {
                            // Only the first entry with this name is changed. A name not in the
                            // list stores nothing.
                            if (((servestuff)arrConnList[i]).TelName == ss_nm)
                            {
                                ((servestuff)arrConnList[i]).myTEL = myval1;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsERR = new ERROR_THINGS();
                    clsERR.ERR_HND("sckS.GetName.SET(cn=" + ss_nm + ", " + ex.ToString() + ")");
                }
            }
            return myval1;
        }
        /// <summary>
        /// Static default settings. In constructor order these are: disabled, not connect-on-start,
        /// read-only, echo back on, no login, server echo on, port 23 and server type DXC, with all
        /// eight later flags off.
        /// </summary>
        public static Telnet_Server_Settings sTss = new Telnet_Server_Settings(false, false, true, true, false, "MyCallsign", "MyPassord", true, 23, "DXC", false, false, false, false, false, false, false, false);
        /// <summary>
        /// Write-only, and replaces the instance settings. StartListening reads port and ipv6 only
        /// once, when it binds. ReadCallback and Remove_bad_connection read the other flags on
        /// every call, so a change after start affects only those checks.
        /// </summary>
        public Telnet_Server_Settings SetLocal
        {
            set
            {
                try
                {
                    this.clsServerSettings = value;
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsERR = new ERROR_THINGS();
                    clsERR.ERR_HND("sckS.SetLocal.SET(" + ex.ToString() + ")");
                }
            }
        }
        /// <summary>
        /// Value type holding one server's options. Assigning or passing it copies every field, so
        /// each holder keeps its own snapshot.
        /// </summary>
        public struct Telnet_Server_Settings
        {
            public bool enabled;
            public bool ConnectOnStart;
            /// <summary>
            /// When true, client input is not forwarded to the queue, and a client without login is
            /// activated on its first line. With serverEcho also on, each line is instead logged as
            /// a Command notice.
            /// </summary>
            public bool read_only;
            /// <summary>
            /// Appends each received line to the reply sent back to the same client.
            /// </summary>
            public bool echoBack;
            /// <summary>
            /// Chooses between the callsign-then-password exchange and activation on the first
            /// line.
            /// </summary>
            public bool loginRequired;
            public string Callsign;
            public string password;
            /// <summary>
            /// Enables the Command notices in ReadCallback and the Connection ended notices in
            /// Remove_bad_connection.
            /// </summary>
            public bool serverEcho;
            /// <summary>
            /// Bound by StartListening on every local address of the chosen family.
            /// </summary>
            public int port;
            /// <summary>
            /// Copied into strServerType by Start_Connection and used as the tag on raised events.
            /// </summary>
            public string servetype;

            public bool use_filters;
            public bool Push_MUF;
            public bool Use_Pipe;
            public bool chkMireNex;
            /// <summary>
            /// Selects an IPv6Any listener on an InterNetworkV6 socket; otherwise an IPv4 Any
            /// listener is used.
            /// </summary>
            public bool ipv6;
            public bool onlyskimmer;
            public bool onlyDX;
            public bool onlyFML;
            /// <summary>
            /// Copies each of the eighteen arguments into the field of the same name. Callers pass
            /// them by position, so the argument order must match this parameter list.
            /// </summary>
            public Telnet_Server_Settings(bool enabled, bool ConnectOnStart, bool read_only, bool echoBack, bool loginRequired, string Callsign, string password, bool serverEcho, int port, string servetype, bool use_filters, bool Push_MUF, bool Use_Pipe, bool chkMireNex, bool ipv6,
                bool onlyskimmer, bool onlyDX, bool onlyFML)
            {
                this.enabled = enabled;
                this.ConnectOnStart = ConnectOnStart;
                this.read_only = read_only;
                this.echoBack = echoBack;
                this.loginRequired = loginRequired;
                this.Callsign = Callsign;
                this.password = password;
                this.serverEcho = serverEcho;
                this.port = port;
                this.servetype = servetype;

                this.use_filters = use_filters;
                this.Push_MUF = Push_MUF;
                this.Use_Pipe = Use_Pipe;
                this.chkMireNex = chkMireNex;
                this.ipv6 = ipv6;
                this.onlyskimmer = onlyskimmer;
                this.onlyDX = onlyDX;
                this.onlyFML = onlyFML;
            }
        }
        /// <summary>
        /// Reset by the accept loop before each BeginAccept and set by AcceptCallback, so only one
        /// accept is pending at a time.
        /// </summary>
        private ManualResetEvent sAllDone = new ManualResetEvent(false);

        /// <summary>
        /// Created and bound by StartListening and closed by Stop_Connection.
        /// </summary>
        private Socket listener;
        /// <summary>
        /// Runs StartListening, while thrV7msg runs Server_messages. Both are background threads,
        /// so neither keeps the process alive, and Stop_Connection aborts both.
        /// </summary>
        private Thread thrV7;
        private Thread thrV7msg;
        
        /// <summary>
        /// Settings read by every callback. They are set by Start_Connection or SetLocal.
        /// </summary>
        private Live_MUF_SOCKET_SERVER.Telnet_Server_Settings clsServerSettings;
        private string svrData;

        /// <summary>
        /// Starts the server with the given settings on two background threads whose priority comes
        /// from APP_THINGS.GetPriority with the NET key. Any exception while starting them is
        /// swallowed.
        /// </summary>
        public void Start_Connection(Telnet_Server_Settings Dxc_Telnet_Server)
        {
            try
            {
                // These two assignments must come before the threads start, because StartListening
                // reads clsServerSettings as soon as it runs.
                this.strServerType = Dxc_Telnet_Server.servetype;
                this.clsServerSettings = Dxc_Telnet_Server;
                this.thrV7 = new Thread(StartListening);
                this.thrV7.IsBackground = true;
                this.thrV7.Priority = APP_THINGS.GetPriority("NET", ThreadPriority.Normal, true);
                this.thrV7.Start();
                this.thrV7msg = new Thread(Server_messages);
                this.thrV7msg.IsBackground = true;
                this.thrV7msg.Priority = APP_THINGS.GetPriority("NET", ThreadPriority.Normal, true);
                this.thrV7msg.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disconnects every client and then closes the listener, aborts both threads and empties
        /// CLIENTS. It raises a stop notice for each client and one for the server.
        /// </summary>
        public void Stop_Connection()
        {
            try
            {
                string[] cl = null;
                StateObject skt = null;
                DictionaryEntry CL;
                if (CLIENTS.Count > 0)
                {
                    // A snapshot, as the read callbacks of the sockets shut down here remove
                    // their entries meanwhile.
                    DictionaryEntry[] snap;
                    lock (CLIENTS.SyncRoot)
                    {
                        snap = new DictionaryEntry[CLIENTS.Count];
                        CLIENTS.CopyTo(snap, 0);
                    }
                    foreach (DictionaryEntry CL_loopVariable in snap)
                    {
                        CL = CL_loopVariable;
                        try
                        {
                            skt = (StateObject)CL.Key;
                            if (skt is object)
                            {
                                try
                                {
                                    // GET_CLIENT returns null when the entry is already gone.
                                    // Indexing a null cl in the notice below then throws into its
                                    // empty catch, so no notice is raised for that client.
                                    cl = GET_CLIENT(skt);
                                }
                                catch
                                {
                                }
                                skt.workSocket.Shutdown(SocketShutdown.Both);
                                skt.workSocket.Close();
                                try
                                {
                                    // cl[4] and cl[5] are the address and port fields written by
                                    // SET_CLIENT.
                                    publish_data.Raise_tns_stop_listener("Disconnected client - " + clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(cl[4]) + ":" + clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(cl[5]) + STRING_THINGS.GetVb_CrLf, this.strServerType);
                                }
                                catch
                                {
                                }
                            }

                            // A 1 ms pause after each client, so closing N clients takes at least
                            // N ms.
                            Thread.Sleep(1);
                        }
                        catch (SocketException ex)
                        {
                            clsERR.ERR_HND("sckS.Stop_Connection1(" + ex.Message + ")");
                        }
                    }
                }

                try
                {
                    try
                    {
                        // The listener is null if StartListening never reached socket creation.
                        if (listener is object)
                            listener.Close();
                    }
                    catch (SocketException ex)
                    {
                        clsERR.ERR_HND("sckS.Stop_Connection2(" + ex.Message + ")");
                    }
                    try
                    {
                        publish_data.Raise_tns_stop_listener("Telnet server closed.." + STRING_THINGS.GetVb_CrLf, this.strServerType);
                    }
                    catch (SocketException ex)
                    {
                        clsERR.ERR_HND("sckS.Stop_Connection3(" + ex.Message + ")");
                    }
                    // Waits 5 ms, then aborts the accept loop and the message thread if they are
                    // still running. Anything left in que_server after that is not published.
                    Thread.Sleep(5);
                    if (thrV7 is object && thrV7.IsAlive)
                    {
                        thrV7.Abort();
                    }
                    if (thrV7msg is object && thrV7msg.IsAlive)
                    {
                        thrV7msg.Abort();
                    }
                    // Any entries that remain, such as clients accepted while the loop above ran,
                    // are dropped here under the lock.
                    if (CLIENTS is object)
                    {
                        lock (CLIENTS.SyncRoot)
                            CLIENTS.Clear();
                    }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sckS.Stop_Connection4(" + ex.Message + ")");
                }
            }
            catch (SocketException ex)
            {
                clsERR.ERR_HND("sckS.Stop_Connection5(" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Sends strData to one client when skt is given, and otherwise to every client in a
        /// snapshot of CLIENTS. Either way, a client receives it only if CLIENT_AUTHENTIC finds its
        /// password field set to 1. The connected field is not checked. Each send is followed by a
        /// 1 ms sleep, so a broadcast to 20 clients blocks the caller for at least 20 ms.
        /// </summary>
        public void client_add_Data(string strData, StateObject skt = null)
        {
            try
            {
                StateObject skt2 = null;
                DictionaryEntry CL;
                if (skt is object)
                {
                    if (CLIENT_AUTHENTIC(skt))
                    {
                        Send(skt, strData);
                    }
                    Thread.Sleep(1);
                }
                else
                {
                    // Iterating a copy keeps the loop valid when a failed send removes its entry
                    // from CLIENTS partway through.
                    DictionaryEntry[] snap;
                    lock (CLIENTS.SyncRoot)
                    {
                        snap = new DictionaryEntry[CLIENTS.Count];
                        CLIENTS.CopyTo(snap, 0);
                    }
                    foreach (DictionaryEntry CL_loopVariable in snap)
                    {
                        CL = CL_loopVariable;
                        try
                        {
                            skt2 = (StateObject)CL.Key;
                            if (CLIENT_AUTHENTIC(skt2))
                            {
                                Send(skt2, strData);
                            }
                            Thread.Sleep(1);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Polls que_server every millisecond and raises each dequeued item as a status update
        /// tagged with strServerType. Dequeue shrinks Count while the index grows, so one pass
        /// publishes only part of a backlog. With 4 items queued, two are raised and the other two
        /// wait for the next pass, in their original order. The loop ends only when Stop_Connection
        /// aborts the thread.
        /// </summary>
        private void Server_messages()
        {
            try
            {
                while (true)
                {
                    if (que_server.Count > 0)
                    {
                        // Publish data to the application

                        lock (que_server.SyncRoot)
                            for (int i_serv = 0; i_serv <= que_server.Count - 1; i_serv++)
                                publish_data.Raise_tns_StatusUpdate(Convert.ToString(que_server.Dequeue()), this.strServerType);
                    }

                    Thread.Sleep(1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the listening socket from clsServerSettings and then accepts clients forever, with
        /// one accept pending at a time.
        /// </summary>
        private void StartListening()
        {
            try
            {
                IPEndPoint EP1 = null;
                // Either branch binds the configured port; only the address family differs.
                if (clsServerSettings.ipv6)
                {
                    EP1 = new IPEndPoint(IPAddress.IPv6Any, Convert.ToInt32(clsServerSettings.port));
                    listener = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                }
                else
                {
                    EP1 = new IPEndPoint(IPAddress.Any, Convert.ToInt32(clsServerSettings.port));
                    listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }

                if (USER_THINGS.GetUserDetail.mono_linux == false)
                {
                    listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true); // prevents 10048 error when restarting program on /Windows
                }
                listener.UseOnlyOverlappedIO = true; // prevents 995 error
                listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                // Bind throws if the port is in use. The outer catch then ends this thread without
                // any notice, so no listening message is queued.
                listener.Bind(EP1);
                // Up to 100 connections may wait in the backlog while the accept loop is between
                // accepts.
                listener.Listen(100);
                try
                {
                    lock (que_server.SyncRoot)
                    {
                        que_server.Enqueue ("Live MUF listening on IP Address " + (EP1.Address.ToString()).Trim() + ":" + clsServerSettings.port.ToString() + " for incoming connections" + STRING_THINGS.GetVb_CrLf);
                    }
                }
                catch
                {
                }

                // Each pass resets sAllDone, starts one accept and blocks until AcceptCallback
                // sets the event, so accepts never overlap. If BeginAccept throws, for example
                // after the listener is closed, the loop ends through the outer catch.
                while (true)
                {
                    // Set the event to nonsignaled state.
                    sAllDone.Reset();
                    // Start an asynchronous socket to listen for connections.
                    listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
                    // Wait until a connection is made before continuing.
                    sAllDone.WaitOne();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Packs one client's state into the string stored in CLIENTS. The fields are AuthUser,
        /// AuthPassword, LoginAttempts, connected, address, port and welcome, in that order, joined
        /// by GetVb_CrLf. Address and port are stripped of carriage returns and trimmed; welcome is
        /// kept as given. After GET_CLIENT splits the string, index i holds the i-th argument, so
        /// SET_CLIENT(1, 0, 2, 0, ...) gives index 1 = 0 and index 2 = 2.
        /// </summary>
        public string SET_CLIENT(int AuthUser, int AuthPassword, int LoginAttempts, int connected, string ipad, string port, string welcome)
        {
            try
            {
                return AuthUser.ToString() + STRING_THINGS.GetVb_CrLf + AuthPassword.ToString() + STRING_THINGS.GetVb_CrLf + LoginAttempts.ToString() + STRING_THINGS.GetVb_CrLf + connected.ToString() + STRING_THINGS.GetVb_CrLf + clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(ipad).Trim() + STRING_THINGS.GetVb_CrLf + clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(port).Trim() + STRING_THINGS.GetVb_CrLf + welcome;
            }
            catch
            {
                // An exception yields an empty string, which splits into a single field. For such
                // an entry CLIENT_AUTHENTIC answers false, and ReadCallback fails to parse it and
                // drops the client.
                return "";
            }
        }

        /// <summary>
        /// Scans CLIENTS under its lock for the entry whose key is this exact StateObject, compared
        /// by reference. It returns true only when field 1, AuthPassword, parses to 1. A missing
        /// entry or an unparsable field gives false. The table is enumerated rather than indexed,
        /// so the cost grows with the number of clients.
        /// </summary>
        public bool CLIENT_AUTHENTIC(StateObject skt)
        {
            DictionaryEntry CL;
            char delim = Convert.ToChar(STRING_THINGS.GetVb_Cr);
            lock (CLIENTS.SyncRoot)
            foreach (DictionaryEntry CL_loopVariable in CLIENTS)
            {
                CL = CL_loopVariable;
                try
                {
                    if ((StateObject)CL.Key == skt)
                    {
                        if (Convert.ToInt32(Convert.ToString(CL.Value).Split(delim)[1]) == 1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the stored fields for skt as a string array in SET_CLIENT order, or null when
        /// skt has no entry. ReadCallback indexes the result directly, so a null for a removed
        /// client throws there and ends in that client's removal.
        /// </summary>
        public string[] GET_CLIENT(StateObject skt)
        {
            DictionaryEntry CL;
            var delim = Convert.ToChar(STRING_THINGS.GetVb_Cr);
            try
            {
                lock (CLIENTS.SyncRoot)
                foreach (DictionaryEntry CL_loopVariable in CLIENTS)
                {
                    CL = CL_loopVariable;
                    try
                    {
                        if ((StateObject)CL.Key == skt)
                        {
                            return Convert.ToString(CL.Value).Split(delim);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns skt itself if it is a key in CLIENTS, compared by reference, and otherwise null.
        /// An exception during the scan also gives null.
        /// </summary>
        private StateObject RETURN_CLIENT(StateObject skt)
        {
            StateObject S = null;
            DictionaryEntry CL;
            try
            {
                lock (CLIENTS.SyncRoot)
                foreach (DictionaryEntry CL_loopVariable in CLIENTS)
                {
                    CL = CL_loopVariable;
                    S = (StateObject)CL.Key;
                    if (S == skt)
                    {
                        return S;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Replaces the entry for skt with a freshly packed string. Remove comes before Add because
        /// Hashtable.Add throws on an existing key. Both run under one lock, so no reader sees the
        /// client missing in between. If skt had already been removed, this adds it back.
        /// </summary>
        private void UPDATE_CLIENT(StateObject skt, int AuthUser, int AuthPassword, int LoginAttempts, int connected, string ipad, string port, string welcome)
        {
            try
            {
                var cl = SET_CLIENT(AuthUser, AuthPassword, LoginAttempts, connected, ipad, port, welcome);
                lock (CLIENTS.SyncRoot)
                {
                    CLIENTS.Remove(skt);
                    CLIENTS.Add(skt, cl);
                }
                cl = "";
            }
            catch
            {
            }
        }


        // Incoming Call

        private void AcceptCallback(IAsyncResult ar)
        {
            // A placeholder socket, replaced by the listener passed as the async state before it
            // is used.
            var listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            var state = new StateObject();
            try
            {
                try
                {
                    // Get the socket that handles the Socket request.
                    listener = (Socket)ar.AsyncState;
                    // If EndAccept throws, workSocket stays null. Its first use below then throws
                    // into the catch that calls Remove_bad_connection.
                    state.workSocket = listener.EndAccept(ar);
                    state.workSocket.UseOnlyOverlappedIO = true; // prevents 995 error
                }
                catch
                {
                }

                // Signal the main thread to continue.
                sAllDone.Set();
                try
                {
                    // Address and port come from the remote end point of the accepted socket and
                    // are kept as strings in the client entry.
                    var iPADD = ((IPEndPoint)state.workSocket.RemoteEndPoint).Address.ToString();
                    var iPORT = ((IPEndPoint)state.workSocket.RemoteEndPoint).Port.ToString();
                    lock (que_server.SyncRoot)
                    {
                        que_server.Enqueue ("Connection from " + iPADD + ":" + iPORT + STRING_THINGS.GetVb_CrLf);
                    }

                    // Every new client starts with all four counters at 0 and an empty welcome, so
                    // it receives no broadcasts until its password field is set.
                    lock (CLIENTS.SyncRoot)
                        CLIENTS.Add(state, SET_CLIENT(0, 0, 0, 0, iPADD, iPORT, ""));
                    // Without login the greeting asks for a return to activate the connection;
                    // with login it prompts for the callsign.
                    if (clsServerSettings.loginRequired == false)
                    {
                        // Bypass login procedure
                        Send(state, "Welcome to Live MUF Telnet Server" + STRING_THINGS.GetVb_CrLf + "TO ACTIVATE THE CONNECTION  HIT RETURN" + STRING_THINGS.GetVb_CrLf + " To close the connection use (q)uit or (b)ye" + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf);
                    }
                    else
                    {
                        // Normal process for authenticating user
                        Send(state, "Welcome to Live MUF Telnet Server" + STRING_THINGS.GetVb_CrLf + "login:" + STRING_THINGS.GetVb_CrLf);
                    }

                    // Starts the first receive; ReadCallback re-arms each later one through
                    // StartReading. Each callback reads at most BufferSize bytes.
                    state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
                }
                catch
                {
                    try
                    {
                        // Any failure after the accept drops the client. With a null workSocket
                        // this call throws as well, and that exception is swallowed.
                        Remove_bad_connection(state);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                try
                {
                    Remove_bad_connection(state);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Handles one completed receive. It appends the bytes to the client's pending text. Once a
        /// line end is present, it moves the client through login, password and activation,
        /// forwards or logs its input, and builds a reply in Msg. It then re-arms the receive
        /// before sending the reply. Any exception in this work drops the client through
        /// Remove_bad_connection.
        /// </summary>
        private void ReadCallback(IAsyncResult ar)
        {
            // A placeholder, so the outer catch always has an object to pass to
            // Remove_bad_connection, even if the cast below fails.
            StateObject skt = new StateObject();
            string Msg= "";
            var cl = new user_structure();
            try
            {

                // Retrieve the state object and the handler socket
                // from the asynchronous state object.
                string content = string.Empty;
                skt = (StateObject)ar.AsyncState;
                // Zero bytes means the remote side closed its end, so the client is removed and no
                // further read is started.
                int bytesRead = skt.workSocket.EndReceive(ar);
                if (bytesRead <= 0)
                {
                    Remove_bad_connection(skt);
                    return;
                }
                if (bytesRead > 0)
                {
                    // There  might be more data, so store the data received so far.
                    content = System.Text.Encoding.Default.GetString(skt.buffer, 0, bytesRead);
                    // Partial input builds up across callbacks in strDatastore, so a line split
                    // over two packets is handled as one line.
                    skt.strDatastore += content;
                    content = skt.strDatastore;
                    // A line longer than the receive buffer without an end-of-line ends the connection.
                    if (content.Length > StateObject.BufferSize && !clsSTRING_THINGS.IS_RETURN_CHAR(content))
                    {
                        skt.strDatastore = "";
                        Remove_bad_connection(skt);
                        return;
                    }
                    // Check for end-of-file tag. If it is not there, read
                    // more data.
                    if (clsSTRING_THINGS.IS_RETURN_CHAR(content))
                    {
                        // The pending text is cleared before processing, so the next callback
                        // starts a new line. If several lines arrived together, content holds all
                        // of them and they are handled as one input.
                        skt.strDatastore = "";
                        // get values from the client
                        var tmpCL = GET_CLIENT(skt);
                        // Fields are parsed from the array returned by GET_CLIENT, in SET_CLIENT
                        // order. A missing entry or a non-numeric field throws, which ends in the
                        // outer catch.
                        cl.AuthUser = Convert.ToInt32(tmpCL[0]);
                        cl.AuthPassword = Convert.ToInt32(tmpCL[1]);
                        cl.LoginAttempts = Convert.ToInt32(tmpCL[2]);
                        cl.connected = Convert.ToInt32(tmpCL[3]);
                        cl.ipad = tmpCL[4];
                        cl.ipport = tmpCL[5];
                        cl.welcome = tmpCL[6];

                        // Forwarding and logging both happen under the queue lock.
                        lock (que_server.SyncRoot)
                        {
                            // Input reaches the application only on a writable server and only
                            // after the client is activated. Quit words are not forwarded.
                            if (clsServerSettings.read_only == false & cl.connected == 1)
                            {
                                // write data
                                try
                                {
                                    // quit = q, qui, quit or shutdown
                                    if (IS_QUIT_OPTION(content) == false)
                                    {
                                        // The line is trimmed and queued with one carriage return
                                        // appended, so abc followed by CR LF is queued as abc
                                        // followed by a single CR.
                                        que_server.Enqueue(content.Trim() + Convert.ToChar(13).ToString());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    clsERR.ERR_HND("sckS.ReadCallback1(" + ex.Message + ")");
                                }
                            }
                            else if (clsServerSettings.serverEcho == true & clsServerSettings.read_only == true)
                            {
                                // On a read-only server with serverEcho, each line is logged
                                // instead, as Command:(abc) followed by "from" and the client's
                                // address and port.
                                que_server.Enqueue("Command:(" + clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(content).Trim() + ") from " + cl.ipad.Trim() + ":" + cl.ipport.Trim() + Convert.ToChar(13).ToString());
                            }
                        }

                        // User connection options
                        try
                        {
                            // login option enabled
                            if (clsServerSettings.loginRequired == true & cl.AuthUser == 0)
                            {
                                // check for three failed connections
                                if (cl.LoginAttempts > 2)
                                {
                                    // This check uses the count read at the start of this line, so
                                    // the disconnect comes on the line after the third failure.
                                    // Failed lines raise the count 0 to 1, 1 to 2 and 2 to 3, and
                                    // then 3 > 2 holds on the next line.
                                    try
                                    {
                                        cl.LoginAttempts = 0;
                                        Thread.Sleep(1);
                                        lock (que_server.SyncRoot)
                                        {
                                            que_server.Enqueue("Client Disconnected (bad login) from " + cl.ipad + ":" + cl.ipport.Trim() + Convert.ToChar(13).ToString());
                                        }
                                        Remove_bad_connection(skt);
                                    }
                                    catch (Exception ex)
                                    {
                                        clsERR.ERR_HND("sckS.ReadCallback2(" + ex.Message + ")");
                                    }
                                }

                                // The callsign comparison ignores case and surrounding whitespace.
                                // A match sets AuthUser and prompts for the password. Anything
                                // else counts as a failed attempt and repeats the login prompt.
                                if (clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(content).Trim().ToUpper() == clsServerSettings.Callsign.Trim().ToUpper())
                                {
                                    // process for valid user and not echo back
                                    cl.AuthUser = 1;
                                    UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, cl.LoginAttempts, cl.connected, cl.ipad, cl.ipport, cl.welcome);
                                    Msg = "password:" + Convert.ToChar(13).ToString();
                                }
                                else
                                {
                                    // process for bad user and not echo back
                                    cl.LoginAttempts = cl.LoginAttempts + 1;
                                    UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, cl.LoginAttempts, cl.connected, cl.ipad, cl.ipport, cl.welcome);
                                    Msg = "login:" + Convert.ToChar(13).ToString();
                                    Thread.Sleep(1);
                                }
                            }
                            // no login enabled
                            else if (clsServerSettings.loginRequired == false & cl.connected == 0)
                            {
                                // Process for no login
                                cl.AuthUser = 1;
                                // Without login, the first complete line authorises the client, so
                                // CLIENT_AUTHENTIC turns true, and the welcome text is stored in
                                // the entry. connected stays 0 here and is set by the activation
                                // step below.
                                cl.AuthPassword = 1;
                                cl.LoginAttempts = 0;
                                cl.connected = 0;
                                UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, cl.LoginAttempts, cl.connected, cl.ipad, cl.ipport, "Successful connection!" + Convert.ToChar(13).ToString());
                            }
                            // password processing
                            else if (clsServerSettings.loginRequired == true & cl.AuthUser == 1 & cl.AuthPassword == 0)
                            {
                                // check for three failed connections
                                if (cl.LoginAttempts > 2)
                                {
                                    // Same three-failure rule as the callsign stage. The counter
                                    // is not reset when the callsign matches, so callsign and
                                    // password failures add up.
                                    try
                                    {
                                        cl.LoginAttempts = 0;
                                        Thread.Sleep(1);
                                        lock (que_server.SyncRoot)
                                        {
                                            que_server.Enqueue("Client Disconnected (bad login)" + cl.ipad + ":" + cl.ipport.Trim() + Convert.ToChar(13).ToString());
                                        }
                                        Remove_bad_connection(skt);
                                    }
                                    catch (Exception ex)
                                    {
                                        clsERR.ERR_HND("sckS.ReadCallback3(" + ex.Message + ")");
                                    }
                                }

                                if (clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(content).Trim().ToUpper() == clsServerSettings.password.Trim().ToUpper())
                                {
                                    // process for valid user and not echo back
                                    cl.AuthUser = 1;
                                    cl.AuthPassword = 1;
                                    // Success stores LoginAttempts and connected as 0. The local
                                    // cl still holds connected as read at the start of the line,
                                    // and that local value is what the activation step below
                                    // tests.
                                    UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, 0, 0, cl.ipad, cl.ipport, cl.welcome);
                                    Msg = "Successful connection!" + STRING_THINGS.GetVb_CrLf;
                                    Thread.Sleep(1);
                                    lock (que_server.SyncRoot)
                                    {
                                        que_server.Enqueue("Client authenticated from " + cl.ipad + ":" + cl.ipport.Trim() + Convert.ToChar(13).ToString());
                                    }
                                }
                                else
                                {
                                    // process for bad user and not echo back
                                    cl.LoginAttempts = cl.LoginAttempts + 1;
                                    UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, cl.LoginAttempts, cl.connected, cl.ipad, cl.ipport, cl.welcome);
                                    Msg = "password:" + Convert.ToChar(13).ToString();
                                    Thread.Sleep(1);
                                }
                            }

                            // With echoBack, the received line is appended to the reply after any
                            // prompt, trimmed, stripped of carriage returns and ended with a CR.
                            if (clsServerSettings.echoBack == true)
                            {
                                if (svrData != Convert.ToChar(10).ToString() & svrData != Convert.ToChar(13).ToString())
                                    Msg = Msg + clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(content).Trim() + Convert.ToChar(13).ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            clsERR.ERR_HND("sckS.ReadCallback4(" + ex.Message + ")");
                        }

                        // A quit word drops the client at once. No further read is started, and
                        // the pending reply is discarded.
                        if (IS_QUIT_OPTION(content))
                        {
                            try
                            {
                                Remove_bad_connection(skt);
                                Msg = "";
                                skt = null;
                                return;
                            }
                            catch
                            {
                            }
                        }

                        if (content != null)
                        {
                            // Allows new login
                            if (clsServerSettings.read_only == true & cl.connected == 0 & clsServerSettings.loginRequired == false)
                            {
                                // On a read-only server without login, the first complete line
                                // both authorises and activates the client. The reply uses
                                // cl.welcome as read at the start of this line. With login
                                // required on a read-only server neither step applies, so
                                // connected stays 0.
                                cl.connected = 1;
                                UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, cl.LoginAttempts, cl.connected, cl.ipad, cl.ipport, "");
                                Msg = cl.welcome + " To close the connection use (q)uit or (b)ye" + STRING_THINGS.GetVb_CrLf + Convert.ToChar(13).ToString();
                            }
                            else if (clsServerSettings.read_only == false & cl.connected == 0 & cl.AuthPassword == 1)
                            {
                                // On a writable server the client is activated on the line where
                                // its password is accepted, or on its first line when login is
                                // off. From the next line on, its input is forwarded.
                                cl.connected = 1;
                                UPDATE_CLIENT(skt, cl.AuthUser, cl.AuthPassword, cl.LoginAttempts, cl.connected, cl.ipad, cl.ipport, "");
                                Msg = cl.welcome + " To close the connection use (q)uit or (b)ye" + STRING_THINGS.GetVb_CrLf + Convert.ToChar(13).ToString();
                            }
                        }
                    }

                    try
                    {
                        // Reading is re-armed on every callback, whether or not a complete line
                        // arrived, and before the reply is sent.
                        StartReading(skt);
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("sckS.ReadCallback_rx_again(" + ex.Message + ")");
                    }
                }

                try
                {
                    // The reply is sent only if some step produced text, such as a prompt, the
                    // activation line or an echo.
                    if (Msg.Length > 0)
                        Send(skt, Msg);
                }
                catch (Exception ex)
                {
                    clsERR.ERR_HND("sckS.ReadCallback_send(" + ex.Message + ")");
                }
            }
            catch
            {
                try
                {
                    Remove_bad_connection(skt);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Decides whether a line asks to close the connection.
        /// </summary>
        private bool IS_QUIT_OPTION(string strText)
        {
            try
            {
                strText = strText.ToUpper().Trim();
                // This exact text, with the user's callsign, is checked first so the SHUT prefix
                // below does not treat it as a quit.
                if (strText == "SHUTDOWN FORCED BY " + USER_THINGS.GetUserDetail.strCallsign.ToUpper())
                {
                    return false;
                }
                // Input that starts with SHUT or /Q, or that is q, qu, qui, quit, b, by or bye,
                // counts as a quit, after upper-casing and trimming.
                if (strText.Length > 3 && strText.Substring(0, 4) == "SHUT")
                {
                    return true;
                }
                if (strText.Length > 1 && strText.Substring(0, 2) == "/Q")
                {
                    return true;
                }
                // StartsWith is called on the keywords, testing whether the input is a prefix of
                // QUIT or BYE. QU gives true, and QUITE gives false.
                if (strText.Length >0 && ("QUIT".StartsWith(strText, StringComparison.Ordinal) | "BYE".StartsWith(strText, StringComparison.Ordinal)))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // An exception, for example from a null string, counts as not quitting.
                return false;
            }
        }
        /// <summary>
        /// Starts the next receive into the same buffer, with ReadCallback as the handler. If that
        /// fails, the client is only removed from CLIENTS, without the shutdown and close done by
        /// Remove_bad_connection.
        /// </summary>
        private void StartReading(StateObject state)
        {
            try
            {
                state.workSocket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
            }
            catch
            {
                try
                {
                    lock (CLIENTS.SyncRoot)
                        CLIENTS.Remove(state);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Drops a client. It logs the end only when serverEcho is on, removes the entry under the
        /// lock, then shuts down and closes the socket. Removing a key that is already gone does
        /// nothing in a Hashtable.
        /// </summary>
        private void Remove_bad_connection(StateObject state)
        {
            try
            {
                var iPADD = ((IPEndPoint)state.workSocket.RemoteEndPoint).Address.ToString();
                var iPORT = ((IPEndPoint)state.workSocket.RemoteEndPoint).Port.ToString();
                lock (que_server.SyncRoot)
                {
                    if (clsServerSettings.serverEcho == true)
                        que_server.Enqueue("Connection ended from " + iPADD + ":" + iPORT + STRING_THINGS.GetVb_CrLf);
                }

                lock (CLIENTS.SyncRoot)
                    CLIENTS.Remove(state);
                if (state.workSocket is object)
                {
                    state.workSocket.Shutdown(SocketShutdown.Both);
                    state.workSocket.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Encodes with the platform default encoding and starts an asynchronous send, returning
        /// before the data is written. A failure to start the send removes the client.
        /// </summary>
        private void Send(StateObject state, string data)
        {
            try
            {
                // Convert the string data to byte data using the default encoding.
                byte[] byteData = System.Text.Encoding.Default.GetBytes(data);
                // Begin sending the data to the remote device.
                state.workSocket.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), state);
            }
            catch
            {
                try
                {
                    Remove_bad_connection(state);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Completes a send. If EndSend throws, the client is removed.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                StateObject state = (StateObject)ar.AsyncState;

                // Complete sending the data to the remote device.
                try
                {
                    int bytesSent = state.workSocket.EndSend(ar);
                }
                catch
                {
                    Remove_bad_connection(state);
                }
            }
            catch
            {
            }
        }
    }
}
