/*
 * Tests SendCMDtoRFP against a TcpListener on loopback port 2340 that plays the unit: one exchange
 * checks the line sent and the reply returned, and one runs with nothing listening.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

/// <summary>SendCMDtoRFP: one command and its reply on port 2340 of the host.</summary>
public class CommunicationsTests
{
    [Fact]
    public void SendsTheCommandWithANewlineAndReturnsTheReply()
    {
        TcpListener unit = new TcpListener(IPAddress.Loopback, 2340);
        unit.Start();
        try
        {
            // The fake unit reads one newline-ended line, replies without a newline, then closes
            // the connection by disposing the client.
            Task<string> received = Task.Run(() =>
            {
                using (TcpClient client = unit.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    string line = new StreamReader(stream).ReadLine();
                    byte[] reply = System.Text.Encoding.ASCII.GetBytes("RFP,1.0");
                    stream.Write(reply, 0, reply.Length);
                    return line;
                }
            });
            string answer = "";
            // "OK" is the success result; the reply comes back through the ref argument.
            Assert.Equal("OK", Communications.SendCMDtoRFP("127.0.0.1", "*IDN?", ref answer));
            Assert.Equal("RFP,1.0", answer);
            Assert.Equal("*IDN?", received.Result);
        }
        finally
        {
            // Stopping in finally frees port 2340, so the next test finds no listener there.
            unit.Stop();
        }
    }

    [Fact]
    public void WithNoUnitListeningReturnsTheErrorAndLeavesTheReply()
    {
        string answer = "unchanged";
        // With nothing listening the connection fails, the result carries the exception's text,
        // and the reply keeps its old value.
        string result = Communications.SendCMDtoRFP("127.0.0.1", "*IDN?", ref answer);
        Assert.Contains("SocketException", result);
        Assert.Equal("unchanged", answer);
    }
}
