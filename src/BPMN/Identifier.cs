using System;

namespace PrireNor.PM.BPMN
{
	/// <summary>
	/// The identity of a diagram or of a graphical element.
	/// </summary>
	public class Identifier
	{
		private Guid id = Guid.NewGuid();

		/// <summary>
		/// The element's Guid.
		/// </summary>
		public Guid Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// The Guid's text, the key of the element's image in htImages.
		/// </summary>
		public override string ToString()
		{
			return id.ToString();
		}
	}
}
