namespace PrireNor.PM.Resources.HTML
{
	/// <summary>
	/// The HTML documentation's texts.
	/// </summary>
	public static class Messages
	{
		public static string ProcessDiagrams { get { return "Process Diagrams"; } }
	}

	/// <summary>
	/// Files embedded in the assembly for the HTML documentation.
	/// </summary>
	public static class Files
	{
		/// <summary>
		/// The XSLT stylesheet that turns the documentation XML into the HTML start page.
		/// </summary>
		public static string Documentation { get { return PrireNor.PM.Resources.Documentation.Generation.Files.Read("HTML.xsl"); } }
	}
}

namespace PrireNor.PM.Resources.Wiki
{
	/// <summary>
	/// Wiki text templates.
	/// </summary>
	public static class Templates
	{
		/// <summary>
		/// The wiki start page: a gallery of the diagrams, with the tokens WikiGenerator.Close
		/// replaces.
		/// </summary>
		public static string mosaic { get { return PrireNor.PM.Resources.Documentation.Generation.Files.Read("mosaic.wiki"); } }
	}
}
