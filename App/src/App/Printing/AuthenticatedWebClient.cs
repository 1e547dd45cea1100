using System;
using System.Net;
using System.Text;

namespace App.Printing
{
    /// <summary>
    /// Requests a page or file from the download server, sending the user name and password as
    /// HTTP Basic credentials when they are set. A refused login surfaces as the WebException
    /// "(401) Unauthorized".
    /// </summary>
    public class AuthenticatedWebClient
    {
        private string userName;
        private string password;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public WebResponse GetResponse(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (!string.IsNullOrEmpty(userName))
            {
                string pair = string.Format("{0}:{1}", userName, password);
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(pair));
            }
            return request.GetResponse();
        }
    }
}
