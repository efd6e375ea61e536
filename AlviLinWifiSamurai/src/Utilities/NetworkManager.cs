using System;
using System.Net;
using System.Text;
using System.IO;
using System.Xml;

namespace AlviLin.WifiSamurai.Utilities
{
    public class NetworkManager
    {
        private const int TIME_OUT = 5000;
        private string requestUrlHost = "http://www.settings-host.example/wifisettings/";
        private string requestUrlUser;
        private string requestUrlSyncpin;
        private string requestUrlValidate;
        private string requestUrl;
        private HttpWebRequest request;

        private DateTime startDateTime;
        private DateTime endDateTime;
        private TimeSpan spanTime;

        public string StartDateTime { get { return startDateTime.ToString(); } }
        public string EndDateTime { get { return endDateTime.ToString(); } }
        public string SpanTime { get { return spanTime.ToString(); } }

        public NetworkManager()
        {
            requestUrlUser = "";
            requestUrlSyncpin = "";
            requestUrlValidate = "";
            requestUrl = "";
        }

        public NetworkManager(string user, string pin)
        {
            requestUrlUser = user;
            requestUrlSyncpin = pin;
            requestUrl = requestUrlHost + "?user=" + requestUrlUser + "&syncpin=" + requestUrlSyncpin;
            request = (HttpWebRequest)WebRequest.Create(requestUrl);
            request.Timeout = TIME_OUT;
        }

        public NetworkManager(string validate)
        {
            requestUrlValidate = validate;
            requestUrl = requestUrlHost + "?validate=" + requestUrlValidate;
            request = (HttpWebRequest)WebRequest.Create(requestUrl);
            request.Timeout = TIME_OUT;
        }

        /// <summary>
        /// Gets the web server's response into a string.
        /// Limited to a file size of 2 GB.
        /// </summary>
        /// <returns>A string containing the server's response, or an empty string for a bad request.</returns>
        public string getServerResponse()
        {
            HttpWebResponse response = null;
            string _xml = "";
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                Stream stream = response.GetResponseStream();
                byte[] data = StreamToByteArray(stream);
                stream.Close();

                response.Close();
                _xml = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
            }
            catch(Exception)
            {
                return "";
            }
            finally
            {
                request = null;
                if (response != null)
                {
                    response.Close();
                }
                response = null;
            }
            return _xml;
        }

        private static byte[] StreamToByteArray(Stream stream)
        {
            byte[] data = new byte[32768];
            int count;

            using (MemoryStream ms = new MemoryStream())
            {
                while ((count = stream.Read(data, 0, data.Length)) > 0)
                    ms.Write(data, 0, count);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Determins if network explicitly has internet connection.
        /// </summary>
        /// <returns>True if connected; otherwise, false.</returns>
        public bool IsNetworkAvailable()
        {
            HttpWebRequest request;
            bool IsNetAvailable = false;

            try
            {
                string localHost = Dns.GetHostName();
                IPHostEntry localHostEntry = Dns.GetHostEntry(localHost);
                string localIpAddress = localHostEntry.AddressList[0].ToString();
                IsNetAvailable = localIpAddress != IPAddress.Parse("127.0.0.1").ToString();

                if (IsNetAvailable)
                {
                    //explicity test for internet connection
                    request = (HttpWebRequest)WebRequest.Create(requestUrlHost);
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    request.Abort();
                }
            }
            catch (Exception)
            {
                IsNetAvailable = false;
            }
            finally
            {
                request = null;
            }
            return IsNetAvailable;
        }

        /// <summary>
        /// Transmits a post to a web server.
        /// </summary>
        /// <param name="postData">The data (URL) to be sent to the server as a POST.
        /// The maximum is 65535 characters.</param>
        /// <returns>A string containing the server's response.</returns>
        ///
        /// Preconditions: The variable requestUrl in NetworkManager must be set to the
        /// web server in question.
        public string Post(string postData)
        {
            if (string.IsNullOrEmpty(postData))
            {
                return string.Empty;
            }

            string response = string.Empty;

            if (IsNetworkAvailable())
            {
                response = SendPost(postData);
            }
            return response;
        }

        /// <summary>
        /// Transmits a post to a web server.
        /// </summary>
        /// <param name="postData">The data (URL) to be sent to the server as a POST.
        /// The maximum is 65535 characters.</param>
        /// <returns>A string containing the server's response, an XML string.</returns>
        private string SendPost(string postData)
        {
            startDateTime = DateTime.Now;
            string xml;

            // Convert the string to a byte array
            byte[] post = Encoding.UTF8.GetBytes(postData);

            // A request is sent once, so each post makes its own.
            request = (HttpWebRequest)WebRequest.Create(requestUrl);
            request.Method = "POST";
            request.Timeout = TIME_OUT;
            request.ContentLength = post.Length;


            // Write data to the POST value of the request object
            Stream stream = request.GetRequestStream();
            stream.Write(post, 0, post.Length);
            stream.Close();

            // Get the web server response
            HttpWebResponse response = null;

            // Read response into an XML object if it returns some
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                Stream xmlStream = response.GetResponseStream();
                xmlDoc.Load(xmlStream);
                xml = xmlDoc.InnerXml;

                endDateTime = DateTime.Now;
                spanTime = endDateTime - startDateTime;

                return xml;
            }
            catch (XmlException xe)
            {
                throw new ErrorException(new ErrorMessage(ErrorTypes.XML_ERROR, xe));
            }
            catch (Exception ex)
            {
                throw new ErrorException(new ErrorMessage(ErrorTypes.POSTING_FAILURE, ex));
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }

                if (response != null)
                {
                    response.Close();
                    response = null;
                }
            }
        }
    }
}
