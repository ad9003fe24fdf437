/*
 * Gateways are flow objects; only data-based and inclusive gateways keep a list of gates, each
 * naming one outgoing sequence flow, while the other kinds add no members of their own.
 */
using System.Collections.Generic;

namespace PrireNor.PM.BPMN
{
	public abstract class Gateway : FlowObject { }

	/// <summary>
	/// One way out of a data-based or inclusive gateway.
	/// </summary>
	public class Gate
	{
		public SequenceFlow OutgoingSequenceFlow { get; set; }
	}

	public class DataBasedGateway : Gateway
	{
		public List<Gate> Gates { get; set; } = new List<Gate>();
	}

	public class InclusiveGateway : Gateway
	{
		public List<Gate> Gates { get; set; } = new List<Gate>();
	}

	public class EventBasedGateway : Gateway { }
	public class ComplexGateway : Gateway { }
	public class ParallelGateway : Gateway { }
}
