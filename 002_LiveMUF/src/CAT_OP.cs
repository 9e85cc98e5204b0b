/*
 * Drives a radio over a serial CAT link: callers ask to read its frequency, its mode or both, or
 * to set a frequency, and the replies are parsed into a frequency value and an emission mode that
 * are published through publish_data. Rig settings are cached per caller handle in a static list.
 * CHECK_INSTANCE merges each request's port, line and frequency/mode values into that cache,
 * loading the rig's command strings and reply templates from the cat database the first time a
 * handle is seen. REQUEST_CAT, REQUEST_POLL_CAT and SUBMIT_CAT each start a background thread that
 * ends in IPC_SEND, which picks the serial routine from the cached frequency/mode pair. Replies
 * are parsed in the RS232_PASSBACK handler that the constructor subscribes.
 */
using Live_MUF;
using System;
using System.Collections;
using System.Data;
using System.Threading;

namespace Live_MUF
{
    /// <summary>
    /// Snapshot of one SUBMIT_CAT call, handed to the submit thread through the static cCAT slot;
    /// it has no dAsk field, so SUBMIT_CAT_THREAD passes 0 for that value.
    /// </summary>
    public class CAT_BITS
    {
        public CAT_BITS(string strHandle, string rig_name, DateTime call_date, double data_freq, string data_mode, int dPort, int dBaudRate, double dDataBit, bool dDTR, bool dRTS)
        {
            this.strHandle = strHandle;
            this.rig_name = rig_name;
            this.call_date = call_date;
            this.data_freq = data_freq;
            this.data_mode = data_mode;
            this.dPort = dPort;
            this.dBaudRate = dBaudRate;
            this.dDataBit = dDataBit;
            this.dDTR = dDTR;
            this.dRTS = dRTS;
        }

        internal string strHandle;
        internal string rig_name;
        internal DateTime call_date;
        internal double data_freq;
        internal string data_mode;
        internal int dPort;
        internal int dBaudRate;
        internal double dDataBit;
        internal bool dDTR;
        internal bool dRTS;
    }

    /// <summary>
    /// Cached rig profile for one caller handle: port, line settings and the pending request come
    /// from the caller, while mode codes, command strings and reply templates come from the cat
    /// database row named by rig_name. Because it is a class, the instance GetRigs returns is the
    /// cached entry itself, so edits to it change the cache directly.
    /// </summary>
    public class RIG_STRUCTURE
    {
        public RIG_STRUCTURE(string rig_name, int dPort, int dBaudRate, double dDataBit, int AM, int FM, int USB, int LSB, int CW, string cat_on, string cat_off, string get_freq, string get_freq_POS, string set_freq, string get_mode, string get_mode_POS, string set_mode, string strHandle, DateTime call_date, double data_freq, string data_mode, int dAsk, int USE_HEX, int REV_FREQ, bool DTR, bool RTS)
        {
            this.rig_name = rig_name;
            this.dPort = dPort;
            this.dBaudRate = dBaudRate;
            this.dDataBit = dDataBit;
            this.AM = AM;
            this.FM = FM;
            this.USB = USB;
            this.LSB = LSB;
            this.CW = CW;
            this.cat_on = cat_on;
            this.cat_off = cat_off;
            this.get_freq = get_freq;
            this.get_freq_POS = get_freq_POS;
            this.set_freq = set_freq;
            this.get_mode = get_mode;
            this.get_mode_POS = get_mode_POS;
            this.set_mode = set_mode;
            this.strHandle = strHandle;
            this.call_date = call_date;
            this.data_freq = data_freq;
            this.data_mode = data_mode;
            this.dAsk = dAsk;
            this.USE_HEX = USE_HEX;
            this.REV_FREQ = REV_FREQ;
            this.DTR = DTR;
            this.RTS = RTS;
        }
        public string rig_name;
        public int dPort;
        public int dBaudRate;
        public double dDataBit;
        public int AM;
        public int FM;
        public int USB;
        public int LSB;
        public int CW;
        /// <summary>
        /// cat_on and cat_off are written before and after each exchange with "|" removed and
        /// whitespace trimmed, and are skipped when nothing is left.
        /// </summary>
        public string cat_on;
        public string cat_off;
        public string get_freq;
        /// <summary>
        /// Reply template for frequency: a reply is parsed only when its length without spaces
        /// equals this template's length without "|", and its first and last "*" bound the digits.
        /// </summary>
        public string get_freq_POS;
        /// <summary>
        /// Outgoing frequency pattern: the run of "F" sets the digit layout, its "." marks where
        /// whole units end (also used to split replies), and the text after the last "|" is
        /// appended to the digits as the command suffix.
        /// </summary>
        public string set_freq;
        public string get_mode;
        /// <summary>
        /// Mode reply template: the digits start at its first "*" and their count is its length
        /// without "#" and "|".
        /// </summary>
        public string get_mode_POS;
        public string set_mode;
        public string strHandle;
        public DateTime call_date;
        /// <summary>
        /// data_freq and data_mode together select the action in IPC_SEND: 0 with "-1" reads the
        /// mode, -1 reads the frequency, -2 with "-1" reads both, and a positive value is a
        /// frequency to set.
        /// </summary>
        public double data_freq;
        public string data_mode;
        public int dAsk;
        /// <summary>
        /// USE_HEX is cast to Rs232.TransmissionType when the port object is built; REV_FREQ equal
        /// to 1 makes reply digits be reversed before parsing.
        /// </summary>
        public int USE_HEX;
        public int REV_FREQ;
        public bool DTR;
        public bool RTS;
    }

