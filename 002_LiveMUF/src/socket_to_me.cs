/*
 * Manages one TCP text connection per instance and turns everything received, plus every status or
 * error message, into lines on queIncoming, raising tnc_DataArrived through publish_data after
 * each batch and tnc_ConnectionState through Current_State. Connect resolves the host, Connect_tcp
 * replaces any earlier socket, sets keep-alive and connects, then StartReading and DataReceived
 * keep exactly one asynchronous read pending until a zero-byte read or a socket error calls
 * close_all. A static registry, built from strConnList, holds one ALL_telnet_connect per
 * connection name, and GetName reads or replaces entries under the list's lock. AGW_DB_SUCK feeds
 * unread TBL_AGW rows into the same queue.
 */
using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using static Live_MUF.socket_to_me;

namespace Live_MUF
{
    public class socket_to_me
    {

        /// <summary>
        /// Names separated by '^'. The trailing '^' makes Split return an empty last element, which
        /// SetNames skips, so each non-empty name becomes exactly one registry entry.
        /// </summary>
        public const string strConnList = "DXC^DX2^DX3^DX4^DX5^KST^KS2^KS3^KS4^KS5^KS6^WWC^BBS^";
        /// <summary>
        /// The single active socket. null means no socket: close_all and Connect_tcp set it to
        /// null, and the send and receive paths then report Disconnected instead of using it.
        /// </summary>
        private Socket tcpTelnet;
        /// <summary>
        /// Connect_tcp starts the asynchronous read loop only while this is 0, which is its default
        /// value.
        /// </summary>
        private int Listen_type;
        /// <summary>
        /// Holds the last value passed to Current_State, so it reflects the most recently reported
        /// state rather than a live check of the socket.
        /// </summary>
        public bool tcpConnectState;
        /// <summary>
        /// Loop index for ADD_TO_QUEUE. It is an instance field, but it is only read and written
        /// while the queIncoming lock is held.
        /// </summary>
        private int intQueueLoop;
        private const int RxTxBuffersize = 2048;
        /// <summary>
        /// Receive buffer for the asynchronous read. StartReading allocates a new one of
        /// RxTxBuffersize + 1 = 2049 bytes before each read, and DataReceived decodes it.
        /// </summary>
        private byte[] bytTelnetResponse;
        /// <summary>
        /// Counts rows AGW_DB_SUCK has taken since the last purge. It carries over between calls
        /// and is reset only when the purge runs after it exceeds 100.
        /// </summary>
        private int intAGWDeleter;
        /// <summary>
        /// Busy flag for AGW_DB_SUCK: a call waits in 50 ms sleeps while it is set, and each exit
        /// path of that method clears it.
        /// </summary>
        private bool boolLockAGW;
        /// <summary>
        /// Lines waiting for consumers. ADD_TO_QUEUE enqueues only while holding SyncRoot, so any
        /// code that drains the queue should take the same lock.
        /// </summary>
        public Queue queIncoming = new Queue();
        /// <summary>
        /// Connection name passed with every published event and included in every error text.
        /// Connect and SET_CONN_TYPE set it.
        /// </summary>
        private string strConnType = "";
        private string strDataRx = "";
        /// <summary>
        /// One encoding is used both to decode received bytes and to encode text in SendData, so
        /// changing it affects both directions.
        /// </summary>
        public Encoding encodetext = Encoding.Default;
        private ERROR_THINGS clsERR = new ERROR_THINGS();
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        public static readonly string[] strDxcCallTxt = new string[] { "CALL:", "LOGIN :", "CALLSIGN:", "LOGIN:", "CALLSIGN :" };
        public static readonly string[] strDxcPassTxt = new string[] { "PASS:", "PASSWORD:", "PASSWORD :", "PASS :" };
        public static readonly string[] strDxcBadTxt = new string[] { " LAT:", "TO ALL DE", "TO LOCAL DE" };
        /// <summary>
        /// Static initialisers run in textual order, so SetNames builds the registry before sAt1
        /// below is created.
        /// </summary>
        private static ArrayList arrConnList = SetNames();
        /// <summary>
        /// For each non-empty name in strConnList, adds a telstuff holding default settings whose
        /// TelnetClassType equals that name, because GetName looks entries up by that field.
        /// Example: "DXC^DX2^" splits to "DXC", "DX2" and "", which gives two entries. If anything
        /// throws, the error goes to ERR_HND and an empty list is returned, so every later GetName
        /// lookup falls back to its argument.
        /// </summary>
        private static ArrayList SetNames()
        {
            try
            {
                object oConnList = new ArrayList();
                // Convert.ToChar with a one-character string gives that character, '^'.
                object oConnListThing = strConnList.Split(Convert.ToChar("^"));
                for (int cnt = 0; cnt <= ((string[])oConnListThing).GetUpperBound(0); cnt++)
                {
                    // Drops the empty string that the trailing '^' produces.
                    if (((string[])oConnListThing)[cnt].Length > 0)
                    {
                        ((ArrayList)oConnList).Add(new telstuff(new ALL_telnet_connect("", "", 0, "", "", "", false, false, 30, false, false, false, false, false, false, false, "Cyan", "Black", "Red", "Blue", "DarkBlue", true, false, 52, false, false, 5, true, true, ((string[])oConnListThing)[cnt], false, false, true, false, true, false, true, 0, true, false, true, false), ((string[])oConnListThing)[cnt]));
                    }
                }
                return (ArrayList)oConnList;
            }
            catch (Exception ex)
            {
                var clsERRNew = new ERROR_THINGS();
                clsERRNew.ERR_HND("sck.SetNames(cn=" + ex.ToString() + ")");
                return new ArrayList();
            }
        }
        /// <summary>
        /// A standalone default set with TelnetClassType "DXC". Because ALL_telnet_connect is a
        /// struct, this is a separate copy, and GetName writes to the registry never change it.
        /// </summary>
        public static ALL_telnet_connect sAt1 = new ALL_telnet_connect("", "", 0, "", "", "", false, false, 30, false, false, false, false, false, false, false, "Cyan", "Black", "Red", "Blue", "DarkBlue", true, false, 52, false, false, 5, true, true, "DXC", false, false, true, false, true, false, true, 0, true, false, true, false);
        /// <summary>
        /// A class rather than a struct, so GetName's set branch can assign myTEL through the cast
        /// and change the object stored in arrConnList in place.
        /// </summary>
        private class telstuff
        {
            internal ALL_telnet_connect myTEL;
            internal string TelName;
            public telstuff(ALL_telnet_connect myTEL, string TelName)
            {
                this.myTEL = myTEL;
                this.TelName = TelName;
            }
        }

