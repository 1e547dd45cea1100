// Stand-in for the past-performance download server, which can't be had. It serves the race files
// of one folder over HTTP on this machine:
//   /downloads/lists/<date>.htm  one table row per race file of that date (V{track}{yyMMdd}.PTD2),
//                                a featured track's row after a "<td>&nbsp;" cell;
//   /downloads/files/<name>      the file's bytes, behind HTTP Basic authentication (401 on a
//                                wrong or missing login).
// Start: DownloadServer <port> <folder> <user name> <password> [featured track ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace DownloadServer
{
	public class Server
	{
		readonly HttpListener listener = new HttpListener();
		readonly string folder;
		readonly string login;
		readonly HashSet<string> featured;

		public Server(int port, string folder, string userName, string password, IEnumerable<string> featuredTracks)
		{
			this.folder = folder;
			login = Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
			featured = new HashSet<string>(featuredTracks, StringComparer.OrdinalIgnoreCase);
			listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				try { Answer(context); }
				catch (Exception e) { Console.Error.WriteLine(e.Message); }
				finally { context.Response.Close(); }
			}
		}

		void Answer(HttpListenerContext context)
		{
			const string lists = "/downloads/lists/", files = "/downloads/files/";
			string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
			HttpListenerResponse response = context.Response;
			byte[] body;
			if (path.StartsWith(lists) && path.EndsWith(".htm"))
			{
				// The client puts the date in the path as its default text, slashes and all.
				DateTime date = DateTime.Parse(path.Substring(lists.Length, path.Length - lists.Length - 4), CultureInfo.CurrentCulture);
				body = Encoding.ASCII.GetBytes(List(context.Request.Url, date));
				response.ContentType = "text/html";
			}
			else if (path.StartsWith(files) && File.Exists(Path.Combine(folder, Path.GetFileName(path))))
			{
				if (context.Request.Headers["Authorization"] != "Basic " + login)
				{
					response.StatusCode = 401;
					response.AddHeader("WWW-Authenticate", "Basic realm=\"downloads\"");
					return;
				}
				body = File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(path)));
				response.ContentType = "application/octet-stream";
			}
			else
			{
				response.StatusCode = 404;
				return;
			}
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
		}

		string List(Uri url, DateTime date)
		{
			var page = new StringBuilder("<html><body><table>\n");
			string pattern = string.Format("V*{0:yyMMdd}.PTD2", date);
			foreach (string file in Directory.GetFiles(folder, pattern).Select(Path.GetFileName).OrderBy(n => n))
			{
				string track = file.Substring(1, 3).TrimEnd('_');
				if (featured.Contains(track))
					page.Append("<tr><td>&nbsp;</td></tr>\n");
				page.AppendFormat("<tr><td><a href=\"http://{0}/downloads/files/{1}\">Click here to download {2} (TXT)</a></td></tr>\n", url.Authority, file, track);
			}
			return page.Append("</table></body></html>\n").ToString();
		}
	}

	static class Program
	{
		static void Main(string[] args)
		{
			if (args.Length < 4)
			{
				Console.Error.WriteLine("DownloadServer <port> <folder> <user name> <password> [featured track ...]");
				Environment.Exit(2);
			}
			new Server(int.Parse(args[0]), args[1], args[2], args[3], args.Skip(4)).Start();
			Console.WriteLine("Serving {0} on http://localhost:{1}/", args[1], args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
