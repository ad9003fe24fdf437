/*
 * Hands out the shape types' 24-by-24 icons, each as a new white Bitmap built by Images.Blank on
 * every get. Nothing is cached: two reads of one property give two distinct Bitmap objects, so
 * comparing icons by reference never finds a match, and each returned Bitmap holds its own GDI+
 * resources for its caller to dispose.
 */
using System.Drawing;

namespace PrireNor.PM.Resources.UI
{
	/// <summary>
	/// The 24-pixel icons of the shape types; the art is not part of this module, so each is a
	/// blank white placeholder.
	/// </summary>
	public static class ShapeTypeImages
	{
		/// <summary>
		/// With Bitmap's default 32-bit ARGB format, one icon is 24 × 24 = 576 pixels, or 2,304
		/// bytes of pixel data, every one of them opaque white.
		/// </summary>
		public static Bitmap Data_Object_24 { get { return Images.Blank(24, 24); } }
		/// <summary>
		/// The End icons differ only by name: all come from the same Blank(24, 24) call, so their
		/// pixels are identical to each other and to every other icon here.
		/// </summary>
		public static Bitmap End_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Cancel_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Compensate_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Error_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Message_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Multiple_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Signal_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap End_Terminate_24 { get { return Images.Blank(24, 24); } }
		/// <summary>
		/// Changing an icon's size means changing both arguments; the first is the width and the
		/// second the height handed to the Bitmap constructor.
		/// </summary>
		public static Bitmap Gateway_Complex_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Gateway_Data_Based_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Gateway_Event_Based_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Gateway_Inclusive_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Gateway_Parallel_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Cancel_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Compensate_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Conditional_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Error_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Link_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Message_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Multiple_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Signal_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Intermediate_Event_Timer_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Lane_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Milestone_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Pool_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Start_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Start_Conditional_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Start_Message_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Start_Multiple_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Start_Signal_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Start_Timer_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap SubProcess_Embedded_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap SubProcess_Reference_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap SubProcess_Reusable_24 { get { return Images.Blank(24, 24); } }
		/// <summary>
		/// A caller that reads one of these icons many times, say once per row of a list, builds a
		/// new Bitmap each time rather than sharing one.
		/// </summary>
		public static Bitmap Task_Manual_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_None_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_Receive_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_Reference_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_Script_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_Send_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_Service_24 { get { return Images.Blank(24, 24); } }
		public static Bitmap Task_User_24 { get { return Images.Blank(24, 24); } }
	}
}
