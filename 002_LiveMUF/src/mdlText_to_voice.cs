/*
 * Queues text messages and speaks them aloud on a background thread through the SAPI SpVoice COM
 * object. Speech_queue stores each message uppercased and trimmed, Speech_Dequeue starts a worker
 * thread only when messages are waiting and nothing is being spoken, and TEXT_TO_SPEECH takes the
 * whole queue at once and speaks the messages in order. The flags blnCrossOver and the static
 * blnIsSpeaking keep speech from overlapping, while blnShutdown or the kill-sound setting discards
 * pending messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Live_MUF
{
    public class mdlText_to_voice
    {
        /// <summary>
        /// Static, so every instance shares this array; GetName only reads or replaces the
        /// reference.
        /// </summary>
        static string[,] arrPhonetics;

        public static string[,] GetName
        {
            get
            {
                try
                {
                    return arrPhonetics;
                }
                catch (Exception ex)
                {
                    new ERROR_THINGS().ERR_HND("TEXT_TO_VOICE.GetName.GET(" + ex.ToString() + ")");

                    return null;
                }
            }
            set
            {
                try
                {
                    arrPhonetics = value;
                }
                catch (Exception ex)
                {
                    new ERROR_THINGS().ERR_HND("TEXT_TO_VOICE.GetName.SET(" + ex.ToString() + ")");
                }
            }
        }
        /// <summary>
        /// The caller's thread and the worker thread both use this queue, so enqueue, snapshot and
        /// clear happen under SyncRoot.
        /// </summary>
        System.Collections.Queue queMessages = new System.Collections.Queue();

        System.Threading.Thread thrV7;
        /// <summary>
        /// Set while a worker is speaking the queue, and cleared on each exit path so a later
        /// Speech_Dequeue can start a new thread.
        /// </summary>
        bool blnCrossOver;
        public bool blnShutdown;
        public static bool blnIsSpeaking = false;
        public void Speech_queue(int spType, string speechText)
        {
            try
            {
                // Shutdown or the kill-sound setting drops everything already waiting instead of
                // adding to it.
                if (blnShutdown | SOUND_THINGS.clsDXC_Alarms.chkKillSound) 
                { 
                    queMessages.Clear(); 
                    return; 
                }

                // Types 0 and 1 are handled the same way; any other type, and empty text, add
                // nothing. Null text throws and the empty catch swallows it.
                switch (spType)
                {
                    case 0:

                        if (speechText.Length > 0)
                        {
                            lock (queMessages.SyncRoot) { queMessages.Enqueue(speechText.ToUpper().Trim()); }
                        }
                        break;

                    case 1:

                        if (speechText.Length > 0)
                        {
                            lock (queMessages.SyncRoot) { queMessages.Enqueue(speechText.ToUpper().Trim()); }
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        public void Speech_Dequeue()
        {
            try
            {
                if (blnShutdown | SOUND_THINGS.clsDXC_Alarms.chkKillSound) 
                { 
                    queMessages.Clear();
                    return; 
                }

                // These checks run without a lock, so TEXT_TO_SPEECH checks blnCrossOver again
                // before it does any work.
                if (blnCrossOver == false & queMessages.Count > 0 & blnIsSpeaking == false)
                {
                    thrV7 = new System.Threading.Thread(TEXT_TO_SPEECH);

                    thrV7.IsBackground = true;
                    thrV7.Priority = APP_THINGS.GetPriority("NET", System.Threading.ThreadPriority.Normal, true);
                    thrV7.Start();
                }
            }
            catch
            {
            }
        }

        private void TEXT_TO_SPEECH()
        {
            try
            {
                if (blnCrossOver) { return; }
                if (blnShutdown) { return; }
                // On Mono/Linux this returns before any flag is set, so messages stay queued and
                // are never spoken.
                if (USER_THINGS.GetUserDetail.mono_linux) { return; }

                blnIsSpeaking = true;
                blnCrossOver = true;

                Object[] arrMessages = null;
                    lock (queMessages.SyncRoot)
                    {
                        if (queMessages.Count > 0)
                        {
                            // Snapshot and clear under one lock, so messages queued while speaking
                            // wait for the next Speech_Dequeue call.
                            arrMessages = queMessages.ToArray();
                            queMessages.Clear();
                        }
                        else
                        {
                            blnCrossOver = false;

                            return;
                        }
                    }

                SpeechLib.SpVoice stSV7 = new SpeechLib.SpVoice();

                for (int j = 0; j <= arrMessages.GetUpperBound(0); j++)
                {
                    if (arrMessages[j] != null)
                    {
                        stSV7 = new SpeechLib.SpVoice();
                        
                        // SVSFDefault speaks synchronously, so each message finishes before the
                        // next one starts.
                        stSV7.Speak(arrMessages[j].ToString(), SpeechLib.SpeechVoiceSpeakFlags.SVSFDefault);  

                        if (blnShutdown)
                        {
                            stSV7.WaitUntilDone(2);
                            stSV7 = null;

                            break;
                        }

                        stSV7 = null;
                    }

                    if (blnShutdown)
                    {
                        break;
                    }
                }

                blnCrossOver = false;

                return;
            }
            catch
            {
                try { blnCrossOver = false; } catch {  }

                return;
            }
            finally
            {
                // The finally block runs after every return, including the early ones, so
                // blnIsSpeaking is always false once the worker ends.
                try { blnIsSpeaking = false; } catch {  }
            }
        }
    }
}