        /// <summary>
        /// A struct, so every assignment copies it: a value returned by GetName is a copy, and
        /// changes to it reach the registry only when written back with GetName(name, value,
        /// false).
        /// </summary>
        public struct ALL_telnet_connect
        {
            public string friendlyname;
            public string hostname;
            public int portnumber;
            public string username;
            public string password;
            public string connectstring;
            public bool ConnectOnStart;
            public bool KeepAlive;
            public int KeepAliveTime;
            public bool chkFlipLocs;
            public bool ChatToDb;
            public bool chkKeepAliveShow;
            public bool chkEcho;
            public bool chkUpdateCurrent;
            public bool chkEnableAGW;
            public bool chkAllAGW;
            public string window_back_colour;
            public string window_fore_colour;
            public string window_Warn_colour;
            public string window_Bright_colour;
            public string window_Input_colour;
            public bool chkCallboxDisabled;
            public bool chkAddWwcTime;
            public int splitTop;
            public bool show_split;
            public bool dupe_check;
            public int dupe_minutes;
            public bool chkBbsAsDxc;
            public bool chkAddDataToDb;
            public string TelnetClassType;
            public bool chkWwcMsgOnRxCall;
            public bool chkPrivateMessage;
            public bool chkAutoLocator;
            public bool chkSubmitSim;
            public bool chkDxcUseSpotTime;
            public bool chkClearQrgSpotTool;
            public bool chkAD1C;
            public double skimmer;
            public bool chkShowSkimmer;
            public bool chkShowFML;
            public bool chkDupeWe;
            public bool chkAllAsSkim;

            /// <summary>
            /// Arguments are taken in parameter order, which is not field order near the end:
            /// chkDupeWe comes before chkShowFML here, although the fields are declared the other
            /// way round. Callers must follow this list.
            /// </summary>
            public ALL_telnet_connect(string friendlyname, string hostname, int portnumber, string username, string password, string connectstring, bool ConnectOnStart, bool KeepAlive, int KeepAliveTime, bool chkFlipLocs, bool ChatToDb, bool chkKeepAliveShow, bool chkEcho, bool chkUpdateCurrent, bool chkEnableAGW, bool chkAllAGW, string window_back_colour, string window_fore_colour, string window_Warn_colour, string window_Bright_colour, string window_Input_colour, bool chkCallboxDisabled, bool chkAddWwcTime, int splitTop, bool show_split, bool dupe_check, int dupe_minutes, bool chkBbsAsDxc, bool chkAddDataToDb, string TelnetClassType, bool chkWwcMsgOnRxCall, bool chkPrivateMessage, bool chkAutoLocator, bool chkSubmitSim, bool chkDxcUseSpotTime, bool chkClearQrgSpotTool, bool chkAD1C, double skimmer, bool chkShowSkimmer, bool chkDupeWe, bool chkShowFML, bool chkAllAsSkim)
            {
                this.friendlyname = friendlyname;
                this.hostname = hostname;
                this.portnumber = portnumber;
                this.username = username;
                this.password = password;
                this.connectstring = connectstring;
                this.ConnectOnStart = ConnectOnStart;
                this.KeepAlive = KeepAlive;
                this.KeepAliveTime = KeepAliveTime;
                this.chkFlipLocs = chkFlipLocs;
                this.ChatToDb = ChatToDb;
                this.chkKeepAliveShow = chkKeepAliveShow;
                this.chkEcho = chkEcho;
                this.chkUpdateCurrent = chkUpdateCurrent;
                this.chkEnableAGW = chkEnableAGW;
                this.chkAllAGW = chkAllAGW;
                this.window_back_colour = window_back_colour;
                this.window_fore_colour = window_fore_colour;
                this.window_Warn_colour = window_Warn_colour;
                this.window_Bright_colour = window_Bright_colour;
                this.window_Input_colour = window_Input_colour;
                this.chkCallboxDisabled = chkCallboxDisabled;
                this.chkAddWwcTime = chkAddWwcTime;
                this.splitTop = splitTop;
                this.show_split = show_split;
                this.dupe_check = dupe_check;
                this.dupe_minutes = dupe_minutes;
                this.chkBbsAsDxc = chkBbsAsDxc;
                this.chkAddDataToDb = chkAddDataToDb;
                this.TelnetClassType = TelnetClassType;
                this.chkWwcMsgOnRxCall = chkWwcMsgOnRxCall;
                this.chkPrivateMessage = chkPrivateMessage;
                this.chkAutoLocator = chkAutoLocator;
                this.chkSubmitSim = chkSubmitSim;
                this.chkDxcUseSpotTime = chkDxcUseSpotTime;
                this.chkClearQrgSpotTool = chkClearQrgSpotTool;
                this.chkAD1C = chkAD1C;
                this.skimmer = skimmer;
                this.chkShowSkimmer = chkShowSkimmer;
                this.chkDupeWe = chkDupeWe;
                this.chkShowFML = chkShowFML;
                this.chkAllAsSkim = chkAllAsSkim;
            }
        }

