using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml;

namespace PrireNor.PM.Common
{
	/// <summary>
	/// A MediaWiki site, reached through its action API (api.php under the server URL). The
	/// constructor logs in, and the session's cookies go with every later request.
	/// </summary>
	public class Site
	{
		private readonly string apiUrl;
		private readonly HttpClient client;

		/// <summary>
		/// Logs in to the wiki; a refusal throws.
		/// </summary>
		/// <param name="server">The wiki's URL, such as "http://127.0.0.1:8080/".</param>
		/// <param name="user">The username.</param>
		/// <param name="password">The password.</param>
		public Site(string server, string user, string password)
		{
			this.apiUrl = server.TrimEnd('/') + "/api.php";
			HttpClientHandler handler = new HttpClientHandler();
			handler.CookieContainer = new CookieContainer();
			this.client = new HttpClient(handler);

			Dictionary<string, string> login = new Dictionary<string, string>();
			login.Add("action", "login");
			login.Add("lgname", user);
			login.Add("lgpassword", password);
			login.Add("lgtoken", this.GetToken("login"));
			XmlElement result = (XmlElement)this.Post(login).SelectSingleNode("/api/login");
			if (result == null || result.GetAttribute("result") != "Success")
			{
				throw new WikiException("Login refused: " + (result == null ? string.Empty : result.GetAttribute("reason")));
			}
		}

		/// <summary>
		/// A token of the given type ("login" or "csrf").
		/// </summary>
		internal string GetToken(string type)
		{
			Dictionary<string, string> query = new Dictionary<string, string>();
			query.Add("action", "query");
			query.Add("meta", "tokens");
			query.Add("type", type);
			return ((XmlElement)this.Post(query).SelectSingleNode("/api/query/tokens")).GetAttribute(type + "token");
		}

		/// <summary>
		/// Posts the parameters as a form and returns the API's answer.
		/// </summary>
		internal XmlDocument Post(Dictionary<string, string> parameters)
		{
			StringBuilder form = new StringBuilder("format=xml");
			foreach (KeyValuePair<string, string> parameter in parameters)
			{
				form.AppendFormat("&{0}={1}", parameter.Key, WebUtility.UrlEncode(parameter.Value));
			}
			return this.Send(new StringContent(form.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded"));
		}

		/// <summary>
		/// Posts the content and returns the API's answer; an API error throws.
		/// </summary>
		internal XmlDocument Send(HttpContent content)
		{
			HttpResponseMessage response = this.client.PostAsync(this.apiUrl, content).Result;
			response.EnsureSuccessStatusCode();
			XmlDocument answer = new XmlDocument();
			answer.LoadXml(response.Content.ReadAsStringAsync().Result);
			XmlElement error = (XmlElement)answer.SelectSingleNode("/api/error");
			if (error != null)
			{
				throw new WikiException(error.GetAttribute("code") + ": " + error.GetAttribute("info"));
			}
			return answer;
		}
	}

	/// <summary>
	/// A refusal from the wiki.
	/// </summary>
	public class WikiException : Exception
	{
		public WikiException(string message) : base(message)
		{
		}
	}
}
