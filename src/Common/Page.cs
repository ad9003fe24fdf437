using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Xml;

namespace PrireNor.PM.Common
{
	/// <summary>
	/// A page of a MediaWiki site.
	/// </summary>
	public class Page
	{
		private readonly Site site;
		private readonly string title;
		private string loadedText;

		/// <summary>
		/// The page's wikitext.
		/// </summary>
		public string text;

		public Page(Site site, string title)
		{
			this.site = site;
			this.title = title;
		}

		/// <summary>
		/// Reads the page's current wikitext into text; empty when the page doesn't exist.
		/// </summary>
		public void Load()
		{
			Dictionary<string, string> query = new Dictionary<string, string>();
			query.Add("action", "query");
			query.Add("prop", "revisions");
			query.Add("rvprop", "content");
			query.Add("rvslots", "main");
			query.Add("titles", this.title);
			XmlNode content = this.site.Post(query).SelectSingleNode("/api/query/pages/page/revisions/rev/slots/slot");
			this.text = content == null ? string.Empty : content.InnerText;
			this.loadedText = this.text;
		}

		/// <summary>
		/// Writes text to the page when it differs from what Load read; a refusal throws.
		/// </summary>
		public void Save()
		{
			if (this.text == this.loadedText)
			{
				return;
			}
			Dictionary<string, string> edit = new Dictionary<string, string>();
			edit.Add("action", "edit");
			edit.Add("title", this.title);
			edit.Add("text", this.text);
			edit.Add("token", this.site.GetToken("csrf"));
			XmlElement result = (XmlElement)this.site.Post(edit).SelectSingleNode("/api/edit");
			if (result == null || result.GetAttribute("result") != "Success")
			{
				throw new WikiException("Edit refused: " + this.title);
			}
		}

		/// <summary>
		/// Uploads a local file under the given file name, replacing an older one; the
		/// description, license and copy status make up the file page's text. The same file
		/// already there under that name counts as uploaded.
		/// </summary>
		public void UploadImage(string filePath, string fileName, string description, string license, string copyStatus)
		{
			MultipartFormDataContent form = new MultipartFormDataContent();
			form.Add(new StringContent("upload"), "action");
			form.Add(new StringContent("xml"), "format");
			form.Add(new StringContent(fileName), "filename");
			form.Add(new StringContent(description), "comment");
			form.Add(new StringContent((description + "\n" + license + "\n" + copyStatus).Trim()), "text");
			form.Add(new StringContent("1"), "ignorewarnings");
			form.Add(new StringContent(this.site.GetToken("csrf")), "token");
			form.Add(new ByteArrayContent(File.ReadAllBytes(filePath)), "file", fileName);
			XmlElement result;
			try
			{
				result = (XmlElement)this.site.Send(form).SelectSingleNode("/api/upload");
			}
			catch (WikiException ex) when (ex.Message.StartsWith("fileexists-no-change:"))
			{
				return;
			}
			if (result == null || result.GetAttribute("result") != "Success")
			{
				throw new WikiException("Upload refused: " + fileName);
			}
		}
	}
}
