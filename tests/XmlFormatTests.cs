/*
 * Generates the sample project as XML, loads the file, and checks it with XPath: the front page,
 * the table of contents and its references, the diagram, process and element sections, the
 * participants, the form each custom property type takes, and how selection settings narrow the
 * output. A selection is a dictionary keyed by a diagram id whose settings name a pool's process
 * and the elements chosen in it. Passing no settings documents the whole model.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;
using PrireNor.PM.BPMN;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.CustomProperties;
using PrireNor.PM.Example;
using Xunit;

namespace PrireNor.PM.Documentation.Generation.Tests
{
	public class XmlFormatTests
	{
		/// <summary>
		/// Writes doc.xml into a new folder and loads it back, so ill-formed output fails at Load.
		/// </summary>
		private static XmlDocument Generate(SampleProject sample, Dictionary<string, DocumentationSettings> settings = null)
		{
			string path = Path.Combine(Generation.NewFolder(), "doc.xml");
			Generation.Run(DocumentationGenerationType.XML, sample, path, settings);
			XmlDocument document = new XmlDocument();
			document.Load(path);
			return document;
		}

		private static string[] Texts(XmlNode node, string xpath)
		{
			// Returns the trimmed inner text of each matching node, in document order.
			return node.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToArray();
		}

		/// <summary>
		/// The Title6 texts and the contents that follow them, inside an element's section.
		/// </summary>
		private static string[] ElementTexts(XmlDocument document, string name)
		{
			// The union keeps headings and values interleaved in document order, e.g. Time Cycle
			// followed by 5 Days. The element section is found by its Title5 name.
			return Texts(document.SelectSingleNode("//Element[Title5='" + name + "']"), ".//Title6|.//Content");
		}

		/// <summary>
		/// Selects only the Orders diagram, its order pool's process and the Check Order task in
		/// it. The key is the diagram id in string form.
		/// </summary>
		private static Dictionary<string, DocumentationSettings> SelectCheckOrder(SampleProject sample)
		{
			ProcessDocSettings pool = new ProcessDocSettings { Process = sample.OrderPool };
			pool.Elements.Add(sample.CheckOrder);
			DocumentationSettings diagram = new DocumentationSettings { Element = sample.Orders };
			diagram.Settings.Add(pool);
			return new Dictionary<string, DocumentationSettings> { { sample.Orders.Id.ToString(), diagram } };
		}

		[Fact]
		public void WritesTheWholeModelToExportPath()
		{
			XmlDocument document = Generate(new SampleProject());

			Assert.Equal(new[] { "Order Management", "Northwind Traders", "PrireNor Process Modeler" }, Texts(document, "/Document/FrontPage/*"));
			string[] toc = Texts(document, "/Document/TableOfContents/*");
			// The first entries follow the nesting of diagram, then its pools, and Participants
			// comes last.
			Assert.Equal(new[] { "Table of Contents", "Order Handling", "Main Pool", "Sales" }, toc.Take(4).ToArray());
			Assert.Contains("Shipping", toc);
			Assert.Equal("Participants", toc.Last());
			// Every table-of-contents entry with a refid must point to an element carrying that
			// id.
			foreach (XmlElement entry in document.SelectNodes("/Document/TableOfContents/*[@refid]"))
			{
				Assert.NotNull(document.SelectSingleNode("//*[@id='" + entry.GetAttribute("refid") + "']"));
			}
			Assert.Equal(new[] { "Order Handling", "Shipping" }, Texts(document, "//Diagram/Title2"));
			Assert.Equal("150,80,250,130", document.SelectSingleNode("//Element[Title5='Check Order']/GraphicalProperties").InnerText);
			Assert.Equal(new[] { "Time Cycle", "5 Days" }, ElementTexts(document, "Wait for payment"));
			Assert.Equal(new[] { "Takes the orders.", "Checks each order.\nAnswers the customer." }, Texts(document, "//Participant/Content"));
			Assert.Equal(new[] { "Sales Department (Entity)", "Order Clerk (Role)" }, Texts(document, "//Participant/Title6"));
		}

		[Fact]
		public void DocumentsOnlyTheSelectedDiagramsAndElements()
		{
			SampleProject sample = new SampleProject();
			XmlDocument document = Generate(sample, SelectCheckOrder(sample));

			Assert.Equal(new[] { "Order Handling" }, Texts(document, "//Diagram/Title2"));
			Assert.Equal(new[] { "Check Order" }, Texts(document, "//Element/Title5"));
		}

		[Fact]
		public void DocumentsTheUnselectedMainPoolOnlyWhenItsCustomPropertiesHaveContent()
		{
			SampleProject sample = new SampleProject();
			// Single requires exactly one pool to be marked as the main pool.
			Pool main = sample.Orders.Pools.Single(pool => pool.MainPool);
			// The main pool is not selected, yet it is documented, because its custom properties
			// have content.
			Assert.Equal(new[] { "Main Pool", "Sales" }, Texts(Generate(sample, SelectCheckOrder(sample)), "//Process/Title3"));

			((List<CustomPropertyValue>)sample.Project.CustomProperties.ElementCustomProperties[main.Id.Id])[0].Content = "";
			// The main pool's first custom property value was just blanked, so only the selected
			// Sales process remains.
			Assert.Equal(new[] { "Sales" }, Texts(Generate(sample, SelectCheckOrder(sample)), "//Process/Title3"));
		}

		[Fact]
		public void WritesEachCustomPropertyTypeInItsOwnForm()
		{
			XmlDocument document = Generate(new SampleProject());

			// Each checklist item becomes a Content of its own.
			Assert.Equal(new[] { "Customer known", "Address complete" }, Texts(document, "//DocumentationElement[Title6='Checklist']/Contents/Content"));
			Assert.EndsWith("Terms.txt", document.SelectSingleNode("//DocumentationElement[Title6='Terms']/sec1/title").InnerText);
			Assert.Equal(new[] { "Channel", "E-mail" }, ElementTexts(document, "Send Rejection"));
			Assert.Equal(new[] { "Carrier", "Truck; Overnight" }, ElementTexts(document, "Ship Order"));
			// An Image property is written as a path, and that file must exist.
			Assert.True(File.Exists(document.SelectSingleNode("//DocumentationElement[Title6='Scan']/Image").InnerText));
		}

		[Fact]
		public void SkipsLookupAndTemplateValuesThatWereNeverSet()
		{
			SampleProject sample = new SampleProject();
			foreach (List<CustomPropertyValue> values in sample.Project.CustomProperties.ElementCustomProperties.Values)
			{
				// Clears every value whose property type compares at or above Lookup in the enum.
				values.Where(value => sample.Project.CustomProperties.getCustomProperty(value.CustomPropertyId).CustomPropertyType >= CustomPropertyType.Lookup).ToList().ForEach(value => value.Content = null);
			}
			XmlDocument document = Generate(sample);

			// With their values unset, these elements show neither a heading nor a value.
			Assert.Empty(ElementTexts(document, "Send Rejection"));
			Assert.Empty(ElementTexts(document, "Ship Order"));
		}

		[Fact]
		public void ShowsADiagramsPngAsAJpegCopyEvenBeforeTheTempFolderExists()
		{
			SampleProject sample = new SampleProject();
			Generation.PutAPngOnTheFirstDiagramAndDeleteTheTempFolder(sample);

			// The selection keeps only the first diagram, which carries the Map property. The
			// Image text is the path of the converted copy.
			XmlNode image = Generate(sample, SelectCheckOrder(sample)).SelectSingleNode("//DocumentationElement[Title6='Map']/Image");
			// Disposing the image releases the file lock that FromFile holds.
			using (Image copy = Image.FromFile(image.InnerText))
			{
				Assert.Equal(ImageFormat.Jpeg, copy.RawFormat);
			}
		}

		[Fact]
		public void JoinsTheActivitysPerformersAndNamesThePoolsParticipant()
		{
			XmlDocument document = Generate(new SampleProject());

			// An activity's performers are joined with a comma and a space, while the pool lists
			// only its own participant.
			Assert.Equal("Sales Department, Order Clerk", document.SelectSingleNode("//Element[Title5='Check Order']/Performers/Content").InnerText);
			Assert.Equal("Sales Department", document.SelectSingleNode("//Process[Title3='Sales']/Performers/Content").InnerText);
		}

		[Fact]
		public void DocumentsTheGatewaysConditionsAndTheConnectorsCustomProperties()
		{
			XmlDocument document = Generate(new SampleProject());

			// Each outgoing connector gives its name and then either its condition or its
			// condition type.
			Assert.Equal(new[] { "Items in stock", "Condition", "stock >= quantity", "Out of stock", "Condition Type", "Default" }, ElementTexts(document, "In stock?"));
			// The first eight texts are the task's earlier headings and values. The rest lists its
			// connectors and their custom properties.
			Assert.Equal(new[] { "Connectors", "Connector", "Note", "Payment is due on receipt." }, ElementTexts(document, "Check Order").Skip(8).ToArray());
		}

		[Fact]
		public void LeavesATimerCycleThatIsNotACountAndAUnitEmpty()
		{
			SampleProject sample = new SampleProject();
			// Single requires exactly one intermediate event in the order pool's process.
			IntermediateEvent wait = sample.OrderPool.ProcessRef.GraphicalElements.OfType<IntermediateEvent>().Single();
			((TimerEventDetail)wait.Trigger).TimeCycle = "soon";

			// Unlike "5 Days", "soon" is not a count followed by a unit, so the heading stays and
			// its value is empty.
			Assert.Equal(new[] { "Time Cycle", "" }, ElementTexts(Generate(sample), "Wait for payment"));
		}
	}
}
