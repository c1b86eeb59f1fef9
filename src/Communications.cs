/*
 * Sends one ASCII text command to a host, given as an IP address string, on TCP port 2340 and
 * reads back one reply. Each call opens a new socket, stores it in the shared static field and
 * closes any earlier one first. It returns "OK" with the reply in the ref argument, or else the
 * exception text.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Net;

public class Communications
{
    /// <summary>
    /// Holds the most recent call's socket; each call replaces it.
    /// </summary>
    public static System.Net.Sockets.Socket sender;

    private Communications()
    {

    }

    public static string SendCMDtoRFP(string hostName, string strToSend, ref string strToReceive)
    {
        byte[] buffRecv = new byte[256];

        try
	    {
            IPAddress IPS = IPAddress.Parse(hostName);
	        IPEndPoint remoteEndPoint = new IPEndPoint(IPS, 2340);

            // A socket left open by an earlier failed call is closed here; errors while closing
            // are ignored.
            if(sender != null)
            {
                try
                {
                    sender.Close();
                    sender = null;
                }
                catch(Exception)
                {
                }
            }


            sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
            sender.SendTimeout = 500;
            // Timeouts are in milliseconds; an expired receive throws SocketException, which is
            // returned as text.
            sender.ReceiveTimeout = 1000;
            try
            {
                sender.Connect(remoteEndPoint);

                // If no connection then exit function
                if(!sender.Connected)
                {
                    sender = null;
                    return "Unable to connect to host";
                }

                // The trailing newline marks the end of the command.
                Byte[] buffData = Encoding.ASCII.GetBytes(strToSend + "\n");
                sender.Send(buffData);

                // Receive the host response.
                int bytesRec = sender.Receive(buffRecv);
                // Only one Receive of up to 256 bytes is made, so a longer reply is cut short;
                // strToReceive keeps its old value on any failure.
                strToReceive = Encoding.ASCII.GetString(buffRecv, 0, bytesRec);

                // Release the socket.
                sender.Shutdown(SocketShutdown.Both);
                sender.Close();

                return "OK";
            }
            catch (ArgumentNullException ane)
            {
                return ane.ToString();
            }
            catch (SocketException se)
            {
                return se.ToString();
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }
        catch (Exception e)
        {
            return e.ToString();
        }
    }
}
