// Stand-in for a SharePoint server, which can't be had here: the WebDAV part of a document
// library, served over HTTP on a loopback port, with Basic credentials, keeping its folders and
// files under a directory. MKCOL creates a folder, PUT stores a file into an existing folder,
// DELETE removes a file or a folder with all it holds, and GET serves a file.
// Start: mono SharePointServer.exe PORT USER PASSWORD DIRECTORY
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace SharePointStandIn
{
	public class SharePointServer
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string credentials;
		private readonly string root;

		public SharePointServer(int port, string user, string password, string directory)
		{
			this.credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
			this.root = Path.GetFullPath(directory);
			this.listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
		}

		public static void Main(string[] args)
		{
			SharePointServer server = new SharePointServer(int.Parse(args[0]), args[1], args[2], args[3]);
			server.Start();
			Console.WriteLine("SharePoint stand-in on http://127.0.0.1:{0}/ serving {1}", args[0], server.root);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			Directory.CreateDirectory(this.root);
			this.listener.Start();
			new Thread(this.serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			this.listener.Close();
		}

		private void serve()
		{
			while (this.listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = this.listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				try
				{
					byte[] content = null;
					context.Response.StatusCode = this.handle(context.Request, context.Response, ref content);
					if (content != null)
					{
						context.Response.ContentLength64 = content.Length;
						context.Response.OutputStream.Write(content, 0, content.Length);
					}
					context.Response.Close();
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					context.Response.Abort();
				}
			}
		}

		/// <summary>
		/// Carries out one request and returns its status code; a file to send back goes to content.
		/// </summary>
		private int handle(HttpListenerRequest request, HttpListenerResponse response, ref byte[] content)
		{
			if (request.Headers["Authorization"] != this.credentials)
			{
				response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
				return 401;
			}
			string path = Path.GetFullPath(Path.Combine(this.root, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/')));
			if (!path.StartsWith(this.root))
			{
				return 403;
			}
			switch (request.HttpMethod)
			{
				case "MKCOL":
					if (Directory.Exists(path) || File.Exists(path))
					{
						return 405;
					}
					Directory.CreateDirectory(path);
					return 201;
				case "PUT":
					if (!Directory.Exists(Path.GetDirectoryName(path)))
					{
						return 409;
					}
					using (FileStream file = File.Create(path))
					{
						request.InputStream.CopyTo(file);
					}
					return 201;
				case "DELETE":
					if (Directory.Exists(path))
					{
						Directory.Delete(path, true);
						return 204;
					}
					if (File.Exists(path))
					{
						File.Delete(path);
						return 204;
					}
					return 404;
				case "GET":
					if (!File.Exists(path))
					{
						return 404;
					}
					content = File.ReadAllBytes(path);
					response.ContentType = path.EndsWith(".html") ? "text/html; charset=utf-8" : "application/octet-stream";
					return 200;
				default:
					return 405;
			}
		}
	}
}
