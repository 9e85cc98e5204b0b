/*
 * Drives a radio over a serial CAT link and also stores CAT memory rows in a database.
 * OPEN_COMM_CAT opens the port, sends the enable command and starts a background thread that keeps
 * polling meter, frequency and mode. Results leave the class only through the four events, which
 * are raised on worker threads; the enable_* delegates match the Label and Panel helpers, so those
 * helpers can be invoked on the UI thread. Frequency, mode and sweep requests copy their arguments
 * into fields and run on a new thread, and all workers take turns on the port through the
 * blnBlocker flag. CLOSE_COMM_CAT stops polling, sends the disable command and closes the port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Live_MUF
{
    public class Cls_FT847
    {
        /// <summary>
        /// Port object that OPEN_COMM_CAT replaces on every call; every worker thread reads and
        /// writes through the myRs232 property.
        /// </summary>
        private Rs232 _myRs232;

        public struct VFO_B
        {
            public string mode;
            public double freq;
        }


        public struct VFO_C
        {
            public string mode;
            public string freq;
            public string sSpan;
            public string sStep;
            public string sPause;
        }



        public delegate void S_MeterUpdateEventHandler(int strData);
        private S_MeterUpdateEventHandler S_MeterUpdateEvent;
        public delegate void FreqUpdateEventHandler(double strData);
        private FreqUpdateEventHandler FreqUpdateEvent;
        public delegate void ModeUpdateEventHandler(string strData);
        private ModeUpdateEventHandler ModeUpdateEvent;
        /// <summary>
        /// ScanData carries the frequency decoded from the radio's reply, not the loop value that
        /// was requested, together with the raw meter byte.
        /// </summary>
        public delegate void ScanDataEventHandler(double freq, int sStrngth);
        private ScanDataEventHandler ScanDataEvent;
        /// <summary>
        /// The polling thread loops while this is true; Stop_S_METER clears it, and the poller
        /// notices at its next loop test or inside its reply waits.
        /// </summary>
        private bool blnS_Meter = false;
        /// <summary>
        /// Turn-taking flag shared by all workers: each waits while it is true, sets it before
        /// touching the port and clears it afterwards, including on its error paths.
        /// </summary>
        private bool blnBlocker = false;
        /// <summary>
        /// Overwritten by every START_* call and by Start_S_METER, so it only refers to the most
        /// recently started worker.
        /// </summary>
        private System.Threading.Thread thrFT847;
        /// <summary>
        /// strModeSet and dblFreqSet carry arguments into worker threads; a second START_* call
        /// made before the worker has read them replaces the values.
        /// </summary>
        private string strModeSet = "";
        private double dblFreqSet = 0;
        private int intSleeper;
        private double dblFreqScanStart = 0;
        private double dblFreqScanFinish = 0;
        private string strModeScan = "";
        private double dblFreqScanOriginal = 0;
        private string strModeScanOriginal = "";
        private double scanStep = 0;
        /// <summary>
        /// Set when a sweep begins and cleared only after the post-sweep pause, so callers can tell
        /// that a sweep or its pause is still running.
        /// </summary>
        public bool blnScanStart = false;
        private int dblFreqScanPause = 0;
        /// <summary>
        /// Read at sweep entry, inside every reply wait and after each step; nothing in this class
        /// clears it, so once set, later sweeps return at once until the caller resets it.
        /// </summary>
        public bool KILL_BANDSCAN = false;

        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();


        /// <summary>
        /// Strips dots and commas and treats the remaining digits as hertz, e.g. "14.074.000" gives
        /// 14074000 / 1000000 = 14.074 MHz; a null string throws and is returned as 0.
        /// </summary>
        public double Convert_strFreq_To_Double(string disp)
{
    try
    {
    	return Conversion.Val(disp.Replace(".", "").Replace(",", ""))/1000000;
    }
    catch(Exception ex)
    {
    	return 0;
    }

}

public virtual Rs232 myRs232
{
	get
	{
		return this._myRs232;
	}
	// The setter is synchronized on the instance, so concurrent assignments are serialized; the
	// getter is not.
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	set
	{
		this._myRs232 = value;
	}
}

        /// <summary>
        /// Custom accessors combine and remove handlers under an instance lock; raising code checks
        /// the backing field for null before each call.
        /// </summary>
        public event S_MeterUpdateEventHandler S_MeterUpdate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                S_MeterUpdateEvent = (S_MeterUpdateEventHandler)System.Delegate.Combine(S_MeterUpdateEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                S_MeterUpdateEvent = (S_MeterUpdateEventHandler)System.Delegate.Remove(S_MeterUpdateEvent, value);
            }
        }
        public event FreqUpdateEventHandler FreqUpdate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                FreqUpdateEvent = (FreqUpdateEventHandler)System.Delegate.Combine(FreqUpdateEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                FreqUpdateEvent = (FreqUpdateEventHandler)System.Delegate.Remove(FreqUpdateEvent, value);
            }
        }
        public event ModeUpdateEventHandler ModeUpdate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ModeUpdateEvent = (ModeUpdateEventHandler)System.Delegate.Combine(ModeUpdateEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ModeUpdateEvent = (ModeUpdateEventHandler)System.Delegate.Remove(ModeUpdateEvent, value);
            }
        }
        public event ScanDataEventHandler ScanData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ScanDataEvent = (ScanDataEventHandler)System.Delegate.Combine(ScanDataEvent, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ScanDataEvent = (ScanDataEventHandler)System.Delegate.Remove(ScanDataEvent, value);
            }
        }

        /// <summary>
        /// Builds a fresh port with two stop bits and no parity; the caller chooses only port,
        /// baud, data bits and timeout. Any exception while opening or sending the enable command
        /// makes the result false.
        /// </summary>
        public bool OPEN_COMM_CAT(int cmmPt, int baud, int dtbt, int tmout)
        {
            myRs232 = new Rs232();
        	try
        	{
                myRs232.Port = cmmPt;
                myRs232.BaudRate = baud;
                myRs232.DataBit = dtbt;
                myRs232.StopBit = Rs232.DataStopBit.StopBit_2;
                myRs232.Parity = Rs232.DataParity.Parity_None;
                myRs232.Timeout = tmout;
                myRs232.Open();
                // DTR and RTS are driven low, then the code waits 100 ms before the first command
                // is written.
                myRs232.Dtr = false;
                myRs232.Rts = false;
                System.Threading.Thread.Sleep(100);
                return (CAT_OPEN(myRs232) == true) ? true : false;

        	}
        	catch(Exception ex)
        	{
        		return false;
        	}
        }

        private bool CAT_OPEN(Rs232 crs232)
        {
            byte[] com  ;

            try
            {
                blnBlocker = true;
                // Both buffers are cleared so that leftover bytes do not sit in front of the
                // five-byte enable command.
                crs232.PurgeBuffer(Rs232.PurgeBuffers.RXClear | Rs232.PurgeBuffers.TxClear);
                com  = new byte[] { Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0) };
                crs232.Write(com);
                blnBlocker = false;
                // Polling starts only after blnBlocker is cleared, otherwise the new poller would
                // skip every turn.
                Start_S_METER();
                return true;
            }
            catch (Exception ex)
            {
                blnBlocker = false;
                return false;
            }
        }

        public bool CLOSE_COMM_CAT()
        {
            try
            {
                // Stop_S_METER only clears a flag, so the poller may still be mid-exchange when
                // the disable command is written; the 100 ms sleep comes before the port is
                // closed.
                Stop_S_METER();
                CAT_CLOSE(myRs232);
                System.Threading.Thread.Sleep(100);
                myRs232.Close();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the five-byte disable command; errors are swallowed so that CLOSE_COMM_CAT still
        /// goes on to close the port.
        /// </summary>
        private void CAT_CLOSE(Rs232 crs232)
        {
            byte[] com;
            try
            {
                crs232.PurgeBuffer(Rs232.PurgeBuffers.RXClear | Rs232.PurgeBuffers.TxClear);
                com = new byte[] { Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(128) };
                crs232.Write(com);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Each call starts a new background poller; calling it while one is already running leaves
        /// two pollers sharing blnBlocker.
        /// </summary>
        private void Start_S_METER()
        {
            blnS_Meter = true;
            thrFT847 = new Thread(new ThreadStart(S_METER_FREQ_LOOKUP));
            thrFT847.IsBackground = true;
            thrFT847.Priority = ThreadPriority.Normal;
            thrFT847.Start();
        }

        public void Stop_S_METER()
        {
            blnS_Meter = false;
        }

        /// <summary>
        /// Stores the frequency in MHz and returns at once; the write happens later on a background
        /// thread.
        /// </summary>
        public void START_FREQ(double dblFreq)
        {
            dblFreqSet = 0;
            dblFreqSet = dblFreq;
            thrFT847 = new Thread(new ThreadStart(SET_FREQ));
            thrFT847.IsBackground = true;
            thrFT847.Priority = ThreadPriority.Normal;
            thrFT847.Start();
        }

        private void SET_FREQ()
        {
            byte[] com;
            try
            {
                // Polls every 5 ms until no other worker holds the port; there is no timeout.
                while (blnBlocker == true)
                    Thread.Sleep(5);

                blnBlocker = true;
                // Formats to eight digits with the separator removed, e.g. 14.074 becomes
                // "014.07400" and then "01407400"; values from 0 up to below 1000 MHz give exactly
                // eight digits.
                string st = Strings.Format((object)dblFreqSet, "000.00000").Replace(".", "").Replace(",", "");
                myRs232.PurgeBuffer(Rs232.PurgeBuffers.TxClear);
                // Each digit pair is parsed as hex, producing packed BCD: "01407400" becomes 0x01
                // 0x40 0x74 0x00, followed by the 0x01 command byte.
                com = new byte[]{ Convert.ToByte(st.Substring(0,2),16), Convert.ToByte(st.Substring(2,2),16), Convert.ToByte(st.Substring(4,2),16), Convert.ToByte(st.Substring(6,2),16), Convert.ToByte("01", 16) };
                myRs232.Write(com);
            }
            catch (Exception ex)
            {
                // Returning from the catch still runs the finally block, so the flag is released
                // even when formatting or writing fails.
                return;
            }
            finally
            {
                blnBlocker = false;
            }
        }

        /// <summary>
        /// Same pattern as START_FREQ: store the mode name, then send it on a new thread.
        /// </summary>
        public void START_MODE(string strMode)
        {
            strModeSet = "";
            strModeSet = strMode;
            thrFT847 = new Thread(new ThreadStart(SET_MODE));
            thrFT847.IsBackground = true;
            thrFT847.Priority = ThreadPriority.Normal;
            thrFT847.Start();
        }

        private void SET_MODE()
        {
            byte[] com;
            try
            {
                while (blnBlocker == true)
                    Thread.Sleep(10);

                blnBlocker = true;
                System.Threading.Thread.Sleep(5);
                myRs232.PurgeBuffer(Rs232.PurgeBuffers.TxClear);
                // RIG_MODE turns a name into its code, which is parsed as hex, e.g. "CW(N)"
                // becomes "82" and then 0x82. An unknown name yields "", ToByte throws, and
                // nothing is sent.
                com = new byte[] { Convert.ToByte(RIG_MODE(strModeSet), 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("07", 16) };
                myRs232.Write(com);
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                blnBlocker = false;
            }
        }

        /// <summary>
        /// Sends the same mode command as SET_MODE, built from strModeSet.
        /// </summary>
        private void SET_DSP()
        {
            byte[] com;
            try
            {
                while (blnBlocker == true)
                    Thread.Sleep(10);

                blnBlocker = true;
                System.Threading.Thread.Sleep(5);
                myRs232.PurgeBuffer(Rs232.PurgeBuffers.TxClear);
                com = new byte[] { Convert.ToByte(RIG_MODE(strModeSet), 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("07", 16) };
                myRs232.Write(com);
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                blnBlocker = false;
            }
        }

        /// <summary>
        /// Copies the sweep limits, step, pause in milliseconds and the frequency and mode to
        /// restore into fields, then starts the sweep thread.
        /// </summary>
        public void START_FREQ_SCAN(double dblFreqs, double dblFreqf, double stepper, double origFreq, int sPause, string scanMode, string scanModeOrig)
        {
            dblFreqScanStart = 0;
            dblFreqScanFinish = 0;
            dblFreqScanOriginal = 0;
            dblFreqScanPause = 5000;
            dblFreqScanStart = dblFreqs;
            dblFreqScanFinish = dblFreqf;
            dblFreqScanOriginal = origFreq;
            dblFreqScanPause = sPause;
            strModeScan = scanMode;
            strModeScanOriginal = scanModeOrig;
            scanStep = stepper;
            // Clearing the flag here lets the sweep thread take the port without waiting for
            // whichever worker currently holds it.
            blnBlocker = false;
            thrFT847 = new Thread(new ThreadStart(SET_FREQ_SCAN));
            thrFT847.IsBackground = true;
            thrFT847.Priority = ThreadPriority.Normal;
            thrFT847.Start();
        }

        /// <summary>
        /// Sweeps the band one step at a time and reports each point through ScanData, then
        /// restores the original frequency and mode, restarts polling and waits out the pause.
        /// </summary>
        private void SET_FREQ_SCAN()
        {
            // This return comes before the try block, so no restore, no polling restart and no
            // change to blnScanStart happen.
            if (KILL_BANDSCAN == true)
                return;

            try
            {
                blnScanStart = true;
                while (blnBlocker == true)
                    Thread.Sleep(5);

                blnBlocker = true;
                    // The bound is raised by 0.000001 so that rounding in the repeated additions
                    // does not drop the last point. For example, 14.000 to 14.010 with step 0.005
                    // visits 14.000, 14.005 and 14.010; a negative step counts downwards.
                    for (double i = dblFreqScanStart, STEP_BY = scanStep, boundary = dblFreqScanFinish + 0.000001; Math.Sign(STEP_BY) >= 0 ? i <= boundary : i >= boundary; i += STEP_BY)
                    {
                        string st = Strings.Format((object)i, "000.00000").Replace(".", "").Replace(",", "");
                        myRs232.PurgeBuffer(Rs232.PurgeBuffers.RXClear | Rs232.PurgeBuffers.TxClear);
                        // One 15-byte burst holds three five-byte commands: set frequency (ending
                        // 0x01), a query ending 0x03 that the radio answers with five bytes, and
                        // set mode (ending 0x07).
                        byte[] com = new byte[] {Convert.ToByte(st.Substring(0,2),16), Convert.ToByte(st.Substring(2,2),16), Convert.ToByte(st.Substring(4,2),16), Convert.ToByte(st.Substring(6,2),16), Convert.ToByte("01", 16),
                                              Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16),Convert.ToByte("03", 16), Convert.ToByte(RIG_MODE(strModeScan), 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("07", 16) };
                        
                        myRs232.Write(com);
                        // The wait has no timeout; if the radio never answers, the sweep thread
                        // stays here until the sweep is cancelled.
                        while (myRs232.InBufferCount < 5)
                        {
                            System.Threading.Thread.Sleep(2);
                            if (KILL_BANDSCAN == true)
                                return;
                        }
                        // The whole receive buffer is read; only its first five bytes are used
                        // below.
                        myRs232.Read(myRs232.InBufferCount);
                        com = myRs232.InputStream;
                        double[] vals = null;
						vals = new double[(com.Length - 1) + 1];
						for (int j = 0, boundary1 = com.Length - 1; j <= boundary1; j++)
							vals[j] = Conversions.ToDouble(string.Format("{0}", com[j].ToString("X")));
						if (ModeUpdateEvent != null)
							ModeUpdateEvent(RIG_MODE(Conversions.ToString(checked((int)Math.Round(vals[4])))));
						if (FreqUpdateEvent != null)
							FreqUpdateEvent(vals[0] * 10 + vals[1] / 10 + vals[2] / 1000 + vals[3] / 100000);
                        // Conversion.Hex(231) is "E7", so this is the same one-byte meter query
                        // that the poller sends.
                        com = new byte[]{ Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte(Conversion.Hex(231), 16)} ;
                        myRs232.PurgeBuffer(Rs232.PurgeBuffers.RXClear | Rs232.PurgeBuffers.TxClear);
                        myRs232.Write(com);
                        while (myRs232.InBufferCount < 1)
                        {
                            Thread.Sleep(2);
                            if (KILL_BANDSCAN == true)
                                return;
                        }
                        myRs232.Read(myRs232.InBufferCount);
                        com = myRs232.InputStream;
                        if (S_MeterUpdateEvent != null)
                            S_MeterUpdateEvent(Convert.ToInt32(com[0]));
                        // Every step raises S_MeterUpdate and then ScanData with the decoded
                        // frequency and the raw meter byte.
                        if (ScanDataEvent != null)
                            ScanDataEvent(vals[0] * 10 + vals[1] / 10 + vals[2] / 1000 + vals[3] / 100000, Convert.ToInt32(com[0]));
                    if (KILL_BANDSCAN == true)
                        return;

                }
            }
            catch (Exception ex)
            {
                // The message box is shown from the sweep thread and blocks it until dismissed;
                // the finally block runs afterwards.
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly);
            }
            finally
            {
                try
                {
                    // Runs after normal completion, after a kill-triggered return and after an
                    // error.
                    Thread.Sleep(200);
                    // START_FREQ_MODE and Start_S_METER each start a thread that spins on
                    // blnBlocker, which is still set here; both can proceed only once the next
                    // line clears it.
                    START_FREQ_MODE(dblFreqScanOriginal, strModeScanOriginal);
                    Start_S_METER();
                    blnBlocker = false;
                    // The configured pause applies only to a sweep that was not killed; a killed
                    // sweep waits 5 ms instead.
                    if (KILL_BANDSCAN == false)
                        Thread.Sleep(dblFreqScanPause);
                    else Thread.Sleep(5);
                }
                catch (Exception ex)
                {
                }
                blnScanStart = false;
            }
        }


        /// <summary>
        /// Stores both values and starts a thread that sends mode and frequency in a single write.
        /// </summary>
        public void START_FREQ_MODE(double dblFreq, string strMode)
        {
            dblFreqSet = 0;
            dblFreqSet = dblFreq;
            strModeSet = "";
            strModeSet = strMode;
            thrFT847 = new Thread(new ThreadStart(SET_FREQ_MODE));
            thrFT847.IsBackground = true;
            thrFT847.Priority = ThreadPriority.Normal;
            thrFT847.Start();
        }

        private void SET_FREQ_MODE()
        {
            byte[] com;
            try
            {
                while (blnBlocker == true)
                    Thread.Sleep(15);

                blnBlocker = true;
                System.Threading.Thread.Sleep(5);
                string st = Strings.Format((object)dblFreqSet, "000.00000").Replace(".", "").Replace(",", "");
                myRs232.PurgeBuffer(Rs232.PurgeBuffers.TxClear);
                // Ten bytes in a single write: the mode command (code, three zeros, 0x07), then
                // the frequency command in the same BCD form as SET_FREQ.
                com = new byte[]{ Convert.ToByte(RIG_MODE(strModeSet), 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("07", 16), Convert.ToByte(st.Substring(0,2),16), Convert.ToByte(st.Substring(2,2),16), Convert.ToByte(st.Substring(4,2),16), Convert.ToByte(st.Substring(6,2),16), Convert.ToByte("01", 16) };
                myRs232.Write(com);
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                blnBlocker = false;
            }
        }

        /// <summary>
        /// Background poll loop: while blnS_Meter is true and the port is free, it reads the meter
        /// byte, then frequency and mode, raising an event for each. It then releases the port and
        /// sleeps 20 ms before the next round.
        /// </summary>
        private void S_METER_FREQ_LOOKUP()
        {
            try
            {
                byte[] com;

                while (blnS_Meter == true)
                {
                    // When another worker holds the port, the round is skipped rather than waited
                    // for.
                    if (blnBlocker == false)
                    {
                        blnBlocker = true;
                        myRs232.PurgeBuffer(Rs232.PurgeBuffers.RXClear | Rs232.PurgeBuffers.TxClear);
                        com = new byte[]{ Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("E7", 16) };
                        myRs232.Write(com);
                        // No timeout: the loop leaves only when a byte arrives or polling is
                        // stopped, and stopping reports zero and empty values and releases the
                        // port.
                        while (myRs232.InBufferCount < 1)
                        {
                            Thread.Sleep(5);
                            if (blnS_Meter == false)
                            {
                                try
                                {
                                    // S_Meter_Update blanks its label for 0, while Freq_Update
                                    // ignores 0 and Mode_Update ignores "", so stopping clears
                                    // only the meter display.
                                    if (S_MeterUpdateEvent != null)
                                        S_MeterUpdateEvent(0);
                                    if (ModeUpdateEvent != null)
                                        ModeUpdateEvent("");
                                    if (FreqUpdateEvent != null)
                                        FreqUpdateEvent(0);
                                }
                                catch (Exception ex3)
                                {
                                }
                                blnBlocker = false;
                                return;
                            }
                        }
                        myRs232.Read(myRs232.InBufferCount);
                        com = myRs232.InputStream;
                        // The single reply byte goes out raw; Signal_Strength and S_Meter_Update
                        // interpret it in the range 0 to 31.
                        if (S_MeterUpdateEvent != null)
                            S_MeterUpdateEvent(Convert.ToInt32(com[0]));
                        Thread.Sleep(5);
                        // Failures in the frequency and mode half are swallowed, so a bad reply
                        // costs one reading but the loop keeps running.
                        try
                        {
                            myRs232.PurgeBuffer(Rs232.PurgeBuffers.RXClear | Rs232.PurgeBuffers.TxClear);
                            com = new byte[] { Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("00", 16), Convert.ToByte("03", 16) };
                            
                            myRs232.Write(com);
                            while (myRs232.InBufferCount < 5)
                            {
                                Thread.Sleep(5);
                                if (blnS_Meter == false)
                                {
                                    try
                                    {
                                        if (S_MeterUpdateEvent != null)
                                            S_MeterUpdateEvent(0);
                                        if (ModeUpdateEvent != null)
                                            ModeUpdateEvent("");
                                        if (FreqUpdateEvent != null)
                                            FreqUpdateEvent(0);
                                    }
                                    catch (Exception ex3)
                                    {
                                    }
                                    blnBlocker = false;
                                    return;
                                }
                            }
                            myRs232.Read(myRs232.InBufferCount);
                            com = myRs232.InputStream;
                            double[] vals = null;
                            vals = new double[(com.Length - 1) + 1];
                            // Decoded exactly as in the sweep: hex text of each byte read as
                            // decimal, mode from the fifth byte.
                            for (int i = 0, boundary = com.Length - 1; i <= boundary; i++)
                                vals[i] = Conversions.ToDouble(string.Format("{0}", com[i].ToString("X")));
                            if (ModeUpdateEvent != null)
                                ModeUpdateEvent(RIG_MODE(Conversions.ToString(checked((int)Math.Round(vals[4])))));
                            if (FreqUpdateEvent != null)
                                FreqUpdateEvent(vals[0] * 10 + vals[1] / 10 + vals[2] / 1000 + vals[3] / 100000);
                        }
                        catch (Exception ex2)
                        {
                        }
                        blnBlocker = false;
                    }
                    Thread.Sleep(20);
                }
                // Reached after a normal stop; it reports idle values to listeners.
                if (S_MeterUpdateEvent != null)
                    S_MeterUpdateEvent(0);
                if (ModeUpdateEvent != null)
                    ModeUpdateEvent("");
                if (FreqUpdateEvent != null)
                    FreqUpdateEvent(0);
            }
            catch (Exception ex)
            {
                // Any unexpected error ends the poller for good: idle values are reported and the
                // port is released, but the thread is not restarted here.
                try
                {
                    if (S_MeterUpdateEvent != null)
                        S_MeterUpdateEvent(0);
                    if (ModeUpdateEvent != null)
                        ModeUpdateEvent("");
                    if (FreqUpdateEvent != null)
                        FreqUpdateEvent(0);
                }
                catch (Exception ex3)
                {
                }
                blnBlocker = false;
            }
        }

        /// <summary>
        /// Draws a bar of myInt block characters, e.g. 9 gives nine blocks; values outside 1 to 31,
        /// including the 0 sent on stop, blank the label.
        /// </summary>
        public void S_Meter_Update(Label myLabel, int myInt)
{
    try
{
    	if (myInt < 1 | myInt > 31)
    	{
    		myLabel.Text = "";
    		return;
    	}
    	myLabel.Text = "".PadLeft(myInt, '■');
}
catch(Exception ex)
{
}

}

/// <summary>
/// Shows the frequency with six decimals, e.g. 14.074 as "14.074000"; zero or negative values leave
/// the previous text in place.
/// </summary>
public void Freq_Update(Label myLabel, double myDbl)
{
    try
{
    	if (myDbl > 0)
    	{
    		myLabel.Text = Strings.Format((object)myDbl, "0.000000");
    	}
}
catch(Exception ex)
{
}

}

/// <summary>
/// An empty mode leaves the label unchanged; a null string throws, and the exception is swallowed.
/// </summary>
public void Mode_Update(Label myLabel, string myStr)
{
    try
{
    	if (myStr.Length < 1)
    	{
    		return;
    	}
    	myLabel.Text = myStr.Trim();
}
catch(Exception ex)
{
}

}

/// <summary>
/// These four delegate types match the signatures of S_Meter_Update, Freq_Update, Mode_Update and
/// Draw_Graph.
/// </summary>
public delegate void enable_S_Meter_Update(Label myLabel, int myInt);

public delegate void enable_Freq_Update(Label myLabel, double myDbl);

public delegate void enable_Mode_Update(Label myLabel, string myStr);

public delegate void enable_Draw_Graph(Panel myPanel, double freq, int sStrength, Label lblF, ComboBox cboSpan, ComboBox cboStep);

/// <summary>
/// Paints one sweep point into the panel's background image, which must already exist. Start is
/// lblF in MHz, span and step are in kHz; with start 14.000, span 100 and step 5 there are iDif =
/// 20 columns. Frequency 14.050 gives iPos = 20 - 10 = 10, which on a 400-pixel image is x = 200
/// with width 20.
/// </summary>
public void Draw_Graph(Panel myPanel, double freq, int sStrength, Label lblF, ComboBox cboSpan, ComboBox cboStep)
{
    double dblEndFreq = Conversion.Val(lblF.Text) + (Conversion.Val(cboSpan.Text) / 1000);
    double dblStep = Conversion.Val(cboStep.Text) / 1000;
    Graphics graph = Graphics.FromImage(myPanel.BackgroundImage);
    Color clrS = Color.Black;

    // A zero step, or a span that rounds to no steps, sends an infinite value into a checked cast,
    // which throws.
    int iDif =  checked((int)Math.Round((dblEndFreq - Conversion.Val(lblF.Text)) / dblStep));
    int iPos = checked(iDif - (int)Math.Round((dblEndFreq - freq) / dblStep));

    /////////////////////////////////////////////// set pixel width //
    int iWidth = checked((int)Math.Round(myPanel.BackgroundImage.Width / (double)iDif));
    if (iWidth < 1)
    {
    	iWidth = 1;
    }
    int x = checked((int)Math.Round(myPanel.BackgroundImage.Width / (double)iDif * iPos));
    // The height is split into 31 bands, one per meter value; at a height of 310, strength 9 gives
    // a bar 90 pixels tall.
    int FiftyTH = checked((int)Math.Round((double)myPanel.BackgroundImage.Height / 31.0));
    int y = checked(FiftyTH * sStrength);
    if (sStrength < 1)
    {
    	sStrength = 1;
    }
    // The column is first filled cyan to erase the earlier reading, then the black bar is drawn up
    // from the bottom edge.
    graph.FillRectangle(new SolidBrush(Color.Cyan), x, 0, iWidth, myPanel.BackgroundImage.Height);
    graph.FillRectangle(new SolidBrush(clrS), x, Math.Abs(checked((int)(myPanel.BackgroundImage.Height - y))), iWidth, y);
    graph.Dispose();
    // The panel is repainted only when the last column of the span is drawn, so a sweep appears at
    // once when it completes.
    if (iDif == iPos)
    {
    	myPanel.Refresh();
    }

}

/// <summary>
/// Maps the raw meter byte to display text: half steps up to 9, then 5 dB steps, e.g. 20 gives "9
/// + 5dB" and 31 gives "9  + 60dB"; any other value gives "?".
/// </summary>
public String Signal_Strength(int inInt)
{
    switch ( inInt )
    {
        case 0:     return "0";
        case 1:		return "0.3";
        case 2:		return "0.6";		
        case 3:		return "1  ";
        case 4:		return "1.5";		
        case 5:		return "2  ";
        case 6:		return "2.5";		
        case 7:		return "3  ";
        case 8:		return "3.5";		
        case 9:		return "4  ";
        case 10:		return "4.5";		
        case 11:		return "5  ";
        case 12:		return "5.5";		
        case 13:		return "6  ";
        case 14:		return "6.5";		
        case 15:		return "7  ";
        case 16:		return "7.5";		
        case 17:		return "8";
        case 18:		return "8.5";		
        case 19:		return "9  ";
        case 20:		return "9  + 5dB";
        case 21:		return "9  + 10dB";
        case 22:		return "9  + 15dB";
        case 23:		return "9  + 20dB";
        case 24:		return "9  + 25dB";
        case 25:		return "9  + 30dB";
        case 26:		return "9  + 35dB";
        case 27:		return "9  + 40dB";
        case 28:		return "9  + 45dB";
        case 29:		return "9  + 50dB";
        case 30:		return "9  + 55dB";
        case 31:		return "9  + 60dB";
        default:		return "?";
    }
}

/// <summary>
/// Two-way lookup between a mode name and its code string: "USB" gives "1" and "1" gives "USB".
/// Senders parse the code as hex; readers pass in the decimal reading of the reply byte.
/// </summary>
private string RIG_MODE(string strMode)
{
    string result = "";
    // Input is upper-cased and compared as a binary string, so "usb" matches but " USB" does not.
    string text = strMode.ToUpper();
    if (Operators.CompareString(text, "0", false) == 0)
    {
        result = "LSB";
    }
    else if (Operators.CompareString(text, "LSB", false) == 0)
    {
        result = "0";
    }
    else if (Operators.CompareString(text, "1", false) == 0)
    {
        result = "USB";
    }
    else if (Operators.CompareString(text, "USB", false) == 0)
    {
        result = "1";
    }
    else if (Operators.CompareString(text, "2", false) == 0)
    {
        result = "CW";
    }
    else if (Operators.CompareString(text, "CW", false) == 0)
    {
        result = "2";
    }
    else if (Operators.CompareString(text, "3", false) == 0)
    {
        result = "CW-R";
    }
    else if (Operators.CompareString(text, "CW-R", false) == 0)
    {
        result = "3";
    }
    else if (Operators.CompareString(text, "4", false) == 0)
    {
        result = "AM";
    }
    else if (Operators.CompareString(text, "AM", false) == 0)
    {
        result = "4";
    }
    else if (Operators.CompareString(text, "8", false) == 0)
    {
        result = "FM";
    }
    else if (Operators.CompareString(text, "FM", false) == 0)
    {
        result = "8";
    }
    else if (Operators.CompareString(text, "82", false) == 0)
    {
        result = "CW(N)";
    }
    else if (Operators.CompareString(text, "CW(N)", false) == 0)
    {
        result = "82";
    }
    else if (Operators.CompareString(text, "83", false) == 0)
    {
        result = "CW(N)-R";
    }
    else if (Operators.CompareString(text, "CW(N)-R", false) == 0)
    {
        result = "83";
    }
    else if (Operators.CompareString(text, "84", false) == 0)
    {
        result = "AM(N)";
    }
    else if (Operators.CompareString(text, "AM(N)", false) == 0)
    {
        result = "84";
    }
    else if (Operators.CompareString(text, "88", false) == 0)
    {
        result = "FM(N)";
    }
    else if (Operators.CompareString(text, "FM(N)", false) == 0)
    {
        result = "88";
    }
    // Anything unlisted yields an empty string, which makes the byte conversion in the mode
    // senders throw.
    return result;
}


//////////////////////////////////////// CAT SUB_DBMS Interactions ////////////////////////////////////////

public void Delete_Cat(string mem_Id)
{
    try
    {
        // SET_SQL receives "44" joined with the configured database type and the id with quotes
        // doubled; the statement runs on the spots database, and any error is swallowed.
        string tmpSQL = clsADO_SQL_STRING.SET_SQL("44" + ADO_BASE.GetCon.strDatabaseType, mem_Id.Replace("'", "''"), "", "", "", "", "", "", "", "", "");
        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, tmpSQL, ADO_BASE.DataBaseType.spots, false);
    }
    catch (Exception ex)
    {
    }
}


/// <summary>
/// Replaces a memory row by deleting and then inserting. The key is lID when given, otherwise the
/// trimmed call joined with the trimmed frequency, e.g. "X " and " 14.074" give "X14.074".
/// </summary>
public void Add_Cat(string Mem_Band, string Mem_Mode, string Mem_Freq, string Mem_Info, string mem_call, string Cust_ID, string lID= "")
{

    ERROR_THINGS clsErr = new ERROR_THINGS();
    STRING_THINGS clsString = new STRING_THINGS();

    try
    {
        try
        {
            // A failed delete is logged and the insert is still attempted.
            if (lID.Length > 0)
                Delete_Cat(lID);
            else Delete_Cat(mem_call.Trim() + Mem_Freq.Trim());
        }
        catch (Exception ex)
        {
            // Errors are logged through ERROR_HANDLING with code 666, a text naming the step and
            // all arguments, and error severity.
            clsErr.ERROR_HANDLING(666, "MEMS_DB.Add_Cat1(" + Mem_Band + "," + Mem_Mode + "," + Mem_Freq + "," + Mem_Info + "," + mem_call + "," + Cust_ID + "," + lID + ",)", EventLogEntryType.Error);
        }
        try
        {
            if (lID.Length > 0)
            {
                // Insert through the "43" statement: the key followed by band, mode, frequency,
                // info, call and customer id, each with quotes doubled.
                string tmpSQL = clsADO_SQL_STRING.SET_SQL("43" + ADO_BASE.GetCon.strDatabaseType, lID.Replace("'", "''"), Mem_Band.Replace("'", "''"), Mem_Mode.Replace("'", "''"), Mem_Freq.Replace("'", "''"), Mem_Info.Replace("'", "''"), mem_call.Replace("'", "''"), Cust_ID.Replace("'", "''"), "", "", "");
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, tmpSQL, ADO_BASE.DataBaseType.spots, false);
            }
            else
            {
                string tmpSQL = clsADO_SQL_STRING.SET_SQL("43" + ADO_BASE.GetCon.strDatabaseType, (mem_call.Trim() + Mem_Freq.Trim()).Replace("'", "''"), Mem_Band.Replace("'", "''"), Mem_Mode.Replace("'", "''"), Mem_Freq.Replace("'", "''"), Mem_Info.Replace("'", "''"), mem_call.Replace("'", "''"), Cust_ID.Replace("'", "''"), "", "", "");
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, tmpSQL, ADO_BASE.DataBaseType.spots, false);
            }
        }
        catch (Exception ex)
        {
            // A failed insert is logged the same way, and the outer catch swallows anything else,
            // so callers get no sign that the row was not written.
            clsErr.ERROR_HANDLING(666, "MEMS_DB.Add_Cat2(" + Mem_Band + "," + Mem_Mode + "," + Mem_Freq + "," + Mem_Info + "," + mem_call + "," + Cust_ID + "," + lID + ",)", EventLogEntryType.Error);
        }
    }
    catch (Exception ex)
    {
    }
}

/////////////////////////////////////////// END CAT SUB_DBMS interactions //////////////////////////
    }
}
