using System.Collections.Generic;
using PrireNor.PM.BusinessEntities;

namespace PrireNor.PM.BPMN
{
	/// <summary>
	/// The process a pool draws: its flow objects, connectors, data objects, groups and
	/// annotations.
	/// </summary>
	public class BPMNProcess
	{
		public List<GraphicalElement> GraphicalElements { get; set; } = new List<GraphicalElement>();
	}

	/// <summary>
	/// A pool. Every diagram has one main pool, which has no visible boundary unless drawn so.
	/// </summary>
	public class Pool : GraphicalElement
	{
		public string Name { get; set; }
		public bool MainPool { get; set; }
		public bool BoundaryVisible { get; set; }
		public BPMNProcess ProcessRef { get; set; } = new BPMNProcess();
		public List<Lane> Lanes { get; set; } = new List<Lane>();
		public List<Milestone> Milestones { get; set; } = new List<Milestone>();
		public Participant ParticipantRef { get; set; }
	}

	/// <summary>
	/// A lane of a pool; its X and Y are relative to the pool.
	/// </summary>
	public class Lane : GraphicalElement
	{
		public string Name { get; set; }
		public Pool ParentPool { get; set; }
	}

	/// <summary>
	/// A milestone of a pool; its X and Y are relative to the pool.
	/// </summary>
	public class Milestone : GraphicalElement
	{
		public string Name { get; set; }
		public Pool ParentPool { get; set; }
	}
}
