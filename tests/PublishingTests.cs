/*
 * Publishes the sample project to a SharePoint server started in-process on a free loopback port,
 * and to a wiki reached over HTTP, then reads back what arrived. The SharePoint tests fetch the
 * page with a GET and compare the stored files with the staged ones. The wiki tests query the
 * wiki's api.php for page text and image info. Wrong credentials must come out as an
 * ApplicationException carrying the refusal, and for the wiki nothing may be written.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.Example;
using SharePointStandIn;
using Xunit;

namespace PrireNor.PM.Documentation.Generation.Tests
{
	public class PublishingTests
	{
		/// <summary>
		/// Binding to port 0 lets the system choose an unused port. The listener is stopped at once
		/// so that the server can bind that port.
		/// </summary>
		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void SharePointReceivesTheHtmlDocumentation()
		{
			int port = FreePort();
			string root = Generation.NewFolder();
			SharePointServer server = new SharePointServer(port, "alice", "secret", root);
			server.Start();
			try
			{
				string site = string.Format("http://127.0.0.1:{0}/", port);
				// Publishing runs twice into the same site, so the second run has to cope with
				// folders the first one made. The server answers MKCOL on an existing folder with
				// 405.
				Generation.Run(DocumentationGenerationType.SendToSharepoint, new SampleProject(), null, null, site, "alice", "secret");
				Generation.Run(DocumentationGenerationType.SendToSharepoint, new SampleProject(), null, null, site, "alice", "secret");

				// The server compares the whole Basic Authorization header, so the credentials
				// must be exactly those it was started with.
				WebClient client = new WebClient { Credentials = new NetworkCredential("alice", "secret") };
				string page = client.DownloadString(site + "Shared Documents/Order Management/index.html");
				Assert.Contains("Check Order", page);
				string[] published = Directory.GetFiles(Path.Combine(root, "Shared Documents", "Order Management")).Select(Path.GetFileName).ToArray();
				Assert.Contains("Task_User_24.jpg", published);
				// The number of files in the diagram's folder must equal the number of files
				// staged in the temp Sharepoint folder.
				Assert.Equal(Directory.GetFiles(PrireNor.PM.BusinessEntities.Project.TEMP_PATH + "Sharepoint").Length, published.Length);
			}
			finally
			{
				// Closing the listener ends the serving thread's GetContext loop, which frees the
				// port even when an assertion fails.
				server.Stop();
			}
		}

		[Fact]
		public void SharePointRefusalComesOutAsTheHelpfulError()
		{
			int port = FreePort();
			SharePointServer server = new SharePointServer(port, "alice", "secret", Generation.NewFolder());
			server.Start();
			try
			{
				// With the wrong password the server answers 401. The message must carry both that
				// status and the help text.
				ApplicationException error = Assert.Throws<ApplicationException>(() => Generation.Run(DocumentationGenerationType.SendToSharepoint,
					new SampleProject(), null, null, string.Format("http://127.0.0.1:{0}/", port), "alice", "wrong"));
				Assert.Contains("(401) Unauthorized", error.Message);
				Assert.Contains("For help on publishing to SharePoint", error.Message);
			}
			finally
			{
				server.Stop();
			}
		}

		private static readonly string Wiki = Environment.GetEnvironmentVariable("WIKI_URL") ?? "http://127.0.0.1:8089/";

		/// <summary>
		/// Every query asks for XML output, so the answer loads into an XmlDocument and is read
		/// with XPath.
		/// </summary>
		private static XmlDocument Api(string query)
		{
			XmlDocument answer = new XmlDocument();
			answer.LoadXml(new WebClient().DownloadString(Wiki + "api.php?format=xml&action=query&" + query));
			return answer;
		}

		private static string PageText(string title)
		{
			// With rvslots=main the page text sits in a slot element. A page that does not exist
			// has none, so null comes back, which the wrong-password test relies on.
			XmlNode slot = Api("prop=revisions&rvprop=content&rvslots=main&titles=" + Uri.EscapeDataString(title)).SelectSingleNode("//slot");
			return slot == null ? null : slot.InnerText;
		}

		[Fact]
		public void WikiReceivesThePagesAndImages()
		{
			SampleProject sample = new SampleProject();
			// A random eight-character suffix keeps each run's pages apart on a wiki whose pages
			// persist between runs.
			sample.Project.Name = "Orders " + Guid.NewGuid().ToString("N").Substring(0, 8);
			Generation.Run(DocumentationGenerationType.Wiki, sample, null, null, Wiki, "Admin", Environment.GetEnvironmentVariable("WIKI_PASSWORD") ?? "prirenor-wiki-secret");

			string start = PageText(sample.Project.Name);
			// The start page holds a gallery that links each diagram image, titled with the
			// project name, a hyphen and the diagram name, to that diagram's page.
			Assert.Contains("<gallery>\nFile:" + sample.Project.Name + "-Order Handling.jpg|[[" + sample.Project.Name + "-Order Handling|Order Handling]]", start);
			string diagram = PageText(sample.Project.Name + "-Order Handling");
			foreach (string expected in new[] { "[[Image:" + sample.Project.Name + "-Order Handling.jpg|", "=====Check Order=====", "'''Checklist'''", "Address complete" })
			{
				Assert.Contains(expected, diagram);
			}
			Assert.Contains("Truck; Overnight", PageText(sample.Project.Name + "-Shipping"));
			Assert.Contains("'''Order Clerk (Role)'''", PageText(sample.Project.Name + "-Performers"));
			// An ii element comes back only when the image file was actually uploaded.
			Assert.NotNull(Api("prop=imageinfo&titles=" + Uri.EscapeDataString("File:" + sample.Project.Name + "-Order Handling.jpg")).SelectSingleNode("//ii"));
		}

		[Fact]
		public void WikiPutsTwoDiagramsOfTheSameNameOnOnePage()
		{
			SampleProject sample = new SampleProject();
			sample.Project.Name = "Orders " + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Two diagrams with the same name share one page title, so the contents of both must
			// end up on that page.
			sample.Shipping.Name = sample.Orders.Name;
			Generation.Run(DocumentationGenerationType.Wiki, sample, null, null, Wiki, "Admin", Environment.GetEnvironmentVariable("WIKI_PASSWORD") ?? "prirenor-wiki-secret");

			string page = PageText(sample.Project.Name + "-Order Handling");
			Assert.Contains("=====Check Order=====", page);
			Assert.Contains("Truck; Overnight", page);
		}

		[Fact]
		public void WikiPublishesNothingWithAWrongPassword()
		{
			SampleProject sample = new SampleProject();
			sample.Project.Name = "Orders " + Guid.NewGuid().ToString("N").Substring(0, 8);
			ApplicationException error = Assert.Throws<ApplicationException>(() => Generation.Run(DocumentationGenerationType.Wiki, sample, null, null, Wiki, "Admin", "wrong-password"));

			Assert.Contains("Login refused", error.Message);
			// Login is refused before anything is written, so neither the start page nor a diagram
			// page may exist.
			Assert.Null(PageText(sample.Project.Name));
			Assert.Null(PageText(sample.Project.Name + "-Order Handling"));
		}
	}
}
