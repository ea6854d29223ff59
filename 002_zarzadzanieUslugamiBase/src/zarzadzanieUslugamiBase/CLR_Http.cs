/*
 * Sends one HTTP request and returns the response body as a string. PostHttp raises the connection
 * limit for the target host and builds an SLWebClient with the content type, extra headers and
 * timeout. It then either downloads the page for GET or uploads a UTF-8 body with the chosen verb.
 * SLWebClient overrides WebClient's request creation, so its timeout, pre-authentication flag and
 * optional client certificate are applied to each HttpWebRequest it creates.
 */
using System;
using System.Text;


using System.Net;
using System.Text.RegularExpressions;

namespace zarzadzanieUslugamiBase
{
    public class CLR_PostHttp
    {

        /// <summary>
        /// Headers holds extra header lines separated by carriage returns, and Timeout is in
        /// milliseconds. With UseSoftWebError, a WebException's message is returned in place of the
        /// body, so the caller cannot tell it apart from a real response.
        /// </summary>
        public static String PostHttp(
             String DestPage, String ContentType, String Method,
             String PostData, String Headers, bool UseSoftWebError,
             int Timeout, bool DebugMessages)
        {
            String strReturn = String.Empty;

            // ServicePointManager keeps one ServicePoint per host for the whole process, so this
            // change also affects later requests to the same host; the check only raises the limit
            // and never lowers a higher one.
            ServicePoint wspProject = ServicePointManager.FindServicePoint(new Uri(DestPage));
            if (wspProject.ConnectionLimit < 1000)
            {
                wspProject.ConnectionLimit = 1000;
            }

            SLWebClient wcHTTP = new SLWebClient();

            if (DebugMessages)
            {
                wcHTTP.DebugMessages = DebugMessages;
            }

            String LocMethod = null;

            wcHTTP.Headers.Add("Content-Type", ContentType);

            // The value is only copied onto the HttpWebRequest in GetWebRequest; zero or a
            // negative value keeps the framework default.
            if (Timeout > 0) wcHTTP.Timeout = Timeout;

            if (!String.IsNullOrEmpty(Headers))
            {
                // Each piece is added as a whole name:value line, e.g. "X-A:1\rX-B:2" adds two
                // headers.
                String[] HeadersStrings = Regex.Split(Headers, "\r");
                foreach (String CurString in HeadersStrings)
                {
                    wcHTTP.Headers.Add(CurString);
                }
            }
            if (String.IsNullOrEmpty(Method))
            {
                LocMethod = "POST";
            }
            else
            {
                LocMethod = Method;
            }
            byte[] bPostedData = null;
            try
            {
                // The comparison is case-sensitive, so only exact "GET" takes the download path.
                // Any other verb sends PostData as the body, and a null PostData throws from
                // GetBytes; that exception is not a WebException and is not caught below.
                if (LocMethod != "GET")
                {
                    bPostedData = wcHTTP.UploadData(DestPage, LocMethod, System.Text.Encoding.UTF8.GetBytes(PostData));
                    strReturn = System.Text.Encoding.UTF8.GetString(bPostedData);
                }
                else
                {
                    strReturn = wcHTTP.DownloadString(DestPage);
                }
            }
            catch (WebException exW)
            {
                // Only WebException (error status, timeout, connection failure) is handled here;
                // other exceptions always propagate.
                if (UseSoftWebError)
                {
                    strReturn = exW.Message;
                }
                else
                {
                    throw exW;
                }
            }
            finally
            {
                wcHTTP.Dispose();
            }
            return strReturn;
        }

    }

    /// <summary>
    /// Klasa umożliwiająca wysyłanie POST HTTP
    /// </summary>
    internal class SLWebClient : WebClient
    {

        private bool _PreAuthenticate = false;
        public Boolean PreAuthenticate
        {
            get { return _PreAuthenticate; }
            set { _PreAuthenticate = value; }
        }

        private bool _DebugMessage = false;
        public Boolean DebugMessages
        {
            get { return _DebugMessage; }
            set { _DebugMessage = value; }
        }

        /// <summary>
        /// Raw certificate data, used only when non-empty; PostHttp never sets it, so requests made
        /// through PostHttp carry no client certificate.
        /// </summary>
        private byte[] _X509Cert = null;
        public byte[] X509Cert
        {
            get { return _X509Cert; }
            set { _X509Cert = value; }
        }
        private String _X509CertPass = null;
        public String X509CertPass
        {
            get { return _X509CertPass; }
            set { _X509CertPass = value; }
        }
        private int _TimeOut;
        public int Timeout
        {
            get { return _TimeOut; }
            set { _TimeOut = value; }
        }

        /// <summary>
        /// WebClient calls this for every request it makes, so the stored settings are reapplied
        /// each time; the cast requires an HTTP or HTTPS address.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            HttpWebRequest HTTPReq = (HttpWebRequest)base.GetWebRequest(address);
            HTTPReq.PreAuthenticate = PreAuthenticate;
            if (DebugMessages)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Ustawienie PreAuthenticate = " + PreAuthenticate.ToString() + " - internal",
                    System.Diagnostics.EventLogEntryType.Information);
            }
            if (Timeout > 0)
            {
                HTTPReq.Timeout = Timeout;
                if (DebugMessages)
                {
                    PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Ustawienie Timeout = " + Timeout.ToString() + " - internal",
                        System.Diagnostics.EventLogEntryType.Information);
                }
            }
            if ((X509Cert != null) && (X509Cert.Length > 0))
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2 Cert = null;
                // A non-empty password opens the data as password-protected; otherwise the data is
                // loaded without one.
                if ((X509CertPass != null) && (X509CertPass.Length > 0))
                {
                    Cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(X509Cert, X509CertPass);
                }
                else
                {
                    Cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(X509Cert);
                }
                HTTPReq.ClientCertificates.Add(Cert);
                if (DebugMessages)
                {
                    PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Ustawienie certyfikatu klienta - internal",
                        System.Diagnostics.EventLogEntryType.Information);
                }
            }
            return HTTPReq;
        }
    }
}
