// Stand-in for the game's HTTP file hosts (server list, ban list, announcement, patch lists): a plain
// file server on 127.0.0.1 with no rules of its own. GET /a/b returns the file a/b of its folder
// (the query string, such as the client's "?rand=", is not part of the path); anything else is 404.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	public class FileServer
	{
		private readonly string root;
		private readonly HttpListener listener = new HttpListener();
		private Thread thread;

		public FileServer(string folder)
		{
			root = Path.GetFullPath(folder);
		}

		public void Start(int port)
		{
			listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true };
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext c;
				try
				{
					c = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/')));
				bool found = c.Request.HttpMethod == "GET" && file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file);
				Console.WriteLine("file server: {0} {1} {2}", c.Request.HttpMethod, c.Request.Url.PathAndQuery, found ? 200 : 404);
				try
				{
					if (found)
					{
						byte[] content = File.ReadAllBytes(file);
						c.Response.ContentLength64 = content.Length;
						c.Response.OutputStream.Write(content, 0, content.Length);
					}
					else
						c.Response.StatusCode = 404;
					c.Response.Close();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("file server: {0}", e.Message);
				}
			}
		}
	}
}
