using System;
using Microsoft.Office.Interop.Word;

namespace PrireNor.PM.Documentation.Generation
{
	/// <summary>
	/// The part of the Word generator that writes into the document.
	/// </summary>
	public partial class WordGenerator
	{
		/// <summary>
		/// Inserts a table of contents with its label where the selection is. UpdateTOC fills it
		/// once every heading has been written.
		/// </summary>
		/// <param name="tableOfContentsLabel">The label over the table.</param>
		public void CreateTOC(string tableOfContentsLabel)
		{
			this.addParagraph(tableOfContentsLabel, 1, 12, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal", 16);
			object useHeadingStyles = true;
			object upperHeadingLevel = 1;
			object lowerHeadingLevel = 4;
			oDoc.TablesOfContents.Add(oWord.Selection.Range, ref useHeadingStyles, ref upperHeadingLevel, ref lowerHeadingLevel,
				ref oMissing, ref oMissing, ref oTrue, ref oTrue, ref oMissing, ref oTrue, ref oMissing, ref oMissing);
		}

		/// <summary>
		/// Inserts a page break at the end of the document.
		/// </summary>
		public void InsertPageBreak()
		{
			object pageBreak = WdBreakType.wdPageBreak;
			oDoc.Bookmarks.get_Item(ref oEndOfDoc).Range.InsertBreak(ref pageBreak);
		}

		/// <summary>
		/// Writes the title and, under it, a hyperlink to the text.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="text">The address the link leads to, also shown as its text.</param>
		public void SetHyperlink(string title, string text)
		{
			this.addParagraph(this.ClearEnters(title), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
			Paragraph oPara = oDoc.Content.Paragraphs.Add(ref oMissing);
			object address = text;
			object textToDisplay = text;
			oDoc.Hyperlinks.Add(oPara.Range, ref address, ref oMissing, ref oMissing, ref textToDisplay, ref oMissing);
			oPara.Range.InsertParagraphAfter();
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void CloseDiagrams()
		{
		}

		/// <summary>
		/// Generates a new paragraph at the end of the document
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="bold">Enables bold.</param>
		/// <param name="spaceAfter">Space after the paragraph.</param>
		/// <param name="align">The alignment ( Left, right, jutified ).</param>
		/// <param name="styleName">The word's style name, or null for the current one.</param>
		/// <param name="fontSize">The word's font size, or 0 for the style's.</param>
		/// <param name="insertParagraphAfter">Ends the paragraph, so the next text starts a new one.</param>
		/// <param name="imgFilePath">The path to an icon shown before the text, or empty.</param>
		private void addParagraph(string text, int bold, float spaceAfter, WdParagraphAlignment align, string styleName, float fontSize, bool insertParagraphAfter, string imgFilePath)
		{
			object oRng = oDoc.Bookmarks.get_Item(ref oEndOfDoc).Range;
			Paragraph oPara = oDoc.Content.Paragraphs.Add(ref oRng);
			if (styleName != null)
			{
				// Word throws for a style the document doesn't have; the callers catch that.
				object style = styleName;
				oPara.set_Style(ref style);
			}
			oPara.Range.Text = text;
			oPara.Range.Font.Bold = bold;
			if (fontSize > 0)
			{
				oPara.Range.Font.Size = fontSize;
			}
			oPara.Format.SpaceAfter = spaceAfter;
			oPara.Alignment = align;
			if (!string.IsNullOrEmpty(imgFilePath))
			{
				// The picture goes to the start of the paragraph, before its text.
				oPara.Range.InlineShapes.AddPicture(imgFilePath, ref oFalse, ref oTrue, ref oMissing);
			}
			if (insertParagraphAfter)
			{
				oPara.Range.InsertParagraphAfter();
			}
		}

		/// <summary>
		/// Generates a new paragraph holding a picture
		/// </summary>
		/// <param name="imgFilePath">The path to the image file.</param>
		/// <param name="spaceAfter">Space after the paragraph.</param>
		/// <param name="align">The alignment.</param>
		/// <param name="styleName">The word's style name.</param>
		private void addImage(string imgFilePath, float spaceAfter, WdParagraphAlignment align, string styleName)
		{
			this.addParagraph(string.Empty, 0, spaceAfter, align, styleName, 0, true, imgFilePath);
		}
	}
}
