using System.Collections.Generic;

namespace PrireNor.PM.BPMN
{
	/// <summary>
	/// Work done in a process. Performers holds the ids of the project's participants.
	/// </summary>
	public abstract class Activity : FlowObject
	{
		public List<string> Performers { get; set; } = new List<string>();
	}

	public abstract class Task : Activity { }
	public class NoneTask : Task { }
	public class UserTask : Task { }
	public class ServiceTask : Task { }
	public class ReceiveTask : Task { }
	public class SendTask : Task { }
	public class ScriptTask : Task { }
	public class ManualTask : Task { }
	public class ReferenceTask : Task { }

	public abstract class SubProcess : Activity { }

	/// <summary>
	/// A subprocess whose elements are drawn inside it, on coordinates of its own.
	/// </summary>
	public class EmbeddedSubProcess : SubProcess
	{
		public List<GraphicalElement> GraphicalElements { get; set; } = new List<GraphicalElement>();
		public List<Group> Groups { get; set; } = new List<Group>();
	}

	/// <summary>
	/// A subprocess that calls another diagram.
	/// </summary>
	public class ReusableSubProcess : SubProcess
	{
		public BusinessProcessDiagram DiagramRef { get; set; }
	}

	public class ReferenceSubProcess : SubProcess { }
}
