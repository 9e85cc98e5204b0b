/*
 * Listens for UDP datagrams on a fixed local port until KeepListening is cleared or a
 * SocketException ends the loop. Datagrams under 4 bytes are skipped; the first 4 bytes of any
 * other datagram are read as a big-endian 32-bit integer, and its decimal text goes to ERR_HND.
 * Startup runs the loop on the caller's thread and returns only after the client is closed in the
 * finally block.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Live_MUF
{
    public class UDPListener
    {
        // NEW UDP FOR FT8 DATA
        private const int listenPort = 2237;

        public enum MessageType
        {
            HEARTBEAT_MESSAGE_TYPE = 0,
            STATUS_MESSAGE_TYPE = 1,
            DECODE_MESSAGE_TYPE = 2,
            CLEAR_MESSAGE_TYPE = 3,
            QSO_LOGGED_MESSAGE_TYPE = 5,
            CLOSE_MESSAGE_TYPE = 6,
            WSPR_DECODE_MESSAGE_TYPE = 10,
            LOGGED_ADIF_MESSAGE_TYPE = 12,
            HIGHLIGHT_CALLSIGN_MESSAGE_TYPE = 13
        }

        /// <summary>
        /// Reads 4 bytes at cur, reorders them from network (big-endian) to host order and moves
        /// cur past them. Example: bytes 00 00 00 02 give 2, and cur goes from 0 to 4.
        /// </summary>
        protected static int DecodeQInt32(byte[] message, ref int cur)
        {
            int qint32 = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(message, cur));
            cur = cur + 4;
            return qint32;
        }

        private void StartListener()
        {
            UdpClient Client = new UdpClient(listenPort);
            IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, listenPort);

            try
            {
                // The flag is checked only between datagrams, so clearing it does not interrupt a
                // Receive that is already waiting.
                while (KeepListening)
                {
                    Console.WriteLine("Waiting for broadcast");
                    byte[] receiveBytes = Client.Receive(ref RemoteIpEndPoint);
                    if (receiveBytes.Length < 4)
                        continue;
                    var clserrnew = new ERROR_THINGS();

                    int cur = 0;
                    int val2 = DecodeQInt32(receiveBytes, ref cur);
                    clserrnew.ERR_HND(val2.ToString());
                }
            }
            catch (SocketException e)
            {
                var clserrnew = new ERROR_THINGS();
                clserrnew.ERR_HND(e.ToString());
            }
            finally
            {
                Client.Close();
            }
        }

        public bool KeepListening = true;

        public void Startup()
        {
            StartListener();
        }
    }
}
