using System.Collections.Generic;
using PrireNor.PM.BPMN;

namespace PrireNor.PM.BusinessLogic.Command
{
	/// <summary>
	/// Queries on a diagram's model.
	/// </summary>
	public static class CommandHelper
	{
		/// <summary>
		/// The diagram's connecting objects that end at (incoming) or start from (outgoing) the
		/// element with the given id, searched in every pool's process and embedded subprocess.
		/// </summary>
		public static List<ConnectingObject> GetConnectors(BusinessProcessDiagram diagram, Identifier id, bool incoming, bool outgoing)
		{
			List<ConnectingObject> result = new List<ConnectingObject>();
			List<List<GraphicalElement>> containers = new List<List<GraphicalElement>>();
			foreach (Pool pool in diagram.Pools)
			{
				containers.Add(pool.ProcessRef.GraphicalElements);
			}
			foreach (SubProcess subProcess in diagram.GetSubProcesses(true))
			{
				if (subProcess is EmbeddedSubProcess)
				{
					containers.Add(((EmbeddedSubProcess)subProcess).GraphicalElements);
				}
			}
			foreach (List<GraphicalElement> elements in containers)
			{
				foreach (GraphicalElement element in elements)
				{
					ConnectingObject connector = element as ConnectingObject;
					if (connector != null
						&& ((incoming && connector.Target != null && connector.Target.Id.Id == id.Id)
							|| (outgoing && connector.Source != null && connector.Source.Id.Id == id.Id)))
					{
						result.Add(connector);
					}
				}
			}
			return result;
		}
	}
}
