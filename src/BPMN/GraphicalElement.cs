using System.Drawing;

namespace PrireNor.PM.BPMN
{
	/// <summary>
	/// Position and size of an element on its diagram.
	/// </summary>
	public class GraphicalProperties
	{
		public float X { get; set; }
		public float Y { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public bool Expanded { get; set; }
		public float ExpandedWidth { get; set; }
		public float ExpandedHeight { get; set; }
	}

	/// <summary>
	/// Anything drawn on a diagram.
	/// </summary>
	public abstract class GraphicalElement
	{
		public Identifier Id { get; set; } = new Identifier();
		public string Documentation { get; set; }
		public GraphicalProperties GraphicalProperties { get; set; } = new GraphicalProperties();

		/// <summary>
		/// The area the element takes on the diagram; an expanded subprocess takes its expanded
		/// size.
		/// </summary>
		public virtual RectangleF GetRectangle()
		{
			GraphicalProperties g = this.GraphicalProperties;
			return g.Expanded
				? new RectangleF(g.X, g.Y, g.ExpandedWidth, g.ExpandedHeight)
				: new RectangleF(g.X, g.Y, g.Width, g.Height);
		}
	}

	/// <summary>
	/// A shape with a name that takes part in the flow: activities, events and gateways.
	/// </summary>
	public abstract class FlowObject : GraphicalElement
	{
		public string Name { get; set; }
	}

	public class Group : GraphicalElement
	{
	}

	public class Annotation : GraphicalElement
	{
	}

	public class DataObject : GraphicalElement
	{
		public string Name { get; set; }
	}
}
