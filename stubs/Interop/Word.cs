// Stand-in for Microsoft Word, driven through Microsoft.Office.Interop.Word, which can't be had
// here. It holds only what WordGenerator calls. The document is a list of paragraphs in order
// (text, bold, style, alignment, pictures, page breaks, the table of contents, header and footer);
// SaveAs writes it as plain text, one paragraph a line, a picture as its file path, a page break as
// a form feed and a field as its code in braces. It has one section and no pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }
	public enum WdGoToItem { wdGoToSection = 0 }
	public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1 }
	public enum WdSeekView { wdSeekMainDocument = 0, wdSeekPrimaryFooter = 4 }
	public enum WdFieldType { wdFieldPage = 33, wdFieldNumPages = 26 }
	public enum WdBreakType { wdPageBreak = 7 }

	public class Application
	{
		private readonly Documents documents = new Documents();
		private readonly Window window;

		public Application()
		{
			this.window = new Window(this);
		}

		public Documents Documents { get { return this.documents; } }
		public Window ActiveWindow { get { return this.window; } }
		public Selection Selection { get { return this.documents.Active.Selection; } }
		public bool Visible { get; set; }

		public void Activate() { }

		public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
		{
			this.documents.Clear();
		}
	}

	public class Documents
	{
		private readonly List<Document> documents = new List<Document>();

		internal Document Active { get { return this.documents[this.documents.Count - 1]; } }

		public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
		{
			Document document = new Document();
			this.documents.Add(document);
			return document;
		}

		internal void Clear() { this.documents.Clear(); }
	}

	public class Window
	{
		private readonly Application application;

		internal Window(Application application)
		{
			this.application = application;
			this.ActivePane = new Pane(application);
		}

		public Pane ActivePane { get; private set; }
		public Selection Selection { get { return this.application.Selection; } }
	}

	public class Pane
	{
		internal Pane(Application application) { this.View = new View(application); }

		public View View { get; private set; }
	}

	public class View
	{
		private readonly Application application;

		internal View(Application application) { this.application = application; }

		/// <summary>
		/// Moves the selection into the footer or back to the end of the document.
		/// </summary>
		public WdSeekView SeekView
		{
			get { return this.application.Selection.SeekView; }
			set { this.application.Selection.SeekView = value; }
		}
	}

	public class Document
	{
		internal readonly List<Paragraph> paragraphs = new List<Paragraph>();
		private readonly TablesOfContents tablesOfContents;
		private Paragraph header;
		private Paragraph footer;

		internal Document()
		{
			this.paragraphs.Add(new Paragraph(this));
			this.Selection = new Selection(this);
			this.tablesOfContents = new TablesOfContents(this);
			this.PageSetup = new PageSetup();
		}

		internal Selection Selection { get; private set; }
		public PageSetup PageSetup { get; private set; }
		public TablesOfContents TablesOfContents { get { return this.tablesOfContents; } }
		public Range Content { get { return new Range(this, null); } }
		public Sections Sections { get { return new Sections(this); } }
		public Bookmarks Bookmarks { get { return new Bookmarks(this); } }
		public Hyperlinks Hyperlinks { get { return new Hyperlinks(); } }

		/// <summary>
		/// The header and the footer take their place in the text where they are first written.
		/// </summary>
		internal Paragraph Header { get { return this.header ?? (this.header = this.AppendParagraph()); } }
		internal Paragraph Footer { get { return this.footer ?? (this.footer = this.AppendParagraph()); } }

		internal Paragraph LastBodyParagraph
		{
			get
			{
				Paragraph last = this.paragraphs[this.paragraphs.Count - 1];
				return last == this.header || last == this.footer ? this.AppendParagraph() : last;
			}
		}

		/// <summary>
		/// A new paragraph at the end, or the last one while it is still empty.
		/// </summary>
		internal Paragraph AddParagraph()
		{
			Paragraph last = this.LastBodyParagraph;
			return last.IsEmpty ? last : this.AppendParagraph();
		}

		internal Paragraph AppendParagraph()
		{
			Paragraph paragraph = new Paragraph(this);
			this.paragraphs.Add(paragraph);
			return paragraph;
		}

		internal Paragraph InsertAfter(Paragraph paragraph)
		{
			Paragraph next = new Paragraph(this);
			this.paragraphs.Insert(paragraph == null ? this.paragraphs.Count : this.paragraphs.IndexOf(paragraph) + 1, next);
			return next;
		}

		public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
			ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
			ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
			ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
		{
			StringBuilder text = new StringBuilder();
			foreach (Paragraph paragraph in this.paragraphs)
			{
				text.Append(paragraph.ToString()).Append('\n');
			}
			File.WriteAllText(fileName.ToString(), text.ToString());
		}

		public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
		{
			this.paragraphs.Clear();
		}

		/// <summary>
		/// The paragraphs whose style is a heading, each with its level.
		/// </summary>
		internal IEnumerable<Paragraph> Headings()
		{
			foreach (Paragraph paragraph in this.paragraphs)
			{
				if (paragraph.HeadingLevel > 0)
				{
					yield return paragraph;
				}
			}
		}
	}

	public class PageSetup
	{
		public int DifferentFirstPageHeaderFooter { get; set; }
	}

	public class Sections
	{
		private readonly Document document;

		internal Sections(Document document) { this.document = document; }

		public Section this[int index] { get { return new Section(this.document); } }
	}

	public class Section
	{
		private readonly Document document;

		internal Section(Document document) { this.document = document; }

		public HeadersFooters Headers { get { return new HeadersFooters(this.document); } }
	}

	public class HeadersFooters
	{
		private readonly Document document;

		internal HeadersFooters(Document document) { this.document = document; }

		public HeaderFooter this[WdHeaderFooterIndex index] { get { return new HeaderFooter(this.document); } }
	}

	public class HeaderFooter
	{
		private readonly Document document;

		internal HeaderFooter(Document document) { this.document = document; }

		public Range Range { get { return new Range(this.document, this.document.Header); } }
	}

	public class Bookmarks
	{
		private readonly Document document;

		internal Bookmarks(Document document) { this.document = document; }

		/// <summary>
		/// Only "\endofdoc" is known: the end of the document.
		/// </summary>
		public Bookmark get_Item(ref object index)
		{
			if (!@"\endofdoc".Equals(index))
			{
				throw new ArgumentException("The requested member of the collection does not exist.");
			}
			return new Bookmark(this.document);
		}
	}

	public class Bookmark
	{
		private readonly Document document;

		internal Bookmark(Document document) { this.document = document; }

		public Range Range { get { return new Range(this.document, null); } }
	}

	/// <summary>
	/// A paragraph, or, with no paragraph, the end of the document.
	/// </summary>
	public class Range
	{
		private readonly Document document;
		internal readonly Paragraph paragraph;

		internal Range(Document document, Paragraph paragraph)
		{
			this.document = document;
			this.paragraph = paragraph;
		}

		private Paragraph Target { get { return this.paragraph ?? this.document.AddParagraph(); } }

		public string Text
		{
			get { return this.paragraph == null ? null : this.paragraph.Text; }
			set { this.Target.Text = value; }
		}

		public Font Font { get { return this.Target.Font; } }
		public Paragraphs Paragraphs { get { return new Paragraphs(this.document, this.paragraph); } }
		public InlineShapes InlineShapes { get { return new InlineShapes(this.Target); } }

		public void InsertParagraphAfter()
		{
			this.document.InsertAfter(this.paragraph);
		}

		public void InsertBreak(ref object type)
		{
			this.document.AddParagraph().PageBreak = true;
			this.document.AppendParagraph();
		}
	}

	public class Paragraphs
	{
		private readonly Document document;
		private readonly Paragraph paragraph;

		internal Paragraphs(Document document, Paragraph paragraph)
		{
			this.document = document;
			this.paragraph = paragraph;
		}

		public WdParagraphAlignment Alignment
		{
			get { return (this.paragraph ?? this.document.LastBodyParagraph).Alignment; }
			set { (this.paragraph ?? this.document.LastBodyParagraph).Alignment = value; }
		}

		/// <summary>
		/// A new empty paragraph at the end of the document.
		/// </summary>
		public Paragraph Add(ref object range)
		{
			return this.document.AddParagraph();
		}
	}

	public class Paragraph
	{
		private readonly Document document;

		internal Paragraph(Document document)
		{
			this.document = document;
			this.Font = new Font();
			this.Format = new ParagraphFormat();
			this.Pictures = new List<string>();
		}

		internal string Text { get; set; }
		internal string Style { get; private set; }
		internal bool PageBreak { get; set; }
		internal List<string> Pictures { get; private set; }
		internal TableOfContents TableOfContents { get; set; }
		internal string Address { get; set; }
		public Font Font { get; private set; }
		public ParagraphFormat Format { get; private set; }
		public WdParagraphAlignment Alignment { get; set; }
		public Range Range { get { return new Range(this.document, this); } }

		internal bool IsEmpty
		{
			get { return string.IsNullOrEmpty(this.Text) && !this.PageBreak && this.Pictures.Count == 0 && this.TableOfContents == null; }
		}

		/// <summary>
		/// The level of a heading style such as "bizHeading2", else 0.
		/// </summary>
		internal int HeadingLevel
		{
			get
			{
				if (this.Style == null || (this.Style.IndexOf("Heading") < 0 && this.Style.IndexOf("Título") < 0))
				{
					return 0;
				}
				return this.Style[this.Style.Length - 1] - '0';
			}
		}

		/// <summary>
		/// Any style name is accepted.
		/// </summary>
		public void set_Style(ref object style)
		{
			this.Style = style.ToString();
		}

		public override string ToString()
		{
			if (this.PageBreak)
			{
				return "\f";
			}
			if (this.TableOfContents != null)
			{
				return this.TableOfContents.ToString();
			}
			List<string> parts = new List<string>(this.Pictures);
			parts.Add(this.Text ?? string.Empty);
			return string.Join(" ", parts.ToArray()).Trim();
		}
	}

	public class Font
	{
		public int Bold { get; set; }
		public float Size { get; set; }
	}

	public class ParagraphFormat
	{
		public float SpaceAfter { get; set; }
		public WdParagraphAlignment Alignment { get; set; }
	}

	public class InlineShapes
	{
		private readonly Paragraph paragraph;

		internal InlineShapes(Paragraph paragraph) { this.paragraph = paragraph; }

		public void AddPicture(string fileName, ref object linkToFile, ref object saveWithDocument, ref object range)
		{
			if (!File.Exists(fileName))
			{
				throw new FileNotFoundException("The picture file does not exist.", fileName);
			}
			this.paragraph.Pictures.Add(fileName);
		}
	}

	public class Hyperlinks
	{
		/// <summary>
		/// Turns the anchor's paragraph into a link to the address, showing textToDisplay.
		/// </summary>
		public void Add(object anchor, ref object address, ref object subAddress, ref object screenTip, ref object textToDisplay, ref object target)
		{
			Paragraph paragraph = ((Range)anchor).paragraph;
			paragraph.Address = address.ToString();
			paragraph.Text = (textToDisplay ?? address).ToString();
		}
	}

	/// <summary>
	/// The insertion point: the end of the document, or the footer while the view is there.
	/// </summary>
	public class Selection
	{
		private readonly Document document;

		internal Selection(Document document)
		{
			this.document = document;
			this.Font = new Font();
			this.ParagraphFormat = new ParagraphFormat();
		}

		internal WdSeekView SeekView { get; set; }
		public Font Font { get; private set; }
		public ParagraphFormat ParagraphFormat { get; private set; }

		private Paragraph Current
		{
			get { return this.SeekView == WdSeekView.wdSeekPrimaryFooter ? this.document.Footer : this.document.LastBodyParagraph; }
		}

		public Range Range { get { return new Range(this.document, this.SeekView == WdSeekView.wdSeekPrimaryFooter ? this.document.Footer : null); } }
		public Paragraphs Paragraphs { get { return new Paragraphs(this.document, this.Current); } }
		public Fields Fields { get { return new Fields(this); } }

		/// <summary>
		/// Types the text at the insertion point; each line break in the document ends a paragraph.
		/// </summary>
		public void TypeText(string text)
		{
			string[] lines = text.Replace("\r\n", "\r").Split('\r');
			for (int i = 0; i < lines.Length; i++)
			{
				Paragraph paragraph = i == 0 || this.SeekView == WdSeekView.wdSeekPrimaryFooter ? this.Current : this.document.AppendParagraph();
				paragraph.Text += lines[i];
			}
		}

		/// <summary>
		/// The stand-in has one section, so the insertion point stays at the end.
		/// </summary>
		public Range GoToNext(WdGoToItem what)
		{
			return this.Range;
		}
	}

	public class Fields
	{
		private readonly Selection selection;

		internal Fields(Selection selection) { this.selection = selection; }

		public void Add(Range range, WdFieldType type)
		{
			this.selection.TypeText(type == WdFieldType.wdFieldPage ? "{PAGE}" : "{NUMPAGES}");
		}
	}

	public class TablesOfContents
	{
		private readonly Document document;
		private readonly List<TableOfContents> tables = new List<TableOfContents>();

		internal TablesOfContents(Document document) { this.document = document; }

		public int Count { get { return this.tables.Count; } }
		public TableOfContents this[int index] { get { return this.tables[index - 1]; } }

		/// <summary>
		/// Inserts a table of the headings of levels upperHeadingLevel to lowerHeadingLevel.
		/// </summary>
		public TableOfContents Add(Range range, ref object useHeadingStyles, ref object upperHeadingLevel, ref object lowerHeadingLevel,
			ref object useFields, ref object tableId, ref object rightAlignPageNumbers, ref object includePageNumbers,
			ref object addedStyles, ref object useHyperlinks, ref object hidePageNumbersInWeb, ref object useOutlineLevels)
		{
			TableOfContents table = new TableOfContents(this.document, (int)upperHeadingLevel, (int)lowerHeadingLevel);
			Paragraph paragraph = range.paragraph ?? this.document.AddParagraph();
			paragraph.TableOfContents = table;
			this.document.InsertAfter(paragraph);
			this.tables.Add(table);
			return table;
		}
	}

	public class TableOfContents
	{
		private readonly Document document;
		private readonly int upperLevel;
		private readonly int lowerLevel;
		private readonly List<string> entries = new List<string>();

		internal TableOfContents(Document document, int upperLevel, int lowerLevel)
		{
			this.document = document;
			this.upperLevel = upperLevel;
			this.lowerLevel = lowerLevel;
		}

		/// <summary>
		/// Lists the document's headings again, each indented by its level.
		/// </summary>
		public void Update()
		{
			this.entries.Clear();
			foreach (Paragraph heading in this.document.Headings())
			{
				if (heading.HeadingLevel >= this.upperLevel && heading.HeadingLevel <= this.lowerLevel)
				{
					this.entries.Add(new string(' ', 2 * (heading.HeadingLevel - 1)) + heading.Text);
				}
			}
		}

		/// <summary>
		/// The stand-in has no pages to number.
		/// </summary>
		public void UpdatePageNumbers() { }

		public override string ToString()
		{
			return string.Join("\n", this.entries.ToArray());
		}
	}
}