    /// <summary>
    /// All state here is static, so every CAT_LOGGER instance shares the same threads, queues,
    /// submit slot and rig cache.
    /// </summary>
    public class CAT_LOGGER
    {
        /// <summary>
        /// One thread slot shared by REQUEST_CAT and SUBMIT_CAT, so while either's thread is alive
        /// new calls to both are dropped.
        /// </summary>
        private static Thread thrRig_control;
        /// <summary>
        /// Separate thread slot for REQUEST_POLL_CAT, so a poll can run while a request or submit
        /// thread is busy.
        /// </summary>
        private static Thread thrRig_poll;
        /// <summary>
        /// Queues of cached rig entries waiting for their thread; each is guarded by its own
        /// SyncRoot.
        /// </summary>
        private static Queue queRigFreq_lookup = new Queue();
        private static Queue queRigFreq_poll = new Queue();
        /// <summary>
        /// Single slot holding the latest SUBMIT_CAT arguments for the submit thread; it starts
        /// with placeholder values.
        /// </summary>
        private static CAT_BITS cCAT = new CAT_BITS("", "", DateTime.UtcNow, 0, "", 0, 0, 0, false, false);
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        /// <summary>
        /// Cache of RIG_STRUCTURE entries keyed by strHandle, guarded by its SyncRoot inside
        /// GetRigs.
        /// </summary>
        private static ArrayList arrRigs = new ArrayList();
        /// <summary>
        /// Serializes CHECK_INSTANCE and IPC_SEND, so cache merges and database loads wait while a
        /// serial exchange runs; GetRigs then takes arrRigs.SyncRoot inside it, always in that
        /// order.
        /// </summary>
        private static readonly object objRigLock = new object();

        public CAT_LOGGER()
        {
            // Each construction adds data_pull_RS232_PASSBACK as a handler for RS232_PASSBACK,
            // which is how replies reach the parsing code.
            publish_data.RS232_PASSBACK += new global::Live_MUF.publish_data.RS232_PASSBACKEventHandler(data_pull_RS232_PASSBACK);
        }

