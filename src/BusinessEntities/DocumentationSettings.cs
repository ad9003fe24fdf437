using System.Collections.Generic;
using PrireNor.PM.BPMN;

namespace PrireNor.PM.BusinessEntities
{
	/// <summary>
	/// The output formats of the documentation generator.
	/// </summary>
	public enum DocumentationGenerationType
	{
		Word, PDF, HTML, Sharepoint, XML, SendToSharepoint, Wiki
	}

	/// <summary>
	/// What to document of one diagram: Element is the diagram, Settings its processes.
	/// </summary>
	public class DocumentationSettings
	{
		public object Element { get; set; }
		public List<ProcessDocSettings> Settings { get; set; } = new List<ProcessDocSettings>();
	}

	/// <summary>
	/// What to document of one pool or embedded subprocess: the process and its elements.
	/// </summary>
	public class ProcessDocSettings
	{
		public GraphicalElement Process { get; set; }
		public List<GraphicalElement> Elements { get; set; } = new List<GraphicalElement>();
	}
}