        public enum enumTelnetConnState
        {
            Disconnected = 1,
            Connected = 0
        }
        /// <summary>
        /// With bGet true, returns a copy of the first entry whose TelnetClassType equals tc_nm (an
        /// ordinal, case-sensitive compare), or myval1 unchanged if none matches, so the argument
        /// acts as the default. With bGet false, replaces the first matching entry's settings with
        /// myval1 and returns myval1; an unknown name changes nothing. Exceptions go to ERR_HND,
        /// and myval1 is still returned.
        /// </summary>
        public static ALL_telnet_connect GetName(string tc_nm, ALL_telnet_connect myval1, bool bGet = true)
        {
            if (bGet == true)
            {
                try
                {
                    // Readers and writers lock the same SyncRoot, so a lookup never sees a
                    // half-finished replacement.
                    lock (arrConnList.SyncRoot)
                    {
                        foreach (telstuff sckItem in arrConnList)
                        {
                            if (sckItem.myTEL.TelnetClassType == tc_nm)
                            {
                                myval1 = sckItem.myTEL;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    var clsERRNew = new ERROR_THINGS();
                    clsERRNew.ERR_HND("sck.GetName.GET(cn=" + tc_nm + ", " + ex.ToString() + ")");
                }
            }
            else
            {
                try
                {
                    lock (arrConnList.SyncRoot)
                    {
                        for (int cnt = 0; cnt <= arrConnList.Count - 1; cnt++)
                        {
                            // The whole struct is replaced, including TelnetClassType. If myval1
                            // carries a different type name, later lookups find the entry under
                            // that new name, not under tc_nm.
                            if (((telstuff)arrConnList[cnt]).myTEL.TelnetClassType == tc_nm)
                            {
                                ((telstuff)arrConnList[cnt]).myTEL = myval1;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    var clsERRNew = new ERROR_THINGS();
                    clsERRNew.ERR_HND("BAD_CALLS.GetName.SET(cn=" + tc_nm + ", " + ex.ToString() + ")");
                }
            }
            return myval1;
        }
        /// <summary>
        /// Raises data-arrived for this connection without queueing anything, which lets listeners
        /// drain queIncoming on demand.
        /// </summary>
        public void PUSH_ME()
        {
            publish_data.Raise_tnc_DataArrived("", strConnType);
        }

        /// <summary>
        /// Queues the text from a new background thread so the caller never blocks on the queue
        /// lock or on the event handlers. Each thread is handed its own text, so calls in quick
        /// succession do not interfere with each other.
        /// </summary>
        public void EXTERNAL_ADD_TO_QUEUE(string incoming)
        {
            // THIS IS DONE ON A SEPARATE THREAD!
            try
            {
                // One new thread per call. IsBackground means these threads do not keep the
                // process alive at exit. Threads may run in any order, so text from two quick
                // calls can reach the queue in either order.
                Thread threadCALC_MUF_SPHERR1 = new Thread(EXTERNAL_ADD_TO_QUEUE_THREAD)
                {
                    IsBackground = true,
                    Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true)
                };
                // The text is passed as the thread's start argument, and
                // EXTERNAL_ADD_TO_QUEUE_THREAD casts it back to string.
                threadCALC_MUF_SPHERR1.Start(incoming);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("sck(" + strConnType + ").EXTERNAL_ADD_TO_QUEUE(" + ex.ToString() + ")");
            }
        }
        private void EXTERNAL_ADD_TO_QUEUE_THREAD(object incoming)
        {
            // THIS IS DONE ON A SEPARATE THREAD!
            try
            {
                ADD_TO_QUEUE((string)incoming);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("sck(" + strConnType + ").EXTERNAL_ADD_TO_QUEUE_THREAD(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Splits the text at GetVb_Lf and enqueues each piece as one line. Every piece but the
        /// last is enqueued even when empty, so blank lines are kept. The last piece is dropped
        /// only when empty, which is the case when the text ends with the separator. Example:
        /// "A&lt;lf&gt;&lt;lf&gt;B&lt;lf&gt;" splits into "A", "", "B" and "", so "A", "" and "B"
        /// are queued. Exceptions go to ERR_HND.
        /// </summary>
        private void ADD_TO_QUEUE(string incoming)
        {
            try
            {
                lock (queIncoming.SyncRoot)
                {
                    {
                        // Convert.ToChar on a string throws unless it has exactly one character,
                        // so GetVb_Lf must be a single character here.
                        string[] strTemp = incoming.Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                        intQueueLoop = strTemp.GetLowerBound(0);
                        while (intQueueLoop <= strTemp.GetUpperBound(0))
                        {
                            if (intQueueLoop == strTemp.GetUpperBound(0))
                            {
                                // For an empty input, Split returns one empty element, so nothing
                                // is queued, but the event below is still raised.
                                if (!string.IsNullOrEmpty(strTemp[intQueueLoop]))
                                {
                                    queIncoming.Enqueue(strTemp[intQueueLoop]);
                                }
                            }
                            else
                            {
                                queIncoming.Enqueue(strTemp[intQueueLoop]);
                            }
                            intQueueLoop += 1;
                        }
                        strTemp = null;
                    }
                }
                // FORCE A PUSH
                publish_data.Raise_tnc_DataArrived("", strConnType);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("sck(" + strConnType + ").ADD_TO_QUEUE(" + ex.ToString() + ")");
            }
        }
        public string GET_CONN_TYPE()
        {
            try
            {
                return strConnType;
            }
            catch
            {
                return "?";
            }
        }
        public void SET_CONN_TYPE(string conn_type)
        {
            try
            {
                strConnType = conn_type;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores conn_type first so every later message and event carries it, then resolves the
        /// host through DNS and hands an endpoint to Connect_tcp. Connect_tcp catches its own
        /// exceptions, so the SocketException handler here mainly sees resolution failures: it
        /// reports Disconnected, passes the error to ERR_HND and queues a readable message. Any
        /// other exception is swallowed by the outer catch.
        /// </summary>
        public void Connect(string conn_type, ALL_telnet_connect ata)
        {
            // First, we need to resolve the hostname or ip address into an EndPoint object
            // that describes where we want to connect to. Resolve attempts to obtain the 
            // IP address associated with a hostname
            try
            {
                strConnType = conn_type;
                // GIVE IT A CHANCE....
                try
                {
                    IPHostEntry ipHostInfo = Dns.GetHostEntry(ata.hostname.Trim());
                    int intArrIndex = 0;
                    // ENSURE I USE IP V4 OR V6
                    if (NUMBER_THINGS.IS_NUMBER(ata.hostname.Trim().Replace(".", "")))
                    {
                        for (int intTS = ipHostInfo.AddressList.GetLowerBound(0);
                             intTS <= ipHostInfo.AddressList.GetUpperBound(0);
                             intTS++)
                        {
                            if (ipHostInfo.AddressList[intTS].ToString().Trim() == ata.hostname.Trim())
                            {
                                intArrIndex = intTS;
                            }
                        }
                    }
                    // The endpoint's address family decides whether Connect_tcp creates an IPv4 or
                    // an IPv6 socket.
                    Connect_tcp(new IPEndPoint(ipHostInfo.AddressList[intArrIndex], ata.portnumber), ata);
                }
                catch (SocketException ex)
                {
                    try
                    {
                        Current_State(false);
                        clsERR.ERR_HND("sck(" + strConnType + ").Connect " + ata.hostname.Trim() + " on port " + ata.portnumber.ToString() + " : (" + ex.Message + ")");
                        ADD_TO_QUEUE("OPEN TELNET " + ata.hostname.Trim() + " on port " + ata.portnumber.ToString() + ":  (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Works in three stages, each with its own SocketException handler that queues a "1st
        /// stage", "2nd stage" or "Final stage" message: drop any earlier socket, create and
        /// configure a new one, then connect and start reading. Other exceptions are swallowed by
        /// the outermost catch.
        /// </summary>
        private void Connect_tcp(IPEndPoint serverEP, ALL_telnet_connect ata)
        {
            // Using the endpoint, our socket object can connect to the desired host.

            try
            {
                // SHUTDOWN SOCKET IF ALREADY CONNECTED
                try
                {
                    // Any earlier socket is discarded before the new attempt. It is closed first,
                    // with a queued notice, only when it still reports Connected. Every branch
                    // raises Disconnected, so listeners see Disconnected before the new Connected.
                    if (tcpTelnet == null)
                    {
                        Current_State(false);
                    }
                    else
                    {
                        if (tcpTelnet.Connected == true)
                        {
                            try
                            {
                                tcpTelnet.Close();
                                tcpTelnet = null;
                                ADD_TO_QUEUE("Current connection killed" + STRING_THINGS.GetVb_CrLf);
                                Current_State(false);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            try
                            {
                                tcpTelnet = null;
                                Current_State(false);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck(" + strConnType + ").Connect_tcp1(" + ex.Message + ")");
                    ADD_TO_QUEUE("1st stage connect error: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }
                try
                {
                    // Queued before the socket exists, so the user sees which resolved address is
                    // being tried even if creation fails.
                    ADD_TO_QUEUE("Attempting connection to " + serverEP.Address.ToString() + "..." + STRING_THINGS.GetVb_CrLf);
                }
                catch
                {
                }
                // TRY TO SET UP AS SIMPLY AS POSSIBLE...
                try
                {
                    // After creation, keep-alive is configured. With mono_linux set, only the
                    // plain KeepAlive option is switched on. Otherwise SetKeepAlive gets the
                    // on/off flag (Convert.ToUInt32(true) is 1), the idle time in milliseconds and
                    // a 1000 ms probe interval. Example: KeepAliveTime 30 gives 30 * 60 * 1000 =
                    // 1,800,000 ms.
                    tcpTelnet = new Socket(serverEP.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                    {
                        UseOnlyOverlappedIO = true
                    };
                    // PERFORMANCE HIT ON MONO!!!!!!!
                    if (USER_THINGS.GetUserDetail.mono_linux == true)
                    {
                        try
                        {
                            tcpTelnet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // KEEP ALIVE WORKS A TREAT....
                        if (SetKeepAlive(ref tcpTelnet, Convert.ToUInt32(ata.KeepAlive), Convert.ToUInt32((ata.KeepAliveTime * 60) * 1000), 1000) == false)
                        {
                            // This fallback runs only when SetKeepAlive returns false. It switches
                            // keep-alive on even when ata.KeepAlive is false.
                            try
                            {
                                //OTHERWISE DEFAULT TO MONO SUGGESTED....
                                tcpTelnet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck.Connect_tcp2(" + ex.Message + ")");
                    ADD_TO_QUEUE("2nd stage connect error: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }
                try
                {
                    // Connect to the remote host.
                    tcpTelnet.Connect(serverEP);
                    // Connected is raised here and again inside StartReading, so listeners must
                    // accept repeated Connected events.
                    Current_State(true);
                    if (Listen_type == 0)
                    { StartReading(); }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck(" + strConnType + ").Connect_tcp3(" + ex.Message + ")");
                    // A failed connect leaves tcpTelnet pointing at the unconnected socket. The
                    // next Connect_tcp drops it through the not-connected branch above.
                    Current_State(false);
                    ADD_TO_QUEUE("Final stage connect error: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }

            }

            catch
            {
            }

        }
        /// <summary>
        /// Packs three 4-byte unsigned values, in the host's byte order from BitConverter, into the
        /// 12-byte block that KeepAliveValues expects: on/off, idle time in ms and probe interval
        /// in ms. The 4-byte output buffer receives the IOControl result. Returns false only on
        /// SocketException, which also goes to ERR_HND; other exceptions pass to the caller.
        /// </summary>
        private bool SetKeepAlive(ref Socket tcpSocket, uint sKeepAliveEnable, uint sKeepAliveTime, uint sKeepAliveInterval)
        {
            try
            {
                byte[] cbBytesReturnedToBytes = BitConverter.GetBytes(Convert.ToUInt32(0));
                byte[] b0 = new byte[12];
                // A zero time or zero interval turns keep-alive off whatever the caller asked for.
                // Example: KeepAliveTime 0 gives 0 ms, so the enable value becomes 0.
                if ((sKeepAliveTime == 0) | (sKeepAliveInterval == 0))
                {
                    sKeepAliveEnable = 0;
                }

                Array.Copy(BitConverter.GetBytes(sKeepAliveEnable), 0, b0, 0, 4);
                Array.Copy(BitConverter.GetBytes(sKeepAliveTime), 0, b0, 4, 4);
                Array.Copy(BitConverter.GetBytes(sKeepAliveInterval), 0, b0, 8, 4);
                tcpSocket.IOControl(IOControlCode.KeepAliveValues, b0, cbBytesReturnedToBytes);
                b0 = null;
                return true;
            }
            catch (SocketException ex)
            {
                clsERR.ERR_HND("sck(" + strConnType + ").SetKeepAlive(" + ex.Message + ")");
                return false;
            }
        }

        /// <summary>
        /// Posts one asynchronous read into a fresh buffer and returns true once it is pending. On
        /// a SocketException it reports the error through ERR_HND and the queue, and raises
        /// Disconnected only if the socket no longer reports Connected, then returns false.
        /// </summary>
        private bool StartReading()
        {
            try
            {
                bytTelnetResponse = new byte[RxTxBuffersize + 1];
                // Starts the asynchronous receiving of data.
                try
                {
                    // The state is set before the read starts: a read that ends at once (the peer
                    // closed) reports its own disconnect afterwards, not before.
                    Current_State(true);
                    // The callback, DataReceived, runs on a thread-pool thread, so queueing and
                    // event raising for received data happen off the thread that called Connect.
                    tcpTelnet.BeginReceive(bytTelnetResponse, 0, bytTelnetResponse.Length,
                                      SocketFlags.None, DataReceived, null);
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck(" + strConnType + ").StartReading(" + ex.Message + ")");
                    ADD_TO_QUEUE("Error (socket_to_me.StartReading) whilst getting data: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                    try
                    {
                        if (!tcpTelnet.Connected)
                        {
                            Current_State(false);
                        }
                    }
                    catch
                    {
                    }
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Completes the pending read. EndReceive returning 0 means the peer closed, so the socket
        /// is closed and Disconnected raised. Otherwise the text is queued, Connected raised and
        /// the next read posted, which keeps exactly one read outstanding. A SocketException is
        /// passed to ERR_HND, queued as text unless its code is 10053 or 10054, and ends in
        /// close_all.
        /// </summary>
        private void DataReceived(IAsyncResult ar)
        {
            try
            {
                try
                {
                    //' Retrieve the received data. This may be called when the connection
                    //' closes - returns 0 bytes.
                    if (tcpTelnet == null)
                    {
                        Current_State(false);
                        return;
                    }
                    try
                    {
                        if (tcpTelnet.EndReceive(ar) == 0)
                        {
                            if (tcpTelnet != null)
                            {
                                close_all();
                            }
                            Current_State(false);
                        }
                        else
                        {
                            try
                            {
                                // The whole buffer is decoded, not just the count EndReceive
                                // returned. The buffer is newly zeroed for each read, so the
                                // unused tail decodes to NUL characters, which the next step
                                // strips.
                                strDataRx = encodetext.GetString(bytTelnetResponse, 0, bytTelnetResponse.Length);
                                if (strDataRx == null)
                                {
                                    strDataRx = "";
                                }
                                else
                                {
                                    // Removes NUL characters, then removes each GetVb_Lf that is
                                    // followed by three spaces, along with those spaces, joining
                                    // that line onto the one before. Example: "abc<lf>   def"
                                    // becomes "abcdef".
                                    strDataRx = strDataRx.Replace(Convert.ToChar(0).ToString(), "").Replace(STRING_THINGS.GetVb_Lf + "   ", "");
                                }
                                ADD_TO_QUEUE(strDataRx);
                            }
                            catch
                            {
                                // Queueing an empty string adds no line but still raises
                                // DataArrived.
                                ADD_TO_QUEUE("");
                            }
                            // All data is handled, restart listening
                            Current_State(true);
                            // The return value is not checked. On failure StartReading has already
                            // reported the error, and no further read is posted.
                            StartReading();
                        }
                    }
                    catch (SocketException ex)
                    {
                        try
                        {
                            // True for every code outside the range 10053 to 10054.
                            if (ex.NativeErrorCode < 10053 | ex.NativeErrorCode > 10054)
                            {
                                ADD_TO_QUEUE("Error (socket_to_me.DataReceived " + ex.NativeErrorCode.ToString() + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, ""));
                            }
                        }
                        catch
                        {
                            //' OH WELL...
                        }
                        clsERR.ERR_HND("sck(" + strConnType + ").DataReceived(" + ex.Message + ")");
                        try
                        {
                            Current_State(false);
                            close_all();
                        }
                        catch
                        {
                            //' OH WELL...
                        }
                    }
                }
                catch
                {

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Polls synchronously instead of using the asynchronous read: reads whatever is available
        /// into a 2049-byte buffer, queues the decoded text and raises Connected. When nothing is
        /// waiting, it sets the KeepAlive socket option with the value 8 instead. A null socket
        /// raises Disconnected.
        /// </summary>
        private void rx_data_Timed()
        {

            try
            {
                // IF DOING SHORT POLLS STOP KEEP ALIVE OPTION
                byte[] data = new byte[RxTxBuffersize + 1];
                try
                {
                    if (tcpTelnet == null)
                    {
                        Current_State(false);
                    }
                    else if (tcpTelnet.Connected & tcpTelnet.Available > 0)
                    {
                        // GET DATA TO PREVENT SHUTDOWNS
                        tcpTelnet.Receive(data);
                        ADD_TO_QUEUE(encodetext.GetString(data));
                        Current_State(true);
                    }
                    else if (tcpTelnet.Connected)
                    {
                        tcpTelnet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, 8);
                        // SENSIBLE TO DO -- ASK FOR A CONNECTION ALIVE SEE HOW WE GET ON
                    }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck(" + strConnType + ").rx_data_Timed(" + ex.Message + ")");
                    ADD_TO_QUEUE("Error (socket_to_me.rx_data_Timed) whilst getting data: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }

            }

            catch
            {
            }

        }

        /// <summary>
        /// Encodes the text with encodetext and sends it synchronously. A null socket raises
        /// Disconnected, and a socket that is not connected is closed through close_all. On a
        /// SocketException the error goes to ERR_HND and the queue, and native code 5 also raises
        /// Disconnected.
        /// </summary>
        public void SendData(string strData)
        {
            try
            {
                byte[] bytTelnetResponse = new byte[RxTxBuffersize + 1];
                // RESET BLOCKING....
                try
                {
                    if (tcpTelnet == null)
                    {
                        Current_State(false);
                    }
                    else if (tcpTelnet.Connected == true)
                    {
                        // The finally below sets the socket non-blocking, so every send after the
                        // first runs in non-blocking mode.
                        tcpTelnet.Send(encodetext.GetBytes(strData));
                        Current_State(true);
                        // BLOCKING MUST BE CORRECTLY SET TO PREVENT pipe THINGS FOR SENDING
                    }
                    else
                    {
                        close_all();
                        Current_State(false);
                    }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck(" + strConnType + ").SendData(" + ex.Message + ")");
                    if (ex.NativeErrorCode == 5) { Current_State(false); }
                    ADD_TO_QUEUE(STRING_THINGS.GetVb_CrLf + "Error whilst sending data: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }
                finally
                {
                    try
                    {
                        // ENSURE DEFAULT STATE
                        if (tcpTelnet != null)
                        {
                            // The null check matters because close_all in the branch above may
                            // already have cleared tcpTelnet.
                            tcpTelnet.Blocking = false;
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
        }

        /// <summary>
        /// Closes the socket in both directions and releases it, or with no socket only queues a
        /// tidy-up notice. The finally raises Disconnected and clears tcpTelnet even when Shutdown
        /// throws, so later sends and reads see null and report Disconnected.
        /// </summary>
        public void close_all()
        {
            try
            {
                try
                {
                    if (tcpTelnet == null)
                    {
                        ADD_TO_QUEUE(STRING_THINGS.GetVb_CrLf + "..telnet socket tidy-up complete..");
                    }
                    else
                    {
                        //End the conversation.
                        tcpTelnet.Shutdown(SocketShutdown.Both);
                        tcpTelnet.Close();
                        tcpTelnet = null;
                    }
                }
                catch (SocketException ex)
                {
                    ADD_TO_QUEUE(STRING_THINGS.GetVb_CrLf + "Error whilst closing connection: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }
                finally
                {
                    Current_State(false);
                    //close off connection
                    try
                    {
                        tcpTelnet = null;
                    }
                    catch
                    {
                    }
                }

            }
            catch
            {

            }
        }


        /// <summary>
        /// Raises the ConnectionState event before storing the flag, so a handler that reads
        /// tcpConnectState during the event sees the previous value. Exceptions from handlers go to
        /// ERR_HND.
        /// </summary>
        private void Current_State(bool currState)
        {
            try
            {
                // STATE = TRUE FOR CONNECTED, FALSE FOR NOT CONNECTED
                if (currState == true)
                {
                    publish_data.Raise_tnc_ConnectionState(enumTelnetConnState.Connected, strConnType);
                    tcpConnectState = currState;
                }
                else
                {
                    publish_data.Raise_tnc_ConnectionState(enumTelnetConnState.Disconnected, strConnType);
                    tcpConnectState = currState;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("sck(" + strConnType + ").Current_State(" + ex.ToString() + ")");
            }

        }

        public void AGW_CONNECT(bool connect, string CallSign, int intPort, string conn_type)
        {
            
        }

        /// <summary>
        /// Handles up to 1000 unread TBL_AGW rows, oldest first, one query per row. A row's
        /// AGW_SPOT is queued unless an already-read row has a similar spot. Its AGW_DATA is queued
        /// only when alldata is true, the spot was not just queued and no read row has similar
        /// data. Each handled row is then marked read by ID. After the loop, read rows older than
        /// 60 minutes are deleted once more than 100 rows have been taken since the last purge.
        /// </summary>
        public void AGW_DB_SUCK(string dbpath, bool alldata, string conn_type)
        {
            try
            {
                // Waits in 50 ms steps while another call holds the flag. Both the normal exit and
                // the exception exit clear it.
                while (boolLockAGW)
                {
                    Thread.Sleep(50);
                }
                boolLockAGW = true;
                // At most 1000 passes, cnt 0 to 999. Setting cnt to 1000 ends the loop early.
                for (int cnt = 0; cnt <= 999; cnt++)
                {
                    DataTableReader drAGW = null;
                    string strSql = "";
                    string strSpot = "";
                    string strData = "";
                    int intID = 0;
                    string strTest = "";
                    bool boolAlreadyThere = false;
                    strSql = "Select * from TBL_AGW WHERE AGW_READ=0 order by AGW_DATE_TIME ASC limit 1;";
                    drAGW = ADO_BASE.EXECUTE_SQL("q", strSql, ADO_BASE.DataBaseType.dde);
                    // HasRows false means no unread rows remain. cnt is then set to 1000, and the
                    // loop ends after the reader is closed.
                    if (drAGW.HasRows)
                    {
                        if (drAGW.Read())
                        {
                            intID = 0;
                            strSpot = "";
                            strData = "";
                            strTest = "";
                            boolAlreadyThere = false;
                            try
                            {
                                intAGWDeleter += 1;
                                // If any field fails to convert, intID stays 0, and rows with ID 0
                                // are not marked read below.
                                strSpot = Convert.ToString(drAGW["AGW_SPOT"]);
                                strData = Convert.ToString(drAGW["AGW_DATA"]);
                                intID = Convert.ToInt32(drAGW["AGW_ID"]);
                            }
                            catch (Exception ex)
                            {
                                clsERR.ERR_HND("sck(" + strConnType + ").AGW_DB_SUCK.Read_db(" + ex.ToString() + ")");
                            }
                            try
                            {
                                if (strSpot.Length > 0)
                                {
                                    strTest = strSpot;
                                    // Builds the match key for the spot: cut to 45 characters,
                                    // then, for lengths 11 to 29, drop the last 5. Example: a
                                    // 20-character spot gives its first 15 characters, and a
                                    // 60-character spot gives its first 45 unchanged.
                                    if (strTest.Length > 45)
                                    {
                                        strTest = strTest.Substring(0, 45);
                                    }
                                    if (strTest.Length > 10 & strTest.Length < 30)
                                    {
                                        strTest = strTest.Substring(0, strTest.Length - 5);
                                    }
                                    // The key's GetVb_CrLf sequences and spaces become '%'
                                    // wildcards and the key is passed through PAD_QUOTES, so any
                                    // read row whose spot contains the key counts as a match.
                                    strSql = "Select * from TBL_AGW WHERE AGW_READ=1 and AGW_SPOT like '%" + clsADO_SQL_STRING.PAD_QUOTES(strTest.Replace(STRING_THINGS.GetVb_CrLf, "%").Replace(" ", "%")) + "%' limit 1;";
                                    DataTableReader drChk = ADO_BASE.EXECUTE_SQL("q", strSql, ADO_BASE.DataBaseType.dde);
                                    // Being true here means the spot was just queued. That
                                    // suppresses the data branch below for the same row.
                                    if (!drChk.HasRows)
                                    {
                                        ADD_TO_QUEUE(strSpot);
                                        //ADDTO THE MAIN QUEUE
                                        boolAlreadyThere = true;
                                    }
                                    drChk.Close();
                                }
                                Thread.Sleep(5);
                                // Non-short-circuit & is used, but every operand is a plain bool
                                // or length test, so the result is the same as with &&.
                                if (boolAlreadyThere == false & strData.Length > 0 & alldata == true)
                                {
                                    strTest = strData;
                                    if (strTest.Length > 45)
                                    {
                                        strTest = strTest.Substring(0, 45);
                                    }
                                    if (strTest.Length > 10 & strTest.Length < 30)
                                    {
                                        strTest = strTest.Substring(0, strTest.Length - 5);
                                    }
                                    // After the same truncation, the data key keeps only its last
                                    // 2 characters when longer than 4. Example: 40 characters stay
                                    // 40, because 40 is outside 11 to 29, and then become the last
                                    // 2. A 20-character value becomes 15 characters, and then its
                                    // last 2 are kept.
                                    if (strTest.Length > 4)
                                    {
                                        strTest = strTest.Substring(strTest.Length - 2);
                                    }

                                    // PAD_QUOTES is applied before the wildcard replacements here,
                                    // and '?' also becomes '%'.
                                    strSql = "Select * from TBL_AGW WHERE AGW_READ=1 and AGW_DATA like '%" + clsADO_SQL_STRING.PAD_QUOTES(strTest).Replace(STRING_THINGS.GetVb_CrLf, "%").Replace(" ", "%").Replace("?", "%") + "%' limit 1;";
                                    DataTableReader drChk = ADO_BASE.EXECUTE_SQL("q", strSql, ADO_BASE.DataBaseType.dde);
                                    if (!drChk.HasRows)
                                    {
                                        ADD_TO_QUEUE(strData);
                                    }
                                    drChk.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                clsERR.ERR_HND("sck(" + strConnType + ").AGW_DB_SUCK.process_queue(" + ex.ToString() + ")");
                            }
                            Thread.Sleep(5);
                            // Marking the row read removes it from the next pass's query, which
                            // lets the loop move on to the next row.
                            if (intID > 0)
                            {
                                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "UPDATE TBL_AGW SET AGW_READ=1 WHERE AGW_ID =" + intID.ToString() + ";", ADO_BASE.DataBaseType.dde, false);
                            }
                        }
                    }
                    else
                    {
                        // NO DATA... LEAVE LOOP...
                        cnt = 1000;
                    }
                    try
                    {
                        // Runs for both the row and no-row cases. Closing errors are ignored.
                        drAGW.Close();
                    }
                    catch
                    {
                    }
                    Thread.Sleep(3);
                }
                // THIS SHOULD KEEP THE TABLE DOWN TO A REASONABLE SIZE!
                if (intAGWDeleter > 100)
                {
                    // Deletes read rows older than now minus 60 minutes, with the cutoff formatted
                    // by CREATE_SQL_FRIENDLY_DATE. Because intAGWDeleter carries over between
                    // calls, several small calls can together pass 100 and trigger the purge.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM TBL_AGW WHERE AGW_READ=1 and AGW_DATE_TIME<'" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.Now.AddMinutes(-60), "-", " ", ":",true) + "';", ADO_BASE.DataBaseType.dde, false);
                    intAGWDeleter = 0;
                }
                boolLockAGW = false;
            }
            catch (Exception ex)
            {
                // Clearing the flag here keeps later calls from waiting forever after an
                // exception.
                boolLockAGW = false;
                clsERR.ERR_HND("sck(" + strConnType + ").AGW_DB_SUCK(" + ex.ToString() + ")");
            }
        }

        public void AGW_POLL(string callsign)
        {
        }

        

        public void UDP()
        {
            UdpClient Client = new UdpClient(11000);
            try
            {
                Client.Connect("127.0.0.1", 2288);
                // Sends a message to the host to which you have connected.
                Byte[] sendBytes = Encoding.ASCII.GetBytes("Is anybody there?");
                Client.Send(sendBytes, sendBytes.Length);

                //IPEndPoint object will allow us to read datagrams sent from any source.
                UdpClient Client2 = new UdpClient();
                Client2.Send(sendBytes, sendBytes.Length, "127.0.0.1", 2288);
                IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                // Blocks until a message returns on this socket from a remote host.
                Byte[] receiveBytes = Client.Receive(ref RemoteIpEndPoint);
                string returnData = Encoding.ASCII.GetString(receiveBytes);
                Console.WriteLine("This is the message you received " + returnData.ToString());
                Console.WriteLine("This message was sent from " + RemoteIpEndPoint.Address.ToString() + " on their port number "
                                  + RemoteIpEndPoint.Port.ToString());
                Client.Close();
                Client2.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }


        /// <summary>
        /// Sends raw bytes with no encoding, otherwise following SendData's rules for null and
        /// unconnected sockets and for errors. Its error text is labelled SendData.
        /// </summary>
        public void AgwSendData(byte[] bytData)
        {
            try
            {
                byte[] bytTelnetResponse = new byte[RxTxBuffersize + 1];
                // RESET BLOCKING....
                try
                {
                    if (tcpTelnet == null)
                    {
                        Current_State(false);
                    }
                    else if (tcpTelnet.Connected == true)
                    {
                        // The bytes are sent exactly as given. No encodetext conversion takes
                        // place.
                        tcpTelnet.Send(bytData);
                        Current_State(true);
                        // BLOCKING MUST BE CORRECTLY SET TO PREVENT AGW THINGS FOR SENDING
                    }
                    else
                    {
                        close_all();
                        Current_State(false);
                    }
                }
                catch (SocketException ex)
                {
                    clsERR.ERR_HND("sck(" + strConnType + ").SendData(" + ex.Message + ")");
                    if (ex.NativeErrorCode == 5) { Current_State(false); }
                    ADD_TO_QUEUE(STRING_THINGS.GetVb_CrLf + "Error whilst sending data: (" + ex.NativeErrorCode + ") " + ex.Message.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf);
                }
                finally
                {
                    // No null check is made here. A null socket throws inside this try, and the
                    // empty catch ignores it.
                    try
                    {
                        // ENSURE DEFAULT STATE
                        tcpTelnet.Blocking = false;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

    }
}
