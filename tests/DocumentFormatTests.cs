/*
 * Generates the sample project as Word, PDF and HTML through the shared Generation helper, then
 * checks the files written. The Word file is read back line by line as text, the PDF is turned
 * into plain text by an external command, and the HTML page is loaded as XML so that its image
 * maps, anchors, images and table-of-contents links can be queried with XPath. Each test writes
 * into a new folder of its own, so no test sees another's output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.Example;
using Xunit;

namespace PrireNor.PM.Documentation.Generation.Tests
{
	public class DocumentFormatTests
	{
		[Fact]
		public void WordSavesTheDocumentInReadingOrder()
		{
			string path = Path.Combine(Generation.NewFolder(), "Doc");
			Generation.Run(DocumentationGenerationType.Word, new SampleProject(), path);

			string[] lines = File.ReadAllLines(path + ".doc");
			string[] expected =
			{
				"Order Management", "Northwind Traders", "PrireNor Process Modeler", "Table of Contents", "    Process Elements",
				"Order Management", "Page {PAGE} of {NUMPAGES}", "Order Handling", "Version: 2.1", "Author: A. Jones",
				"Sales", "Description", "The sales team's part.", "Performers", "Sales Department",
				"Customer known", "Address complete", "stock >= quantity", "Default", "Participants", "Sales Department (Entity)"
			};
			// Each search starts at the previous match, so the expected texts must appear in this
			// order. A text that occurs twice, such as the project name, matches its later
			// occurrence when the earlier one lies before the current position. On a miss IndexOf
			// gives -1, and the assert names the missing text.
			int at = 0;
			foreach (string line in expected)
			{
				at = Array.IndexOf(lines, line, at);
				Assert.True(at >= 0, "missing in order: " + line);
			}
			Assert.Contains(lines, line => line.EndsWith("Task_User_24.jpg Check Order"));
			// The line directly after the author line must be the path of an existing file, which
			// puts the diagram image right after the diagram's header lines.
			Assert.True(File.Exists(lines[Array.IndexOf(lines, "Author: A. Jones") + 1]), "the diagram image follows its author");
		}

		[Fact]
		public void WordShowsADiagramsImageEvenBeforeTheTempFolderExists()
		{
			SampleProject sample = new SampleProject();
			// The first diagram loses its picture and gains a PNG under an Image property named
			// Map, and the temp folder is gone, so the image must still appear on the line after
			// Map.
			Generation.PutAPngOnTheFirstDiagramAndDeleteTheTempFolder(sample);
			string path = Path.Combine(Generation.NewFolder(), "Doc");
			Generation.Run(DocumentationGenerationType.Word, sample, path);

			string[] lines = File.ReadAllLines(path + ".doc");
			Assert.True(File.Exists(lines[Array.IndexOf(lines, "Map") + 1]), "the image follows its title");
		}

		[Fact]
		public void PdfShowsTheModelAndCopiesTheLinkedFile()
		{
			string folder = Generation.NewFolder();
			// Generation may throw after the PDF is written, so only that exception is caught and
			// the checks on the written file still run.
			try
			{
				Generation.Run(DocumentationGenerationType.PDF, new SampleProject(), Path.Combine(folder, "Doc"));
			}
			catch (ApplicationException ex)
			{
				// Mono can't hand the PDF to a viewer; PDFGenerator says so once the file is written.
				Assert.Contains("No PDF reader", ex.Message);
			}

			// The trailing dash sends the extracted text to standard output, so the expected
			// strings can be searched for without regard to page layout.
			Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + Path.Combine(folder, "Doc.pdf") + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
			// The output is read to the end before waiting, so a full pipe cannot stall the child
			// process.
			string text = pdftotext.StandardOutput.ReadToEnd();
			pdftotext.WaitForExit();
			foreach (string expected in new[] { "Northwind Traders", "Table of Contents", "Page 2 of", "Order Handling", "Sales", "Check Order",
				"Sales Department, Order Clerk", "Truck; Overnight", "stock >= quantity", "5 Days", "Order Clerk (Role)", "Doc_Files/Terms.txt" })
			{
				Assert.Contains(expected, text);
			}
			// The linked file is copied into a folder named after the export path plus _Files,
			// which is the link the PDF text shows.
			Assert.True(File.Exists(Path.Combine(folder, "Doc_Files", "Terms.txt")));
		}

		/// <summary>
		/// Uses the folder itself as the export path and loads its index.html as XML, so a page
		/// that is not well-formed fails here.
		/// </summary>
		private static XmlDocument GenerateHtml(SampleProject sample, string folder)
		{
			Generation.Run(DocumentationGenerationType.HTML, sample, folder);
			XmlDocument page = new XmlDocument();
			page.Load(Path.Combine(folder, "index.html"));
			return page;
		}

		[Fact]
		public void HtmlMapsLeadToTheElementsSections()
		{
			string folder = Generation.NewFolder();
			XmlDocument page = GenerateHtml(new SampleProject(), folder);

			Assert.Equal(3, page.SelectNodes("//map").Count);
			// Every in-page map link, one whose href starts with #, must name an existing anchor,
			// so no clickable diagram region leads nowhere.
			foreach (XmlElement area in page.SelectNodes("//area[starts-with(@href, '#')]"))
			{
				Assert.NotNull(page.SelectSingleNode("//a[@name=\"" + area.GetAttribute("href").Substring(1) + "\"]"));
			}
			// The element name is used as the fragment as it stands, spaces included.
			Assert.Contains("#Check Order", page.SelectNodes("//map[1]/area").Cast<XmlElement>().Select(area => area.GetAttribute("href")));
			foreach (XmlElement image in page.SelectNodes("//img"))
			{
				Assert.True(File.Exists(Path.Combine(folder, image.GetAttribute("src"))), image.GetAttribute("src"));
			}
			// Table-of-contents links point at id attributes, while the map links above point at
			// named anchors.
			foreach (XmlElement entry in page.SelectNodes("//div[@class='toc']//a"))
			{
				Assert.NotNull(page.SelectSingleNode("//*[@id='" + entry.GetAttribute("href").Substring(1) + "']"));
			}
		}

		[Fact]
		public void HtmlTakesADiagramNameWithMarkupCharacters()
		{
			SampleProject sample = new SampleProject();
			sample.Shipping.Name = "Orders & Returns";
			XmlDocument page = GenerateHtml(sample, Generation.NewFolder());

			// The XPath literal holds a bare ampersand because loading the page as XML decodes
			// entities, so this passes only if the generator escaped the name when writing it.
			Assert.NotNull(page.SelectSingleNode("//h1/a[@name='Orders & Returns']"));
			Assert.NotNull(page.SelectSingleNode("//area[@href='#Orders & Returns']"));
		}
	}
}
