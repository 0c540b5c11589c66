using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// Fetches a web page in the background, directly or through a SOCKS5 proxy, and raises OnComplete
    /// or OnError in the thread that created it.
    /// </summary>
    public class HTTPGet
    {
        public EventHandler OnComplete;
        public EventHandler OnError;

        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public bool UseSocks5Proxy;
        public string ProxyIPAddress = string.Empty;
        public int ProxyPort = 1080;
        public string Comment = string.Empty;
        public string URL { get; private set; }
        public string Result { get; private set; }
        public string Error { get; private set; }

        public void GetAsync(string url)
        {
            URL = url;
            Result = Error = string.Empty;
            new Thread(Get) { IsBackground = true, Name = "HTTPGet " + url }.Start();
        }

        private void Get()
        {
            EventHandler handler;
            try
            {
                Result = UseSocks5Proxy ? GetThroughProxy(new Uri(URL)) : new WebClient().DownloadString(URL);
                handler = OnComplete;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                handler = OnError;
            }
            if (handler == null)
                return;
            if (context != null)
                context.Post(state => handler(this, EventArgs.Empty), null);
            else
                handler(this, EventArgs.Empty);
        }

        /// <summary>Asks the SOCKS5 proxy to connect to the page's host, then fetches the page over that connection.</summary>
        private string GetThroughProxy(Uri uri)
        {
            using (TcpClient client = new TcpClient(ProxyIPAddress, ProxyPort))
            {
                Stream stream = client.GetStream();
                stream.Write(new byte[] { 5, 1, 0 }, 0, 3);
                byte[] reply = Read(stream, 2);
                if (reply[0] != 5 || reply[1] != 0)
                    throw new IOException("The proxy refused the connection");
                byte[] host = Encoding.ASCII.GetBytes(uri.Host);
                MemoryStream request = new MemoryStream();
                request.Write(new byte[] { 5, 1, 0, 3, (byte)host.Length }, 0, 5);
                request.Write(host, 0, host.Length);
                request.Write(new byte[] { (byte)(uri.Port >> 8), (byte)uri.Port }, 0, 2);
                stream.Write(request.ToArray(), 0, (int)request.Length);
                reply = Read(stream, 4);
                if (reply[1] != 0)
                    throw new IOException("The proxy could not reach " + uri.Host + " (SOCKS5 error " + reply[1] + ")");
                Read(stream, reply[3] == 1 ? 6 : reply[3] == 4 ? 18 : Read(stream, 1)[0] + 2);
                if (uri.Scheme == Uri.UriSchemeHttps)
                {
                    SslStream ssl = new SslStream(stream);
                    ssl.AuthenticateAsClient(uri.Host);
                    stream = ssl;
                }

                byte[] get = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Host + "\r\nConnection: close\r\n\r\n");
                stream.Write(get, 0, get.Length);
                string response = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                int body = response.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                string statusLine = response.Split('\n')[0];
                if (!statusLine.Contains(" 200"))
                    throw new WebException(statusLine.Trim());
                return body < 0 ? string.Empty : response.Substring(body + 4);
            }
        }

        private static byte[] Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    throw new IOException("The proxy closed the connection");
            return buffer;
        }
    }

    /// <summary>
    /// Opens an SSH session to a device in PuTTY, directly or through the SOCKS5 proxy of the settings.
    /// </summary>
    public static class PuTTYSession
    {
        public static void Open(string host, string sessionName)
        {
            Start("-ssh " + host, sessionName);
        }

        public static void OpenProxy(string host, string sessionName)
        {
            Start("-ssh " + host + " -proxycmd \"nc -X 5 -x " + RegistrySettings.ProxyIPAddress + ":" + RegistrySettings.ProxyPort + " %host %port\"", sessionName);
        }

        private static void Start(string arguments, string sessionName)
        {
            try
            {
                System.Diagnostics.Process.Start("putty", arguments);
            }
            catch (Exception ex)
            {
                Controls.MessageBoxEx.Show("Could not start PuTTY for " + sessionName + "." + Environment.NewLine + ex.Message, "PuTTY", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
