namespace PrireNor.PM.BPMN
{
	public enum EventDetailType
	{
		None, Message, Timer, Error, Cancel, Compensate, Conditional, Link, Signal, Terminate, Multiple
	}

	/// <summary>
	/// What triggers an event, or what it results in.
	/// </summary>
	public class EventDetail
	{
		public EventDetailType EventDetailType { get; set; }
	}

	/// <summary>
	/// A timer trigger; TimeCycle is a count and a TimerCycle name, such as "5 Days".
	/// </summary>
	public class TimerEventDetail : EventDetail
	{
		public string TimeCycle { get; set; }

		public TimerEventDetail()
		{
			this.EventDetailType = EventDetailType.Timer;
		}
	}

	/// <summary>
	/// The units a timer cycle is counted in.
	/// </summary>
	public enum TimerCycle
	{
		Seconds, Minutes, Hours, Days, Weeks, Months, Years
	}

	public abstract class Event : FlowObject { }

	public class StartEvent : Event
	{
		public EventDetail Trigger { get; set; } = new EventDetail();
	}

	public class EndEvent : Event
	{
		public EventDetail Result { get; set; } = new EventDetail();
	}

	/// <summary>
	/// An attached event sits on an activity's boundary; its X and Y are its centre.
	/// </summary>
	public class IntermediateEvent : Event
	{
		public EventDetail Trigger { get; set; } = new EventDetail();
		public bool IsAttached { get; set; }
	}
}
