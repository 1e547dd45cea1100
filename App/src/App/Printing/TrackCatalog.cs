/*
 * Fetches an HTML listing for a date from the configured download server, reads it into a fixed 32
 * KB buffer and scrapes each table row containing a download link into a track object. Both
 * listing methods return null when the page reports a denied directory listing and an empty array
 * when no rows match. They throw ContentException on empty, oversized or unrecognised content, and
 * TrackDownloadException when the request fails. RemoteTrack and SimpleTrack each hold a file URL,
 * derive a Track from the file name in different ways, and download that file with a user name and
 * password into a directory. GetRemoteTracksForDate also marks featured rows, while
 * GetSimpleTracksForDate pumps the Windows Forms message queue between steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using MIROLIX.Common.Types;

namespace App.Printing
{
    public class TrackCatalog
    {
        /// <summary>
        /// Shared by both listing requests and given no credentials here; each download creates its
        /// own client with a user name and password.
        /// </summary>
        private AuthenticatedWebClient webClient = new AuthenticatedWebClient();

        /// <summary>
        /// Return a series of RemoteTrack objects representing the sessions for the date submitted.
        /// If the listing for the submitted date is denied, null is returned.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public RemoteTrack[] GetRemoteTracksForDate( DateTime dt )
        {
            byte[] responseBytes = null;
            string page = string.Empty;
            List<RemoteTrack> retval = new List<RemoteTrack>();

            // The date is formatted with DateTime's default current-culture text, including the
            // time, so the page name depends on the machine's culture settings.
            string date_page = string.Format("http://{1}/downloads/lists/{0}.htm", dt, MIROLIX.ElteBex.Properties.Settings.Default.DownloadServer);

            // Without RegexOptions.Singleline, ".*" stops at line ends and is greedy, so each
            // match runs from the first row start to the last row end on one line. Rows must
            // therefore sit on separate lines to be parsed separately.
            string session_regex = @"<tr><td><a href=.*Click here to download.*</a></td></tr>";
            WebResponse resp = null;
            Stream respStream = null;
            try
            {
                resp = webClient.GetResponse(date_page);
                respStream = resp.GetResponseStream();
            }
            catch (WebException)
            {
                // Any WebException from the request, including HTTP error statuses, is reported as
                // a lost connection.
                throw new TrackDownloadException("You do not have an active Internet connection.\nPlease close Timing Professional and try again.");
            }

            // The read loop stops when the stream ends or the buffer is full; once full, Read is
            // asked for zero bytes and returns 0.
            responseBytes = new byte[32 * 1024];
            int responseReadCount = respStream.Read(responseBytes, 0, responseBytes.Length);
            int total = responseReadCount;

            while (responseReadCount > 0)
            {
                responseReadCount = respStream.Read(responseBytes, total, responseBytes.Length - total);
                total += responseReadCount;
            }

            respStream.Close();
            resp.Close();

            // A full buffer cannot be told apart from a truncated page, so exactly 32768 bytes is
            // rejected along with an empty response.
            if (total == 0 || total >= (32 * 1024))
            {
                throw new ContentException("We are experiencing technical difficulties right now. Please try again later.");
            }

            // ASCII decoding turns any byte above 127 into '?', which is harmless for the ASCII
            // patterns searched below.
            page = new System.Text.ASCIIEncoding().GetString(responseBytes, 0, total);

            // Return null if we didn't get a match.
            if( page.Contains( "Directory Listing Denied" ))
            {
                return null;
            }
           
            RemoteTrack remoteTrack = null;
            // Return an empty list if we didn't get a page with any sessions
            if (!Regex.IsMatch(page, session_regex))
            {
                return retval.ToArray();
            }

            // Parse out the sessions
            foreach (Match m in Regex.Matches(page, session_regex))
            {
                string s = m.Value;
                // Look back 50 characters to see if it's an official session.
                const string officialFlag = "<td>&nbsp;";

                string ahead = string.Empty;
                // The 50 characters before a match are inspected only when the match index is
                // above 50, so a row within the first 51 characters is never marked featured.
                if (m.Index > 50)
                {
                    ahead = page.Substring(m.Index - 50, 50);
                }

                // Either case of "TXT" anywhere in the row is accepted; one row without it throws
                // and discards the whole listing.
                if (s.Contains("TXT") || s.Contains("txt"))
                {
                    // Takes the first double-quoted href value; an unquoted href yields an empty
                    // string, so the track gets no Track value.
                    remoteTrack = new RemoteTrack(Regex.Match(s, "href=\"([^\"]*)\"").Groups[1].Value);
                    if (ahead.Contains(officialFlag))
                    {
                        remoteTrack.IsFeatured = true;
                    }
                    retval.Add(remoteTrack);
                }
                else
                {
                    throw new ContentException(string.Format("We were unable to parse the {0} session.\nPlease contact your administrators.", dt));
                }
            }
           
            return retval.ToArray();
        }

        public SimpleTrack[] GetSimpleTracksForDate(DateTime dt)
        {
            byte[] responseBytes = null;
            string page = string.Empty;
            List<SimpleTrack> retval = new List<SimpleTrack>();

            string date_page = string.Format("http://{1}/downloads/lists/{0}.htm", dt, MIROLIX.ElteBex.Properties.Settings.Default.DownloadServer);

            string session_regex = @"<tr><td><a href=.*Click here to download.*</a></td></tr>";
            WebResponse resp = null;
            Stream respStream = null;
            try
            {
                resp = webClient.GetResponse(date_page);
                respStream = resp.GetResponseStream();
            }
            catch (WebException)
            {
                throw new TrackDownloadException("You do not have an active Internet connection.\nPlease close Timing Professional and try again.");
            }
            // Lets pending UI messages run during the download, so other event handlers can
            // execute while this method is in progress.
            System.Windows.Forms.Application.DoEvents();
            responseBytes = new byte[32 * 1024];
            int responseReadCount = respStream.Read(responseBytes, 0, responseBytes.Length);
            int total = responseReadCount;

            while (responseReadCount > 0)
            {
                responseReadCount = respStream.Read(responseBytes, total, responseBytes.Length - total);
                total += responseReadCount;
            }

            System.Windows.Forms.Application.DoEvents();
            respStream.Close();
            resp.Close();

            if (total == 0 || total >= (32 * 1024))
            {
                throw new ContentException("We are experiencing technical difficulties right now. Please try again later.");
            }

            page = new System.Text.ASCIIEncoding().GetString(responseBytes, 0, total);

            // Return null if we didn't get a match.
            if (page.Contains("Directory Listing Denied"))
            {
                return null;
            }

            SimpleTrack simpleTrack = null;
            // Return an empty list if we didn't get a page with any sessions
            if (!Regex.IsMatch(page, session_regex))
            {
                return retval.ToArray();
            }

            // Parse out the sessions
            foreach (Match m in Regex.Matches(page, session_regex))
            {
                string s = m.Value;
                // Only upper-case "TXT" is accepted here, unlike the mixed-case check in
                // GetRemoteTracksForDate.
                if (s.Contains("TXT"))
                {
                    simpleTrack = new SimpleTrack(Regex.Match(s, "href=\"([^\"]*)\"").Groups[1].Value);
                    retval.Add(simpleTrack);
                }
                else
                {
                    throw new ContentException(string.Format("We were unable to parse the {0} session.\nPlease contact your administrators.", dt));
                }
            }

            System.Windows.Forms.Application.DoEvents();
            return retval.ToArray();
        }

        public class RemoteTrack : ITrack
        {
            private bool isFeatured;
            private Track track;
            private string url = string.Empty;

            public RemoteTrack(string url)
            {
                this.url = url;
                // Without a slash the Track stays null.
                int iLastSlash = this.url.LastIndexOf('/');
                if (iLastSlash != -1)
                {
                    // Skips the first character after the last slash and parses the next three,
                    // e.g. ".../QABCrest.txt" gives "ABC". Fewer than four characters after the
                    // slash throws ArgumentOutOfRangeException.
                    track = Track.Parse(this.url.Substring(iLastSlash + 2, 3));
                }
            }

            public string Url
            {
                get { return url; }
            }

            public bool IsFeatured
            {
                get { return isFeatured; }
                set { isFeatured = value; }
            }

            public Track Track
            {
                get { return track; }
            }

            public void Download(string userName, string password, string destDir)
            {
                // A fresh client per download carries that call's credentials, leaving the
                // catalog's shared client untouched.
                AuthenticatedWebClient client = new AuthenticatedWebClient();
                client.UserName = userName;
                client.Password = password;

                // Get our response stream.
                WebResponse resp = null;
                Stream respStream = null;
                try
                {
                    resp = client.GetResponse(url);
                    respStream = resp.GetResponseStream();
                }
                catch (WebException webex)
                {
                    // A rejected login is detected only by this text in the exception message;
                    // every other failure is reported as a lost connection.
                    if (webex.Message.Contains("(401) Unauthorized"))
                    {
                        throw new InvalidLoginException();
                    }
                    else
                    {
                        throw new TrackDownloadException("You do not have an active Internet connection.\nPlease close Timing Professional and try again.");
                    }
                }

                // Extract out the filename
                int iLastSlash = url.LastIndexOf('/');
                // Everything after the last slash becomes the local file name; with no slash the
                // index is -1 and the whole URL is used.
                string filename = url.Substring(iLastSlash + 1);
                string downloadPath = string.Format("{0}\\{1}", destDir, filename);

                // The buffer is sized from Content-Length, so a response without one (-1) throws
                // on allocation.
                byte[] responseBytes = new byte[resp.ContentLength];
                int respReadCount = 0;

                try
                {
                    int readCount = 0;
                    // Ends at end of stream or when the buffer is full. A stream shorter than
                    // announced leaves respReadCount below the buffer length, and only that many
                    // bytes are written.
                    do
                    {
                        readCount = respStream.Read(responseBytes, respReadCount, responseBytes.Length - respReadCount);
                        respReadCount += readCount;
                    } while (readCount > 0 && respReadCount < responseBytes.Length);
                }
                catch (IOException)
                {
                    // Closed here because the finally block below covers only the file write.
                    respStream.Close();
                    resp.Close();
                    throw new TrackDownloadException(String.Format("We were unable to parse the {0} session." +
                                  "\nPlease contact your administrators.", Track.Name));
                }

                try
                {
                    // FileMode.Create overwrites any existing file with the same name.
                    using (FileStream sessionFS = new FileStream(downloadPath, FileMode.Create))
                    {
                        sessionFS.Write(responseBytes, 0, respReadCount);
                    }
                }
                catch (IOException)
                {
                    throw new FileWriteException(downloadPath);
                }
                finally
                {
                    respStream.Close();
                    resp.Close();
                }
            }
        }

        public class SimpleTrack : ITrack
        {
            private string url = string.Empty;

            public SimpleTrack(string url)
            {
                this.url = url;
            }

            public string Url
            {
                get { return url; }
            }

            public Track Track
            {
                get
                {
                    // With no underscore, Track.Empty is returned. Otherwise the three characters
                    // after the last underscore are parsed, e.g. "x_ABC.txt" gives "ABC".
                    int iLastUnderscore = url.LastIndexOf('_');
                    if (iLastUnderscore == -1)
                    {
                        return Track.Empty;
                    }
                    if (url.Length > iLastUnderscore + 1)
                    {
                        // When a dot directly follows the last underscore, the window moves three
                        // back: "x_AB_.txt" takes "AB_", and removing underscores leaves "AB".
                        if (url[iLastUnderscore + 1] == '.')
                        {
                            iLastUnderscore -= 3;
                        }
                    }
                    // Fewer than three characters from the start index throws
                    // ArgumentOutOfRangeException.
                    return Track.Parse(url.Substring(iLastUnderscore + 1, 3).Replace("_", ""));
                }
            }

            public void Download(string userName, string password, string destDir)
            {
                AuthenticatedWebClient client = new AuthenticatedWebClient();
                client.UserName = userName;
                client.Password = password;

                // Get our response stream.
                WebResponse resp = null;
                Stream respStream = null;
                try
                {
                    resp = client.GetResponse(url);
                    respStream = resp.GetResponseStream();
                }
                catch (WebException webex)
                {
                    if (webex.Message.Contains("(401) Unauthorized"))
                    {
                        throw new InvalidLoginException();
                    }
                    else
                    {
                        throw new TrackDownloadException("You do not have an active Internet connection.\nPlease close Timing Professional and try again.");
                    }
                }

                // Extract out the filename
                int iLastSlash = url.LastIndexOf('/');
                string filename = url.Substring(iLastSlash + 1);
                string downloadPath = string.Format("{0}\\{1}", destDir, filename);

                byte[] responseBytes = new byte[resp.ContentLength];
                int respReadCount = 0;

                try
                {
                    int readCount = 0;
                    do
                    {
                        readCount = respStream.Read(responseBytes, respReadCount, responseBytes.Length - respReadCount);
                        respReadCount += readCount;
                    } while (readCount > 0 && respReadCount < responseBytes.Length);
                }
                catch (IOException)
                {
                    // The message formats the Track value itself instead of Track.Name as
                    // RemoteTrack does.
                    throw new TrackDownloadException(String.Format("We were unable to parse the {0} session." +
                                  "\nPlease contact your administrators.", Track));
                }
                finally
                {
                    // The response is closed as soon as reading ends, before the file is written,
                    // whereas RemoteTrack keeps it open through the write.
                    respStream.Close();
                    resp.Close();
                }

                try
                {
                    using (FileStream sessionFS = new FileStream(downloadPath, FileMode.Create))
                    {
                        sessionFS.Write(responseBytes, 0, respReadCount);
                    }
                }
                catch (IOException)
                {
                    throw new FileWriteException(downloadPath);
                }
            }
        }

        /// <summary>
        /// Shared contract of both track kinds: a source URL and a download into a directory using
        /// given credentials.
        /// </summary>
        public interface ITrack
        {
            void Download(string userName, string password, string destDir);

            string Url
            {
                get;
            }
        }
    }
}
