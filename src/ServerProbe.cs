using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Probes one address for a database server on one port, on a background thread of its own; when
/// the port answers, the callback gets the address and the host's name (the address itself when
/// the name cannot be looked up). Nothing is reported when the port does not answer in time.
/// </summary>
internal sealed class ServerProbe
{
    public delegate void FoundHandler(object sender, string address, string name);

    /// <summary>How long a probe waits for the port to answer.</summary>
    private const int TimeoutMilliseconds = 2000;

    private readonly string address;
    private readonly int port;
    private FoundHandler callback;

    public ServerProbe(string address, int port)
    {
        this.address = address;
        this.port = port;
    }

    public void SetCallback(FoundHandler callback)
    {
        this.callback = callback;
    }

    /// <summary>Starts the probe and returns at once.</summary>
    public void Start()
    {
        Thread thread = new Thread(this.Probe);
        thread.IsBackground = true;
        thread.Start();
    }

    private void Probe()
    {
        try
        {
            using (TcpClient client = new TcpClient())
            {
                IAsyncResult connecting = client.BeginConnect(this.address, this.port, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(TimeoutMilliseconds) || !client.Connected)
                {
                    return;
                }
                client.EndConnect(connecting);
            }
        }
        catch (SocketException)
        {
            return;
        }
        string name = this.address;
        try
        {
            name = Dns.GetHostEntry(this.address).HostName;
        }
        catch (SocketException)
        {
        }
        if (this.callback != null)
        {
            this.callback(this, this.address, name);
        }
    }
}
