/*
 * Identifies a device's OEM by fetching its root page over HTTP or HTTPS, optionally through a
 * SOCKS5 proxy, and matching keywords in the page title. Either constructor starts the request at
 * once. The result arrives in request_OnComplete, which sets OEM and raises OnComplete. On error,
 * OnComplete is raised as well, with OEM left unassigned.
 */
using System;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using AIM_Controller.Enums;
using AIMAPI.Classes.General;

namespace AIM_Controller.Classes
{
    public class GetOEM
    {
        public EventHandler OnComplete;
        private OEM oem;

        public GetOEM(string ipaddress, int httpport, bool ssl)
        {
            // The empty proxy address and -1 port are never used, because useproxy is false.
            RequestOEM(ipaddress, httpport, ssl, String.Empty, -1, false);
        }

        public GetOEM(string ipaddress, int httpport, bool ssl, string proxyipaddress, int proxyport, bool useproxy)
        {
            RequestOEM(ipaddress, httpport, ssl, proxyipaddress, proxyport, useproxy);
        }

        public OEM OEM
        {
            get { return oem; }
        }

        private void RequestOEM(string ipaddress, int httpport, bool ssl, string proxyipaddress, int proxyport, bool useproxy)
        {
            string url = string.Empty;
            string scheme = string.Empty;

            if (!ssl)
            {
                scheme = "http://";
            }
            else
            {
                scheme = "https://";
            }

            HTTPGet request = new HTTPGet();

            if (useproxy)
            {
                request.UseSocks5Proxy = true;
                request.ProxyIPAddress = proxyipaddress;
                request.ProxyPort = proxyport;
            }

            url = scheme + ipaddress + ":" + httpport.ToString() + "/";

            request.OnComplete += request_OnComplete;
            request.OnError += request_OnError;
            request.GetAsync(url);
        }

        private void request_OnComplete(object sender, EventArgs e)
        {
            HTTPGet request = (HTTPGet)sender;

            if (request != null)
            {
                // Singleline lets "." match newlines, so a title split across lines is still
                // captured; the lazy ".*?" stops at the first closing tag.
                Regex regex = new Regex("<title>(.*?)</title>", RegexOptions.Singleline);
                Match match = regex.Match(request.Result);

                if (match.Success)
                {
                    string str = match.Groups[1].Value;

                    // The three checks run in sequence and a later match overrides an earlier one:
                    // a title containing both "2TON" and "KPI" yields KPIOEM. A title with none of
                    // the words leaves oem untouched.
                    if (str.ToUpper().Contains("2TON"))
                    {
                        oem = OEM._2TON;
                    }

                    if (str.ToUpper().Contains("BIGFUN"))
                    {
                        oem = OEM.BigfunOEM;
                    }

                    if (str.ToUpper().Contains("KPI"))
                    {
                        oem = OEM.KPIOEM;
                    }
                }
            }

            if (OnComplete != null)
            {
                OnComplete(this, new EventArgs());
            }
        }

        private void request_OnError(object sender, EventArgs e)
        {
            // Raised on failure too, so a caller waiting for completion is always notified, but
            // OEM keeps whatever value it held.
            if (OnComplete != null)
            {
                OnComplete(this, new EventArgs());
            }
        }
    }
}
