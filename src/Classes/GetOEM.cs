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
            string str2 = string.Empty;

            if (!ssl)
            {
                str2 = "http://";
            }
            else
            {
                str2 = "https://";
            }

            HTTPGet dvixmc = new HTTPGet();

            if (useproxy)
            {
                dvixmc.UseSocks5Proxy = true;
                dvixmc.ProxyIPAddress = proxyipaddress;
                dvixmc.ProxyPort = proxyport;
            }

            url = str2 + ipaddress + ":" + httpport.ToString() + "/";

            dvixmc.OnComplete += dvixmc_OnComplete;
            dvixmc.OnError += dvixmc_OnError;
            dvixmc.GetAsync(url);
        }

        private void dvixmc_OnComplete(object sender, EventArgs e)
        {
            HTTPGet dvixmc = (HTTPGet)sender;

            if (dvixmc != null)
            {
                Regex regex = new Regex("<title>(.*?)</title>", RegexOptions.Singleline);
                Match match = regex.Match(dvixmc.Result);

                if (match.Success)
                {
                    string str = match.Groups[1].Value;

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

        private void dvixmc_OnError(object sender, EventArgs e)
        {
            if (OnComplete != null)
            {
                OnComplete(this, new EventArgs());
            }
        }
    }
}