        /// <summary>
        /// With bGet true, returns the first cached entry whose strHandle matches, or myval1
        /// unchanged when none does, so callers pass a placeholder with an empty rig_name to detect
        /// a miss. With bGet false, removes the entry for myval1.strHandle and appends myval1,
        /// returning myval1. Errors are logged and myval1 is returned.
        /// </summary>
        static RIG_STRUCTURE GetRigs(string strHandle, RIG_STRUCTURE myval1, bool bGet)
        {
            //  GET OR SET RIG PARAMETERS
            if (bGet)
            {
                //  FILL THE THING'S THING....
                try
                {
                    lock (arrRigs.SyncRoot)
                    {
                        for (int I = 0; (I <= (arrRigs.Count - 1)); I++)
                        {
                            if (((RIG_STRUCTURE)arrRigs[I]).strHandle == strHandle)
                            {
                                myval1 = (RIG_STRUCTURE)arrRigs[I];
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    var a = new ERROR_THINGS();
                    a.ERR_HND("CAT.GetRigs.GET(" + ex.ToString() + ")");
                }
            }
            else
            {
                // SET RIG PARAMETERS
                try
                {
                    lock (arrRigs.SyncRoot)
                    {
                        //  WIPE IT!
                        for (int I = 0; (I <= (arrRigs.Count - 1)); I++)
                        {
                            try
                            {
                                // Errors for a single element in the removal walk are swallowed so
                                // the new entry is still appended.
                                if (((RIG_STRUCTURE)arrRigs[I]).strHandle == myval1.strHandle)
                                    arrRigs.RemoveAt(I);
                            }
                            catch { }
                        }
                        //  INSERT THE THING
                        arrRigs.Add(myval1);
                    }
                }
                catch (Exception ex)
                {
                    var a = new ERROR_THINGS();
                    a.ERR_HND("CAT.GetRigs.SET(" + ex.ToString() + ")");
                }
            }

            return myval1;
        }

        /// <summary>
        /// Builds a new entry from the named rig's database row (mode codes, command strings,
        /// templates, use_hex, rev_freq), keeping the caller's handle, port, line and request
        /// values and stamping call_date with the current UTC time. With no matching row the input
        /// comes back unchanged; on any error it logs and returns null.
        /// </summary>
        RIG_STRUCTURE READ_RIG(RIG_STRUCTURE Rig_type)
        {
            try
            {
                RIG_STRUCTURE returnVal = Rig_type;
                var dbConn = new ADO_SQLite();
                DataTableReader Reader = null;
                // Only the query key and the rig name are passed to SET_SQL; every other slot is
                // empty.
                var strSQL = clsADO_SQL_STRING.SET_SQL("1075q", Rig_type.rig_name, "", "", "", "", "", "", "", "", "");

                Reader = dbConn.EXECUTE_SQL(strSQL, ADO_BASE.DataBaseType.cat);
                if (Reader.HasRows)
                {
                    if (Reader.Read())
                    {
                        returnVal = new RIG_STRUCTURE(Convert.ToString(Reader["rig_name"]), Rig_type.dPort, Rig_type.dBaudRate, Convert.ToDouble(Rig_type.dDataBit), Convert.ToInt32(Reader["AM"]), Convert.ToInt32(Reader["FM"]), Convert.ToInt32(Reader["USB"]), Convert.ToInt32(Reader["LSB"]), Convert.ToInt32(Reader["CW"]), Convert.ToString(Reader["cat_on"]), Convert.ToString(Reader["cat_off"]), Convert.ToString(Reader["GET_FREQ"]), Convert.ToString(Reader["GET_FREQ_POS"]), Convert.ToString(Reader["set_freq"]), Convert.ToString(Reader["GET_MODE"]), Convert.ToString(Reader["GET_MODE_POS"]), Convert.ToString(Reader["set_mode"]), Rig_type.strHandle, DateTime.UtcNow, Rig_type.data_freq, Rig_type.data_mode, Rig_type.dAsk, Convert.ToInt32(Reader["use_hex"]), Convert.ToInt32(Reader["rev_freq"]), Rig_type.DTR, Rig_type.RTS);
                    }
                }
                Reader.Close();
                Reader = null;

                return returnVal;
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.READ_RIG(" + ex.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Merges one request into the cache under objRigLock and returns the cached entry. An
        /// uncached handle, seen as the placeholder's empty rig_name, is filled from the database
        /// via READ_RIG. A cached handle only takes the new rig_name, so its command strings stay
        /// as first loaded. The entry is written back with GetRigs, which moves it to the end of
        /// the list. Errors log and return null.
        /// </summary>
        RIG_STRUCTURE CHECK_INSTANCE(string strHandle, string rig_name, DateTime call_date, double data_freq, string data_mode, int dPort, int dBaudRate, double dDataBit, int dAsk, bool RTS, bool DTR)
        {
            try
            {
                lock (objRigLock)
                {
                RIG_STRUCTURE returnVal = default;
                // Placeholder carrying the caller's handle and an empty rig_name; if GetRigs finds
                // nothing it comes back unchanged and the empty name leads to the database branch.
                var rgTempStruc = new RIG_STRUCTURE("", 1, 1, 1, 1, 1, 1, 1, 1, "", "", "", "", "", "", "", "", strHandle, DateTime.UtcNow, 1, "", 1, 1, 1, false, false);
                
                returnVal = GetRigs(strHandle, rgTempStruc, true); 
                // When a cached entry was found these writes change it in place, before the
                // write-back below.
                returnVal.call_date = call_date;
                returnVal.data_freq = data_freq;
                returnVal.data_mode = data_mode;
                returnVal.dPort = dPort;
                returnVal.dBaudRate = dBaudRate;
                returnVal.dDataBit = dDataBit;
                returnVal.dAsk = dAsk;
                returnVal.DTR = DTR;
                returnVal.RTS = RTS;

                if (String.IsNullOrEmpty(returnVal.rig_name))
                {
                    returnVal.rig_name = rig_name;
                    returnVal = READ_RIG(returnVal);
                }
                else
                    returnVal.rig_name = rig_name;

                // Stores the result under the handle, replacing any earlier entry; when READ_RIG
                // built a new object, this is what puts it in the cache.
                GetRigs(strHandle, returnVal, false); 

                return returnVal;
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.CHECK_INSTANCE(" + ex.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Queues one request and starts a background thread to serve it. If the shared control
        /// thread is still alive, the call returns without merging or queuing anything. Otherwise
        /// the merged entry from CHECK_INSTANCE is enqueued before the thread starts, so
        /// REQUEST_CAT_THREAD finds it waiting.
        /// </summary>
        public void REQUEST_CAT(string strHandle, string rig_name, DateTime call_date, double data_freq, string data_mode, int dPort, int dBaudRate, double dDataBit, int dAsk, bool RTS, bool DTR)
        {

            try
            {
                if (thrRig_control != null)
                {
                    if (!thrRig_control.IsAlive)
                    {
                        lock (queRigFreq_lookup.SyncRoot)
                        {
                            queRigFreq_lookup.Enqueue(CHECK_INSTANCE(strHandle, rig_name, call_date, data_freq, data_mode, dPort, dBaudRate, dDataBit, dAsk, RTS, DTR));
                        }
                        thrRig_control = new Thread(new ThreadStart(delegate
                        {
                            REQUEST_CAT_THREAD();
                        }));
                        thrRig_control.IsBackground = true;
                        thrRig_control.Priority = APP_THINGS.GetPriority("CALC");
                        thrRig_control.Start();
                    }
                }
                else
                {
                    // First call: no thread has been created yet, so the same enqueue-and-start
                    // steps run unconditionally.
                    lock (queRigFreq_lookup.SyncRoot)
                    {
                        queRigFreq_lookup.Enqueue(CHECK_INSTANCE(strHandle, rig_name, call_date, data_freq, data_mode, dPort, dBaudRate, dDataBit, dAsk, RTS, DTR));
                    }
                    thrRig_control = new Thread(new ThreadStart(delegate
                    {
                        REQUEST_CAT_THREAD();
                    }));
                    thrRig_control.IsBackground = true;
                    thrRig_control.Priority = APP_THINGS.GetPriority("CALC");
                    thrRig_control.Start();
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.REQUEST_CAT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Moves queued entries into a local list under the queue lock and releases it before any
        /// serial traffic. IPC_SEND then looks each entry up again by handle, so it acts on
        /// whatever the cache holds at that moment.
        /// </summary>
        void REQUEST_CAT_THREAD()
        {
            try
            {
                ArrayList arrHolder = new ArrayList();

                // Same lock the enqueuing side takes, so no entry is added while entries are being
                // moved out.
                lock (queRigFreq_lookup.SyncRoot)
                {
                    for (int I = 0; (I <= (queRigFreq_lookup.Count - 1)); I++)
                    {
                        arrHolder.Add(queRigFreq_lookup.Dequeue());
                    }
                }

                for (int I = 0; (I <= (arrHolder.Count - 1)); I++)
                {
                    RIG_STRUCTURE mIPC_RIG = (RIG_STRUCTURE)arrHolder[I];
                    IPC_SEND(mIPC_RIG.strHandle);
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.REQUEST_CAT_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Same pattern as REQUEST_CAT but with its own thread slot and queue; a poll arriving
        /// while the poll thread is alive is dropped.
        /// </summary>
        public void REQUEST_POLL_CAT(string strHandle, string rig_name, DateTime call_date, double data_freq, string data_mode, int dPort, int dBaudRate, double dDataBit, int dAsk, bool RTS, bool DTR)
        {
            try
            {
                if (thrRig_poll != null)
                {
                    if (!thrRig_poll.IsAlive)
                    {
                        lock (queRigFreq_poll.SyncRoot)
                        {
                            queRigFreq_poll.Enqueue(CHECK_INSTANCE(strHandle, rig_name, call_date, data_freq, data_mode, dPort, dBaudRate, dDataBit, dAsk, RTS, DTR));
                        }
                        thrRig_poll = new Thread(new ThreadStart(delegate {
                            REQUEST_POLL_CAT_THREAD();
                        }));
                        thrRig_poll.IsBackground = true;
                        thrRig_poll.Priority = APP_THINGS.GetPriority("CALC");
                        thrRig_poll.Start();
                    }
                }
                else
                {
                    lock (queRigFreq_poll.SyncRoot)
                    {
                        queRigFreq_poll.Enqueue(CHECK_INSTANCE(strHandle, rig_name, call_date, data_freq, data_mode, dPort, dBaudRate, dDataBit, dAsk, RTS, DTR));
                    }
                    thrRig_poll = new Thread(new ThreadStart(delegate {
                        REQUEST_POLL_CAT_THREAD();
                    }));
                    thrRig_poll.IsBackground = true;
                    thrRig_poll.Priority = APP_THINGS.GetPriority("CALC");
                    thrRig_poll.Start();
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.REQUEST_CAT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Forwards only the three read requests to IPC_SEND; a positive frequency, which IPC_SEND
        /// would treat as a set, is never sent from here. It sleeps 500 ms after every entry, sent
        /// or not, spacing out exchanges with the rig.
        /// </summary>
        void REQUEST_POLL_CAT_THREAD()
        {
            try
            {
                ArrayList arrHolder = new ArrayList();

                lock (queRigFreq_poll.SyncRoot)
                {
                    for (int I = 0; (I <= (queRigFreq_poll.Count - 1)); I++)
                    {
                        arrHolder.Add(queRigFreq_poll.Dequeue());
                    }
                }

                for (int I = 0; (I <= (arrHolder.Count - 1)); I++)
                {
                    RIG_STRUCTURE mIPC_RIG = (RIG_STRUCTURE)arrHolder[I];
                    if (mIPC_RIG.data_freq == 0 & mIPC_RIG.data_mode == "-1")
                        IPC_SEND(mIPC_RIG.strHandle);
                    else if (mIPC_RIG.data_freq == -1 & String.IsNullOrEmpty(mIPC_RIG.data_mode))
                        IPC_SEND(mIPC_RIG.strHandle);
                    else if (mIPC_RIG.data_freq == -2 & mIPC_RIG.data_mode == "-1")
                        IPC_SEND(mIPC_RIG.strHandle);

                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.REQUEST_CAT_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Stores the arguments in cCAT and starts the submit thread under the same rule as
        /// REQUEST_CAT: nothing happens while the control thread is alive. DTR and RTS arrive here
        /// in the opposite order from REQUEST_CAT, and CAT_BITS keeps them by name.
        /// </summary>
        public void SUBMIT_CAT(string strHandle, string rig_name, DateTime call_date, double data_freq, string data_mode, int dPort, int dBaudRate, double dDataBit, int dAsk, bool DTR, bool RTS)
        {
            try
            {
                if (thrRig_control != null)
                {
                    if (!thrRig_control.IsAlive)
                    {
                        cCAT = new CAT_BITS(strHandle, rig_name, call_date, data_freq, data_mode, dPort, dBaudRate, dDataBit, DTR, RTS);
                        thrRig_control = new Thread(new ThreadStart(delegate
                        {
                            SUBMIT_CAT_THREAD();
                        }));
                        thrRig_control.IsBackground = true;
                        thrRig_control.Priority = APP_THINGS.GetPriority("CALC"); ;
                        thrRig_control.Start();
                    }
                }
                else
                {
                    cCAT = new CAT_BITS(strHandle, rig_name, call_date, data_freq, data_mode, dPort, dBaudRate, dDataBit, DTR, RTS);
                    thrRig_control = new Thread(new ThreadStart(delegate
                    {
                        SUBMIT_CAT_THREAD();
                    }));
                    thrRig_control.IsBackground = true;
                    thrRig_control.Priority = APP_THINGS.GetPriority("CALC");
                    thrRig_control.Start();
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.REQUEST_CAT(" + ex.ToString() + ")");
            }
        }

        void SUBMIT_CAT_THREAD()
        {
            try
            {
                // RTS and DTR are passed in CHECK_INSTANCE's RTS-then-DTR order; if CHECK_INSTANCE
                // returns null, the next line throws and the catch logs it.
                RIG_STRUCTURE mIPC_RIG = CHECK_INSTANCE(cCAT.strHandle, cCAT.rig_name, cCAT.call_date, cCAT.data_freq, cCAT.data_mode, cCAT.dPort, cCAT.dBaudRate, cCAT.dDataBit, 0, cCAT.dRTS, cCAT.dDTR);
                
                IPC_SEND(mIPC_RIG.strHandle);
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.REQUEST_CAT_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs the serial exchange for one handle while holding objRigLock. Pairs outside the four
        /// dispatch cases, such as 0 with a mode other than "-1" or any other negative value, send
        /// nothing.
        /// </summary>
        void IPC_SEND(string strHandle)
        {
            try
            {
                RIG_STRUCTURE rgTempStruc = new RIG_STRUCTURE("", 1, 1, 1, 1, 1, 1, 1, 1, "", "", "", "", "", "", "", "", strHandle, DateTime.UtcNow, 1, "", 1, 1, 1, false, false);
                lock (objRigLock)
                {
                var mIPC_RIG = GetRigs(strHandle, rgTempStruc, true);

                // An empty name means GetRigs returned the placeholder, so the handle has no
                // cached rig and nothing is sent.
                if (mIPC_RIG.rig_name.Length > 0)
                {
                    // Order matters: -1 selects a frequency read whatever data_mode holds, and the
                    // positive test comes last. Example: data_freq 7.1 goes to SUBMIT_FREQ, -2
                    // with "-1" to RETURN_FREQ_MODE.
                    if (mIPC_RIG.data_freq == 0 & mIPC_RIG.data_mode == "-1")
                        RETURN_MODE(mIPC_RIG);
                    else if (mIPC_RIG.data_freq == -1)
                        RETURN_FREQ(mIPC_RIG);
                    else if (mIPC_RIG.data_freq == -2 & mIPC_RIG.data_mode == "-1")
                        RETURN_FREQ_MODE(mIPC_RIG);
                    else if (mIPC_RIG.data_freq > 0)
                        SUBMIT_FREQ(mIPC_RIG);
                }
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.IPC_SEND(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Sends cat_on, get_freq and cat_off in that order, each tagged Get_Freq, and only if the
        /// port opens; this method reads nothing back itself, and parsed values are published from
        /// data_pull_RS232_PASSBACK.
        /// </summary>
        void RETURN_FREQ(RIG_STRUCTURE mIPC_RIG)
        {
            try
            {
                // The port name is "COM" plus dPort, e.g. dPort 3 gives "COM3"; the other
                // constructor values come from the cached entry apart from the literal 8.
                Rs232 Rs232 = new Rs232(mIPC_RIG.dBaudRate, mIPC_RIG.dDataBit, 8, (Rs232.TransmissionType)mIPC_RIG.USE_HEX, "COM" + mIPC_RIG.dPort.ToString(), mIPC_RIG.DTR, mIPC_RIG.RTS);

                if (Rs232.OpenPort())
                {
                    // 10 ENABLE CAT CONTROL
                    if (mIPC_RIG.cat_on.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.cat_on.Replace("|", "").Trim(), Rs232.dataType.Get_Freq, mIPC_RIG, false);
                    //  20 GET FREQUENCY
                    if (mIPC_RIG.get_freq.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.get_freq.Replace("|", "").Trim(), Rs232.dataType.Get_Freq, mIPC_RIG, false);
                    //  30 DISABLE CAT CONTROL
                    if (mIPC_RIG.cat_off.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.cat_off.Replace("|", "").Trim(), Rs232.dataType.Get_Freq, mIPC_RIG, false);

                    Rs232.ClosePort();
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.IPC_SEND(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Mode counterpart of RETURN_FREQ: sends cat_on, get_mode and cat_off, each tagged
        /// Get_mode.
        /// </summary>
        public void RETURN_MODE(RIG_STRUCTURE mIPC_RIG)
        {
            try
            {
                Rs232 Rs232 = new Rs232(mIPC_RIG.dBaudRate, mIPC_RIG.dDataBit, 8, (Rs232.TransmissionType)mIPC_RIG.USE_HEX, "COM" + mIPC_RIG.dPort.ToString(), mIPC_RIG.DTR, mIPC_RIG.RTS);

                if (Rs232.OpenPort())
                {
                    // 10 ENABLE CAT CONTROL
                    if (mIPC_RIG.cat_on.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.cat_on.Replace("|", "").Trim(), Rs232.dataType.Get_mode, mIPC_RIG, false);
                    //  20 GET MODE
                    if (mIPC_RIG.get_mode.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.get_mode.Replace("|", "").Trim(), Rs232.dataType.Get_mode, mIPC_RIG, false);
                    //  30 DISABLE CAT CONTROL
                    if (mIPC_RIG.cat_off.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.cat_off.Replace("|", "").Trim(), Rs232.dataType.Get_mode, mIPC_RIG, false);

                    Rs232.ClosePort();
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.RETURN_MODE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Reads frequency and mode in one port session: cat_on and get_freq tagged Get_Freq, then
        /// get_mode and cat_off tagged Get_mode. Only the two query writes pass true as the last
        /// WriteData argument, while the single reads pass false throughout.
        /// </summary>
        void RETURN_FREQ_MODE(RIG_STRUCTURE mIPC_RIG)
        {
            try
            {
                Rs232 Rs232 = new Rs232(mIPC_RIG.dBaudRate, mIPC_RIG.dDataBit, 8, (Rs232.TransmissionType)mIPC_RIG.USE_HEX, "COM" + mIPC_RIG.dPort.ToString(), mIPC_RIG.DTR, mIPC_RIG.RTS);

                if (Rs232.OpenPort())
                {
                    // 10 ENABLE CAT CONTROL
                    if (mIPC_RIG.cat_on.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.cat_on.Replace("|", "").Trim(), Rs232.dataType.Get_Freq, mIPC_RIG, false);
                    //  20 GET FREQUENCY
                    if (mIPC_RIG.get_freq.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.get_freq.Replace("|", "").Trim(), Rs232.dataType.Get_Freq, mIPC_RIG, true);
                    //  22 GET MODE
                    if (mIPC_RIG.get_mode.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.get_mode.Replace("|", "").Trim(), Rs232.dataType.Get_mode, mIPC_RIG, true);
                    //  30 DISABLE CAT CONTROL
                    if (mIPC_RIG.cat_off.Replace("|", "").Trim().Length > 0)
                        Rs232.WriteData(mIPC_RIG.cat_off.Replace("|", "").Trim(), Rs232.dataType.Get_mode, mIPC_RIG, false);

                    Rs232.ClosePort();
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.RETURN_FREQ_MODE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Formats data_freq with the digit layout from set_freq, appends set_freq's last "|"
        /// segment, and writes that command between cat_on and cat_off, all tagged Set_Freq.
        /// </summary>
        void SUBMIT_FREQ(RIG_STRUCTURE mIPC_RIG)
        {
            try
            {
                Rs232 Rs232 = new Rs232(mIPC_RIG.dBaudRate, mIPC_RIG.dDataBit, 8, (Rs232.TransmissionType)mIPC_RIG.USE_HEX, "COM" + mIPC_RIG.dPort.ToString(), mIPC_RIG.DTR, mIPC_RIG.RTS);

                string[] arrStats = mIPC_RIG.set_freq.Split(Convert.ToChar("|")); //STOP BIT
                int intBit = (-1);
                string StrFreqBit, str_Freq;

                // Leaves intBit at the last index of arrStats; Split always returns at least one
                // element, so intBit is at least 0, e.g. "FFF.FF|X" splits into two parts and
                // intBit becomes 1.
                for (int I = 0; (I <= (arrStats.GetUpperBound(0))); I++)
                {
                    if (arrStats.Length > 0)
                        intBit = (intBit + 1);
                }

                //  CLEAN-UP SET FREQ STRING
                StrFreqBit = mIPC_RIG.set_freq.Substring(mIPC_RIG.set_freq.IndexOf("F"), mIPC_RIG.set_freq.LastIndexOf("F") + 1).Replace("F", "0").Replace("|", "").Replace(".", ".0");
                // The pattern above takes LastIndexOf("F")+1 characters starting at the first F,
                // so when set_freq starts with an F it spans through the last F: "FFF.FF|X" gives
                // "FFF.FF", then "000.00", then "000.000" once "." becomes ".0". A set_freq with
                // no F makes Substring throw, which is logged. After NUMBER_TO_STR formats
                // data_freq with that pattern, dots and commas are removed so the command carries
                // no separators.
                str_Freq = STRING_THINGS.NUMBER_TO_STR(mIPC_RIG.data_freq, StrFreqBit).Replace(".", "").Replace(",", "");

                if (intBit > -1)
                {
                    // Digits first, then the last set_freq segment, e.g. the formatted digits
                    // followed by "X" for the pattern above.
                    string strCommand = str_Freq + arrStats[intBit];
                    if (Rs232.OpenPort())
                    {
                        // 10 ENABLE CAT CONTROL
                        if (mIPC_RIG.cat_on.Replace("|", "").Trim().Length > 0)
                            Rs232.WriteData(mIPC_RIG.cat_on.Replace("|", "").Trim(), Rs232.dataType.Set_Freq, mIPC_RIG, false);
                        //  20 SET FREQUENCY
                            Rs232.WriteData(strCommand, Rs232.dataType.Set_Freq, mIPC_RIG, false);
                        // 30 DISABLE CAT CONTROL
                        if (mIPC_RIG.cat_off.Replace("|", "").Trim().Length > 0)
                            Rs232.WriteData(mIPC_RIG.cat_off.Replace("|", "").Trim(), Rs232.dataType.Set_Freq, mIPC_RIG, false);
                        
                        Rs232.ClosePort();
                    }
                }
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.SUBMIT_FREQ(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// The mode string is tested first: it is parsed when its length without spaces equals
        /// get_mode_POS without "|". Only when it does not fit is the frequency string tested
        /// against get_freq_POS the same way. A reply fitting neither template is ignored.
        /// </summary>
        void data_pull_RS232_PASSBACK(string myfreq, string mymode, RIG_STRUCTURE mIPC_RIG)
        {
            try
            {
                if (mymode.Replace(" ", "").Length == mIPC_RIG.get_mode_POS.Replace("|", "").Length)
                {
                    // RIG, RITX, RORX
                    ////////////////////RIG
                    string myval = RIG_MODE(Convert.ToString(Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(mymode.Replace(" ", "").Substring(mIPC_RIG.get_mode_POS.Replace("|", "").IndexOf("*"), mIPC_RIG.get_mode_POS.Replace("#", "").Replace("|", "").Length)))));
                    // The digits start at the first "*" of get_mode_POS, and their count is its
                    // length without "#" and "|": template "##**" with reply "AB02" takes "02".
                    // The number becomes an int, then a name through RIG_MODE, then an emission
                    // code through MODE_CHECKER, so code 2 gives "CW" and then "A1A"; names such
                    // as "CW-R" have no emission code and are published as "".
                    publish_data.Raise_LOGGER_MODE_FROM_CAT(MODE_CHECKER(myval), mIPC_RIG.strHandle, false);
                    
                }
                else if (myfreq.Replace(" ", "").Length == mIPC_RIG.get_freq_POS.Replace("|", "").Length)
                {
                    ////////////////////////RIT
                    string[] strString = new string[2];
                    // Both halves start as the full reply with spaces removed.
                    strString[0] = myfreq.Replace(" ", "");
                    strString[1] = myfreq.Replace(" ", "");
                    // Whole part: from the first "*" of get_freq_POS, as many characters as
                    // set_freq has before its "." (ignoring "|"). Example: template "*******",
                    // set_freq "FFF.FFFF|X" and reply "1234567" give "123".
                    strString[0] = strString[0].Substring(mIPC_RIG.get_freq_POS.Replace("|", "").IndexOf("*"), mIPC_RIG.set_freq.Replace("|", "").IndexOf("."));
                    // Fraction part: from the reply index of that "." through the template's last
                    // "*"; in the example Substring(3, 4) gives "4567", so the value parsed is
                    // 123.4567.
                    strString[1] = strString[1].Substring(mIPC_RIG.set_freq.Replace("|", "").IndexOf("."), (mIPC_RIG.get_freq_POS.Replace("|", "").LastIndexOf("*") + 1) - mIPC_RIG.set_freq.Replace("|", "").IndexOf("."));
                    
                    double myval = 0;
                    if (mIPC_RIG.REV_FREQ == 1)
                    {
                        // In the example, "1234567" reversed is "7654321", and the dot after three
                        // characters gives "765.4321".
                        STRING_THINGS stringthings = new STRING_THINGS();
                        // With REV_FREQ set, the joined digits are reversed and the dot is then
                        // placed at the same split point before parsing.
                        myval = NUMBER_THINGS.STR_TO_NUM(stringthings.REVERSE_STRING(strString[0] + strString[1]).Insert(strString[0].Length, "."));
                    }
                    else                    
                        myval = NUMBER_THINGS.STR_TO_NUM(strString[0] + "." + strString[1]);
                    

                    publish_data.Raise_LOGGER_FREQ_FROM_CAT(myval, mIPC_RIG.strHandle, false);
                }
            }
            catch (Exception ex)
            {
                // A reply too short for the template offsets makes Substring throw, and the error
                // is logged here.
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.data_pull_RS232_PASSBACK(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Maps a mode name, ignoring case, to its ITU emission designator: USB and LSB to J3E, CW
        /// to A1A, AM to A3E, FM to F3E; any other name, including the narrow and reverse names
        /// from RIG_MODE, gives "".
        /// </summary>
        string MODE_CHECKER(string strMode)
        {
            strMode = strMode.ToUpper();
            if (strMode == "USB" | strMode == "LSB")
                return "J3E";
            else if (strMode == "CW")
                return "A1A";
            else if (strMode == "AM")
                return "A3E";
            else if (strMode == "FM")
                return "F3E";
            else
                return "";
        }
        /// <summary>
        /// Two-way table between the rig's numeric mode codes and mode names: a code returns its
        /// name and a name returns its code, e.g. "1" gives "USB" and "usb" gives "1" after
        /// upper-casing. Unlisted values give ""; a null input throws on ToUpper, is logged, and
        /// also gives "".
        /// </summary>
        public string RIG_MODE(string strMode)
        {
            try
            {
                strMode = strMode.ToUpper();
                if (strMode == "0")
                    return "LSB";
                if (strMode == "LSB")
                    return "0";
                if (strMode == "1")
                    return "USB";
                if (strMode == "USB")
                    return "1";
                if (strMode == "2")
                    return "CW";
                if (strMode == "CW")
                    return "2";
                if (strMode == "3")
                    return "CW-R";
                if (strMode == "CW-R")
                    return "3";
                if (strMode == "4")
                    return "AM";
                if (strMode == "AM")
                    return "4";
                    if (strMode == "8")
                    return "FM";
                    if (strMode == "FM")
                    return "8";
                    if (strMode == "82")
                    return "CW(N)";
                    if (strMode == "CW(N)")
                    return "82";
                    if (strMode == "83")
                    return "CW(N)-R";
                    if (strMode == "CW(N)-R")
                    return "83";
                    if (strMode == "84")
                    return "AM(N)";
                    if (strMode == "AM(N)")
                    return "84";
                    if (strMode == "88")
                    return "FM(N)";
                    if (strMode == "FM(N)")
                    return "88";
                    return "";
            }
            catch (Exception ex)
            {
                var a = new ERROR_THINGS();
                a.ERR_HND("CAT.RIG_MODE(" + ex.ToString() + ")");
                return "";
            }
        }

    }

}
