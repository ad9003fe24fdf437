using System.Collections.Generic;

namespace PrireNor.PM.BPMN
{
	/// <summary>
	/// One diagram of a project, with its pools and groups.
	/// </summary>
	public class BusinessProcessDiagram
	{
		public Identifier Id { get; set; } = new Identifier();
		public string Name { get; set; }
		public string Version { get; set; }
		public string Author { get; set; }
		public string Documentation { get; set; }
		public List<Pool> Pools { get; set; } = new List<Pool>();
		public List<Group> Groups { get; set; } = new List<Group>();

		/// <summary>
		/// The subprocesses in the pools' processes, and, when includeNested, those inside
		/// embedded subprocesses too, each after the one that holds it.
		/// </summary>
		public List<SubProcess> GetSubProcesses(bool includeNested)
		{
			List<SubProcess> result = new List<SubProcess>();
			foreach (Pool pool in this.Pools)
			{
				this.addSubProcesses(pool.ProcessRef.GraphicalElements, includeNested, result);
			}
			return result;
		}

		/// <summary>
		/// The embedded subprocess that holds the given one, or null when a pool holds it.
		/// </summary>
		public SubProcess GetParentSubProcess(EmbeddedSubProcess subProcess)
		{
			foreach (SubProcess candidate in this.GetSubProcesses(true))
			{
				EmbeddedSubProcess embedded = candidate as EmbeddedSubProcess;
				if (embedded != null && embedded.GraphicalElements.Contains(subProcess))
				{
					return embedded;
				}
			}
			return null;
		}

		private void addSubProcesses(List<GraphicalElement> elements, bool includeNested, List<SubProcess> result)
		{
			foreach (GraphicalElement element in elements)
			{
				SubProcess subProcess = element as SubProcess;
				if (subProcess != null)
				{
					result.Add(subProcess);
					if (includeNested && subProcess is EmbeddedSubProcess)
					{
						this.addSubProcesses(((EmbeddedSubProcess)subProcess).GraphicalElements, true, result);
					}
				}
			}
		}
	}
}
