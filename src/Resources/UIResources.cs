using System.Drawing;

namespace PrireNor.PM.Resources.UI
{
	/// <summary>
	/// The application's texts.
	/// </summary>
	public static class Messages
	{
		public static string ApplicationTitle { get { return "PrireNor Process Modeler"; } }
		public static string SPPublishingError { get { return "The documentation could not be published to SharePoint: {0}"; } }
		public static string WikiPublishingError { get { return "The documentation could not be published to the wiki: {0}"; } }
	}

	public static class Links
	{
		public static string PrireNorUrl { get { return "http://www.prirenor.com"; } }
		public static string SP_HelpLink { get { return "http://www.prirenor.com/help/sharepoint"; } }
	}

	/// <summary>
	/// The application's pictures; the art is not part of this module, so each is a blank white
	/// placeholder.
	/// </summary>
	public static class Images
	{
		public static Bitmap PoweredByPrireNorProcessModeler { get { return Blank(120, 30); } }

		/// <summary>
		/// A white picture of the given size.
		/// </summary>
		internal static Bitmap Blank(int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
			}
			return bitmap;
		}
	}
}

namespace PrireNor.PM.Resources.UI.Controls
{
	public static class Messages
	{
		public static string SP_Help { get { return "For help on publishing to SharePoint see {0}"; } }
	}
}

namespace PrireNor.PM.Resources.General
{
	/// <summary>
	/// Property names as the property grid shows them.
	/// </summary>
	public static class PropertiesStrings
	{
		public static string MainPool { get { return "Main Pool"; } }
		public static string ConditionType { get { return "Condition Type"; } }
		public static string Condition { get { return "Condition"; } }
		public static string TimeCycle { get { return "Time Cycle"; } }
	}

	/// <summary>
	/// Enumeration values as the user reads them.
	/// </summary>
	public static class EnumStrings
	{
		public static string GetConditionType(PrireNor.PM.BPMN.ConditionType conditionType)
		{
			return conditionType.ToString();
		}

		public static string GetTimerCycle(PrireNor.PM.BPMN.TimerCycle timerCycle)
		{
			return timerCycle.ToString();
		}

		/// <summary>
		/// The TimerCycle named by the text, in any case, such as "Days".
		/// </summary>
		public static PrireNor.PM.BPMN.TimerCycle GetTimerCycleFromString(string text)
		{
			return (PrireNor.PM.BPMN.TimerCycle)System.Enum.Parse(typeof(PrireNor.PM.BPMN.TimerCycle), text, true);
		}
	}
}
