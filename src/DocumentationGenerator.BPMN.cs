using System;
using System.Collections.Generic;
using PrireNor.PM.BPMN;
using PrireNor.PM.Resources.Documentation.Generation;
using PrireNor.PM.Resources.General;

namespace PrireNor.PM.Documentation.Generation
{
	/// <summary>
	/// The BPMN attributes of an element: connector conditions, timer cycles and the gateways'
	/// outgoing flows.
	/// </summary>
	public partial class DocumentationGenerator
	{
		/// <summary>
		/// Function to set the BPMN documentation of an element
		/// </summary>
		/// <param name="elem">The element to document</param>
		private void SetBPMNDocumentation(GraphicalElement elem)
		{
			if (elem is ConnectingObject)
			{
				this.SetAttributesConnectingObject((ConnectingObject)elem);
			}
			else if (elem is StartEvent || elem is IntermediateEvent)
			{
				EventDetail trigger = elem is StartEvent ? ((StartEvent)elem).Trigger : ((IntermediateEvent)elem).Trigger;
				if (trigger is TimerEventDetail)
				{
					this.SetDescription(PropertiesStrings.TimeCycle, this.GetTimerCycleValue(((TimerEventDetail)trigger).TimeCycle));
				}
			}
			else if (elem is DataBasedGateway || elem is InclusiveGateway)
			{
				// These gateways document their outgoing flows through their gates, so
				// setElementDocumentation skips their connectors.
				List<Gate> gates = elem is DataBasedGateway ? ((DataBasedGateway)elem).Gates : ((InclusiveGateway)elem).Gates;
				foreach (Gate gate in gates)
				{
					if (gate.OutgoingSequenceFlow != null)
					{
						generator.OpenTitle();
						generator.SetTitle(String.IsNullOrEmpty(gate.OutgoingSequenceFlow.Name) ? Messages.Connector : gate.OutgoingSequenceFlow.Name);
						generator.CloseTitle();
						this.SetAttributesConnectingObject(gate.OutgoingSequenceFlow);
					}
				}
			}
		}
	}
}
