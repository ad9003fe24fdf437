using System;
using System.Collections.Generic;
using System.IO;
using PrireNor.PM.BPMN;
using PrireNor.PM.CustomProperties;

namespace PrireNor.PM.BusinessEntities
{
	/// <summary>
	/// A process modeling project: its diagrams, participants and custom properties.
	/// </summary>
	public class Project
	{
		/// <summary>
		/// The folder for the files made while documenting; it ends in a path separator.
		/// </summary>
		public static readonly string TEMP_PATH = Path.Combine(Path.GetTempPath(), "PrireNorPM") + Path.DirectorySeparatorChar;

		public string Name { get; set; }
		public string CompanyName { get; set; }
		public List<BusinessProcessDiagram> Diagrams { get; set; } = new List<BusinessProcessDiagram>();
		public List<Participant> Participants { get; set; } = new List<Participant>();
		public ProjectCustomProperties CustomProperties { get; set; } = new ProjectCustomProperties();

		/// <summary>
		/// The diagram whose id has the given text, or null.
		/// </summary>
		public BusinessProcessDiagram getDiagram(string id)
		{
			return this.Diagrams.Find(delegate(BusinessProcessDiagram diagram) { return diagram.Id.ToString() == id; });
		}

		/// <summary>
		/// The participant with the given id, or null.
		/// </summary>
		public Participant GetParticipant(string id)
		{
			return this.Participants.Find(delegate(Participant participant) { return participant.Id == id; });
		}
	}
}
