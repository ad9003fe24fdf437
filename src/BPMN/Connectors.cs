/*
 * A sequence flow joins a Source to a Target element, and its ConditionType marks it as plain, as
 * conditional with a ConditionExpression, or as a gateway's default way.
 */
namespace PrireNor.PM.BPMN
{
	public enum ConditionType
	{
		None, Condition, Default
	}

	public class Expression
	{
		public string ExpressionBody { get; set; }
	}

	/// <summary>
	/// A line from one element to another.
	/// </summary>
	public abstract class ConnectingObject : GraphicalElement
	{
		public string Name { get; set; }
		public GraphicalElement Source { get; set; }
		public GraphicalElement Target { get; set; }
	}

	public class SequenceFlow : ConnectingObject
	{
		public ConditionType ConditionType { get; set; }
		public Expression ConditionExpression { get; set; }
	}
}
