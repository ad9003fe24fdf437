/*
 * Supplies the documentation generator's fixed English texts and reads text files embedded in the
 * assembly. Messages returns a constant string on every get, while Files.Documentation and the
 * other resource classes that call Read load their file again on each get, turning a short name
 * into a manifest resource name by prefixing the namespace.
 */
using System.IO;
using System.Reflection;

namespace PrireNor.PM.Resources.Documentation.Generation
{
	/// <summary>
	/// The documentation generator's texts.
	/// </summary>
	public static class Messages
	{
		public static string ProductName { get { return "PrireNor Process Modeler"; } }
		public static string TableOfContentsLabel { get { return "Table of Contents"; } }
		public static string PageNumberLabel { get { return "Page"; } }
		public static string PageNumberLabelOf { get { return "of"; } }
		public static string VersionLabel { get { return "Version"; } }
		public static string AuthorLabel { get { return "Author"; } }
		public static string DescriptionText { get { return "Description"; } }
		public static string PerformersText { get { return "Performers"; } }
		public static string ProcessElementsText { get { return "Process Elements"; } }
		public static string DefaultElementName { get { return "(Unnamed element)"; } }
		public static string DiagramParticipantsText { get { return "Participants"; } }
		public static string EntityText { get { return "Entity"; } }
		public static string RoleText { get { return "Role"; } }
		public static string Connectors { get { return "Connectors"; } }
		public static string Connector { get { return "Connector"; } }
		public static string PublishingFiles { get { return "Publishing files..."; } }
		public static string WordNotInstalled { get { return "Microsoft Word is not installed."; } }
		/// <summary>
		/// {0} is a composite-format slot, so the text has to pass through string.Format with one
		/// argument before it is shown; shown as it stands, the braces appear literally.
		/// </summary>
		public static string PDFReaderNotInstalled { get { return "No PDF reader could open the document. It was saved as {0}."; } }
		public static string PDFNotCreated { get { return "The PDF document could not be created."; } }
	}

	/// <summary>
	/// Files embedded in the assembly.
	/// </summary>
	public static class Files
	{
		/// <summary>
		/// The XSLT stylesheet that turns the documentation XML into XSL-FO.
		/// </summary>
		public static string Documentation { get { return Read("Documentation.xsl"); } }

		/// <summary>
		/// The text of an embedded file of Resources/.
		/// </summary>
		internal static string Read(string name)
		{
			// For Read("HTML.xsl") the name looked up is "PrireNor.PM.Resources.HTML.xsl"; an
			// unknown name makes GetManifestResourceStream return null, and the StreamReader
			// constructor then throws ArgumentNullException.
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PrireNor.PM.Resources." + name))
			using (StreamReader reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
