using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace PrireNor.PM.Common
{
	/// <summary>
	/// Manages the folders and files of a SharePoint site through WebDAV over HTTP.
	/// </summary>
	public class SharePointManager
	{
		private string server;
		private NetworkCredential credentials;

		/// <summary>
		/// Keeps the site URL and the credentials every request is sent with.
		/// </summary>
		/// <param name="server">The site URL.</param>
		/// <param name="user">The username.</param>
		/// <param name="password">The password.</param>
		public SharePointManager(string server, string user, string password)
		{
			this.server = server;
			this.credentials = new NetworkCredential(user, password);
		}

		/// <summary>
		/// The site URL without a trailing "/".
		/// </summary>
		public string Host
		{
			get { return this.server.TrimEnd('/'); }
		}

		/// <summary>
		/// Deletes a folder with all it holds; a folder that isn't there is no error.
		/// </summary>
		/// <param name="folderUrl">The folder's URL.</param>
		public void DeleteFolder(string folderUrl)
		{
			try
			{
				this.send("DELETE", folderUrl, null);
			}
			catch (WebException ex)
			{
				HttpWebResponse response = ex.Response as HttpWebResponse;
				if (response == null || response.StatusCode != HttpStatusCode.NotFound)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Creates a folder.
		/// </summary>
		/// <param name="folderUrl">The folder's URL.</param>
		public void CreateFolder(string folderUrl)
		{
			this.send("MKCOL", folderUrl, null);
		}

		/// <summary>
		/// Uploads a file. WebDAV carries no list columns, so the properties are not sent.
		/// </summary>
		/// <param name="fileUrl">The file's URL.</param>
		/// <param name="content">The file's bytes.</param>
		/// <param name="properties">The list columns to set, such as "Title".</param>
		public void Upload(string fileUrl, byte[] content, Dictionary<string, object> properties)
		{
			this.send("PUT", fileUrl, content);
		}

		/// <summary>
		/// Sends one request; a refusal throws a WebException.
		/// </summary>
		private void send(string method, string url, byte[] content)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
			request.Method = method;
			request.Credentials = this.credentials;
			request.PreAuthenticate = true;
			if (content != null)
			{
				request.ContentLength = content.Length;
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(content, 0, content.Length);
				}
			}
			request.GetResponse().Close();
		}
	}
}
