using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using PrireNor.PM.BPMN;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.BusinessEntities.Interfaces;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using PrireNor.PM.Util;
using PrireNor.PM.Resources.Documentation.Generation;

namespace PrireNor.PM.Documentation.Generation
{
	/// <summary>
	/// A documentation generator that outputs Word files ( *.doc )
	/// </summary>
	public partial class WordGenerator : IDocumentationGenerator
	{
		#region Constants
		private const string ENTER = "\r\n";
		/// <summary>
		/// The template path is resolved against the folder of the running assembly, not the
		/// working directory.
		/// </summary>
		private const string TEMPLATE_PATH = @"\Templates\ModelerTemplate.dot"; //starts at the bin directory of the application
		private const string TAB = "\t";
		#endregion

		#region Variables
		private Microsoft.Office.Interop.Word.Application oWord;
		private Microsoft.Office.Interop.Word.Document oDoc;

		/// <summary>
		/// These are Word's predefined bookmark names for the end and start of a document.
		/// </summary>
		private object oEndOfDoc = @"\endofdoc";
		private object oStartOfDoc = @"\startofdoc";

		/// <summary>
		/// Missing.Value is passed by ref for every optional COM parameter, so Word applies its own
		/// default for each one.
		/// </summary>
		private object oMissing = Missing.Value;
		private object oFalse = false;
		private object oTrue = true;
		private bool existTemplate = false;

		private Process wordProcess;
		#endregion

		#region Fields
		protected BusinessEntities.Project project;
		protected Hashtable htImages;
		private IProgressTracker progressTracker;
		protected DateTime publishDate;

		private string exportPath;
		#endregion

		/// <summary>
		/// Constructor for starting Word and Word's stuff
		/// </summary>
		/// <param name="parentForm"></param>
		public WordGenerator(Form parentForm)
		{
			// Creating the Application here starts a new Word instance. GetWordObject and
			// StartWord are the alternative route, attaching to an instance that is already
			// running.
			this.oWord = new Microsoft.Office.Interop.Word.Application();
		}

		#region Word Functions
		/// <summary>
		/// Gets the Word's path.
		/// </summary>
		/// <returns></returns>
		private string GetWordPath()
		{
			RegistryKey rk;
			string sWordPath = string.Empty;
			rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe");
			if (rk != null)
			{
				rk.GetValueNames();
				// The unnamed default value of the App Paths key holds the full path to
				// Winword.exe.
				sWordPath = rk.GetValue("").ToString();
			}
			else
			{
				throw new ApplicationException(PrireNor.PM.Resources.Documentation.Generation.Messages.WordNotInstalled);
			}
			return sWordPath;
		}

		/// <summary>
		/// Starts the word.
		/// </summary>
		/// <param name="wordPath">The word path.</param>
		private void StartWord(string wordPath)
		{
			ProcessStartInfo pStartInfo = new ProcessStartInfo();
			pStartInfo.WindowStyle = ProcessWindowStyle.Normal;
			pStartInfo.FileName = wordPath;
			// The "/n" switch starts Word without opening a document.
			pStartInfo.Arguments = "/n";

			wordProcess = Process.Start(pStartInfo);
		}
		#endregion

		/// <summary>
		/// Gets the doc's active object if word is open.
		/// </summary>
		/// <param name="parentForm">The parent form.</param>
		private Microsoft.Office.Interop.Word.Application GetWordObject(Form parentForm)
		{
			Microsoft.Office.Interop.Word.Application objApp = null;
			// The flag is set to 1 just before GetActiveObject and back to 0 after the cast, so
			// only failures inside that span are retried and any other failure is rethrown at
			// once.
			int exceptionIsThrown = 0;
			int tryCount = 0;
			// With 20 tries 500 ms apart plus the first 500 ms wait, the attach gives up after
			// roughly 10.5 seconds.
			int maxTries = 20;
			int sleepTimeInMillisecond = 500;
			// Sleep for 0.5 seconds to confirm Word process is ready to use.
			// 0.5 seconds may be too short. In this case, try to change this value to larger.
			Thread.Sleep(sleepTimeInMillisecond);
			while (true)
			{
				try
				{
					exceptionIsThrown = 1;
					// If Microsoft Word is running, return the hook to the instance.
					object oWordObj = Marshal.GetActiveObject("Word.Application");
					// If Microsoft Word is not running, this assignment throws an exception.
					objApp = (Microsoft.Office.Interop.Word.Application)oWordObj;
					exceptionIsThrown = 0;
					return objApp;
				}
				catch (Exception ex)
				{
					// Word process may be not ready yet. Wait for a while, and retry.
					if (exceptionIsThrown == 1)
					{
						tryCount = tryCount + 1;
						if (tryCount >= maxTries)
						{
							throw new ApplicationException(ex.Message);
						}

						// Sleep for 0.5 seconds to confirm Word process is ready to use.
						// 0.5 seconds may be too short. In this case, try to change this value to larger.
						Thread.Sleep(sleepTimeInMillisecond);

						if (parentForm != null)
						{
							// The parent form is brought back to the front on each retry.
							parentForm.Activate();
						}
						continue;
					}
					else
					{
						throw new ApplicationException(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Get/Sets the exporting file path
		/// </summary>
		public string ExportPath
		{
			get { return exportPath; }
			set { exportPath = value; }
		}

		/// <summary>
		/// Not applicable for word
		/// </summary>
		public Dictionary<string, string> Content
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Not applicable for word
		/// </summary>
		public Dictionary<string, string> Images
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the progress tracker
		/// </summary>
		public IProgressTracker ProgressTracker
		{
			get
			{
				return this.progressTracker;
			}
			set
			{
				this.progressTracker = value;
			}

		}

		/// <summary>
		/// Not applicable for word
		/// </summary>
		public string DocLibrary
		{
			get
			{
				return null;
			}
			set
			{
			}

		}

		/// <summary>
		/// Sets or gets the documentation publish date
		/// </summary>
		public DateTime PublishDate
		{
			get { return this.publishDate; }
			set { this.publishDate = value; }
		}

		/// <summary>
		/// Opens the word object.
		/// </summary>
		/// <param name="project">A reference to the organization project</param>
		/// <param name="filePath">The operation file name.</param>
		public void Open(BusinessEntities.Project project, 
			Hashtable htImages, 
			string filePath)
		{
			object myTemplate;
			object visible;

			this.project = project;
			this.htImages = htImages;

			string ModuleDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            myTemplate = ModuleDir + TEMPLATE_PATH;
			// The front page is laid out two different ways depending on whether the template file
			// exists.
			existTemplate = File.Exists(myTemplate.ToString());

			// The last argument of Documents.Add is Visible. Passing true makes the new document
			// visible.
			visible = true;

			if(existTemplate)
			{
				// Passing the template as the first argument bases the document on it, so its
				// styles and table of contents come with it.
				this.oDoc = this.oWord.Documents.Add(ref myTemplate, ref oMissing, 
					ref oMissing, ref visible);
			}
			else
			{
				this.oDoc = this.oWord.Documents.Add(ref oMissing,
					ref oMissing, ref oMissing, ref visible);
			}
		}

		/// <summary>
		/// Close and save the operation file.
		/// </summary>
		public void Close()
		{
			this.ValidateFileName();
			// The save path is exportPath after the ".doc" suffix has been added.
			object saveAsFileName = this.exportPath;
			oDoc.SaveAs(ref saveAsFileName, ref oMissing, ref oMissing, 
				ref oMissing, ref oMissing, ref oMissing, 
				ref oMissing, ref oMissing, ref oMissing, 
				ref oMissing, ref oMissing, ref oMissing, 
				ref oMissing, ref oMissing, ref oMissing, 
				ref oMissing);

			// After saving, Word is shown and brought forward so the user can see the result, and
			// the document stays open.
			oWord.Visible = true;
			oWord.Activate();
		}

		/// <summary>
		/// Closes word and all the references
		/// </summary>
		public void ForceClose()
		{
			if (oDoc != null)
			{
				// Passing false closes the document without saving.
				oDoc.Close(ref oFalse, ref oMissing, ref oMissing);
			}

			if (oWord != null)
			{
				// Close Word.
				oWord.Quit(ref oMissing, ref oMissing, ref oMissing);
			}
		}

		/// <summary>
		/// Sets the title on the front page
		/// </summary> 
		/// <param name="productName">Product name</param>
		public void BuildFrontPage(string productName)
		{
			if(!existTemplate)
			{
				// With no template, eight empty paragraphs push the title block down the page.
				this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
				this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph("", 0, 24, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal");
                this.addParagraph(project.Name, 1, 5, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal", 52);
                this.addParagraph(project.CompanyName, 1, 5, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal", 42);
                this.addParagraph(productName, 1, 5, WdParagraphAlignment.wdAlignParagraphRight, "ModelerNormal", 32);
			} 
			else
			{
				// Building with template
				oWord.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
				// 9999998 is Word's toggle value, so each call flips bold rather than setting it.
				oWord.Selection.Font.Bold = 9999998;
                oWord.Selection.Font.Size = 26;
                // Each "\r\n" ends a paragraph, so eight line breaks come before the project name.
                oWord.Selection.TypeText("\r\n" + "\r\n" + "\r\n" + "\r\n" + "\r\n" + "\r\n" + "\r\n" + "\r\n" + project.Name);
				oWord.Selection.Font.Size = 12;
                oWord.Selection.TypeText("\r\n" + "\r\n" + project.CompanyName);
                oWord.Selection.TypeText("\r\n" + productName);
				// The selection moves to the next section, so later text goes after the front page
				// section.
				oWord.Selection.GoToNext(Microsoft.Office.Interop.Word.WdGoToItem.wdGoToSection);
			}
		}

		/// <summary>
		/// Sets the page header.
		/// </summary>
		/// <param name="headerText">The header text.</param>
		public void SetPageHeader(string headerText)
		{
			oDoc.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Paragraphs.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
			oDoc.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Text = headerText;
			// -1 is Word's true value. The first page gets its own header and footer, so the front
			// page does not show the header text.
			oDoc.PageSetup.DifferentFirstPageHeaderFooter = -1;
		}

		/// <summary>
		/// Sets the page footer.
		/// </summary>
		/// <param name="pageNumberLabel">The page number label.</param>
		/// <param name="pageNumberLabelOf">The page number label of text.</param>
		/// <param name="footerText">The footer text.</param>
		public void SetPageFooter(string pageNumberLabel, string pageNumberLabelOf, string footerText)
		{
			// The footer is edited through the view, so the fields are inserted at the selection
			// and the view is switched back to the main document at the end.
			oWord.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekPrimaryFooter;
			oWord.Selection.Paragraphs.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
			oWord.ActiveWindow.Selection.TypeText(pageNumberLabel + " ");
			// PAGE and NUMPAGES fields produce text such as "Page 3 of 10" with the labels given.
			oWord.ActiveWindow.Selection.Fields.Add(oWord.Selection.Range, WdFieldType.wdFieldPage);
			oWord.ActiveWindow.Selection.TypeText(" " + pageNumberLabelOf + " ");
			oWord.ActiveWindow.Selection.Fields.Add(oWord.Selection.Range, WdFieldType.wdFieldNumPages);
			oWord.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
		}

		/// <summary>
		/// Doesnt do anything at this point
		/// </summary>
		/// <param name="text"></param>
		public void SetProjectTitle(string text)
		{
		}

		/// <summary>
		/// Sets the diagram title.
		/// </summary>
		/// <param name="text">The diagram title.</param>
		public void SetDiagramTitle(string text)
		{
			try
			{
				// Styles are tried in order: the template's custom heading, then the Spanish
				// built-in heading, then no style. A style name that is missing from the document
				// makes Word throw, which moves on to the next choice.
				this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "bizHeading1");
			}
			catch (Exception)
			{
				try
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "Título 1");
				}
				catch (Exception)
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, null);
				}
			}
		}


		/// <summary>
		/// Sets the diagram version and author.
		/// </summary>
		/// <param name="versionLabel">The version label.</param>
		/// <param name="version">The version.</param>
		/// <param name="authorLabel">The author label.</param>
		/// <param name="author">The author.</param>
		public void SetDiagramVersionAndAuthor(string versionLabel, string version, string authorLabel, string author)
		{
			this.addParagraph(versionLabel + ": " + this.ClearEnters(version), 1, 4, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal", 13);
			this.addParagraph(authorLabel + ": " + this.ClearEnters(author), 1, 4, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal", 13);
		}

		/// <summary>
		/// Sets the diagram image.
		/// </summary>
		/// <param name="imgFilePath">The image file path.</param>
		/// <param name="imgWidth">The image width.</param>
		public void SetDiagramImage(string id, string imgFilePath, int imgWidth)
		{
			this.addImage(imgFilePath, 6, WdParagraphAlignment.wdAlignParagraphCenter, "ModelerNormal");
		}

		public void SetEmbeddedSubProcessImage(string embSubProcId, string embSubProcName, string imgSubProcFilePath, int imgWidth)
		{
			this.addImage(imgSubProcFilePath, 6, WdParagraphAlignment.wdAlignParagraphCenter, "ModelerNormal");
		}

		/// <summary>
		/// Sets the process title.
		/// </summary>
		/// <param name="text">The process name.</param>
		/// <param name="imgFilePath">The path to the images file associated to this process.</param>
		public void SetProcessTitle(string text, string imgFilePath)
		{


			try
			{
				// When text is null, nothing is written.
				if (text != null)
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "bizHeading2");
				}
			}
			catch (Exception)
			{
				try
				{
					// A null text can never reach this fallback, because the null check skips the
					// call that would throw.
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "Título 2");
				}
				catch (Exception)
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, null);
				}
			}


		}

		/// <summary>
		/// Sets the elements title.
		/// </summary>
		/// <param name="text">The elements title.</param>
		public void SetElementsTitle(string text)
		{

			try
			{
				this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "bizHeading3");
			}
			catch (Exception)
			{
				try
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "Título 3");
				}
				catch (Exception)
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, null);
				}
			}
		}


		/// <summary>
		/// Sets an element's title
		/// </summary>
		/// <param name="text">The element's title.</param>
		public void SetElementTitle(string text, string imgFilePath)
		{

			try
			{
				this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "bizHeading4", imgFilePath);
			}
			catch (Exception)
			{
				try
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "Título 4", imgFilePath);
				}
				catch (Exception)
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, null, imgFilePath);
				}
			}
		}

		/// <summary>
		/// Sets the element documentation.
		/// </summary>
		/// <param name="tfName">The documentation name.</param>
		/// <param name="tfDescription">The documentation description.</param>
		/// <param name="tfvContent">Content for the documentation element.</param>
		public void SetElementDocumentation(string tfName, string tfDescription, string tfvContent, bool indent)
		{
            if (!indent)
            {
                this.addParagraph(this.ClearEnters(tfName), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
            }
            else
            {
                this.SetTextWithTab(this.ClearEnters(tfName), 1, 1);
            }

			if (tfvContent != null)
			{
				// Text is normalised to "\n" before splitting, so CRLF input does not leave stray
				// '\r' characters. Each line becomes its own paragraph, and empty lines give empty
				// paragraphs.
				tfvContent = tfvContent.Replace(ENTER, "\n");
				string[] lines;

				lines = tfvContent.Split('\n');

				for (int i = 0; i < lines.Length; i++)
				{
                    if (!indent)
                    {
                        this.addParagraph(lines[i], 0, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
                    }
                    else
                    {
                        this.SetTextWithTab(lines[i], 0, 1);
                    }
				}
			}
		}

        public void SetElementDocumentationWithImage(string tfName, string tfDescription, string tfvContent)
        {
            this.addParagraph(this.ClearEnters(tfName), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");

            // Throws NullReferenceException when tfvContent is null. An empty string adds only the
            // name paragraph.
            if (tfvContent.Length > 0)
            {
                // The image is copied to a new unique name under TEMP_PATH before it is inserted,
                // so the original file is never touched.
                string tempImagePath = PrireNor.PM.BusinessEntities.Project.TEMP_PATH + Guid.NewGuid().ToString();

                if (System.IO.File.Exists(tfvContent))
                {
                    System.IO.Directory.CreateDirectory(PrireNor.PM.BusinessEntities.Project.TEMP_PATH);
                    System.IO.File.Copy(tfvContent, tempImagePath);
                    this.addImage(tempImagePath, 6, WdParagraphAlignment.wdAlignParagraphCenter, "ModelerNormal");
                }
            }
        }

		public void SetDescription(string title, string text)
		{
			this.addParagraph(title, 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
			if (!string.IsNullOrEmpty(text))
			{
				this.addParagraph(this.ClearEnters(text), 0, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
			}
		}

		public void SetTextWithTab(string text, int bold, int numberTabs)
		{
			// Null or empty text adds no paragraph at all, not even the tabs.
			if (!string.IsNullOrEmpty(text))
			{
				string strTabs = string.Empty;
				for (int i = 0; i < numberTabs; i++)
				{
					strTabs += TAB;
				}
				this.addParagraph(strTabs + this.ClearEnters(text), bold, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
			}
		}

		public void SetTitle(string text)
		{
			this.addParagraph(text, 1, 10, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
		}

		/// <summary>
		///  Sets the performers for a process
		/// </summary>
		public void SetPerformers(string title, string text)
		{
			this.addParagraph(title, 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
			this.addParagraph(text, 0, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
		}

		/// <summary>
		/// Sets the participants title
		/// </summary>
		public void SetParticipantsTitle(string text)
		{
			try
			{
				this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "bizHeading1");
			}
			catch (Exception)
			{
				try
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "Título 1");
				}
				catch (Exception)
				{
					this.addParagraph(this.ClearEnters(text), 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, null);
				}
			}
		}


		/// <summary>
		/// Sets a participant's documentation
		/// </summary>
		public void SetParticipantDoocumentation(string name, string type, string text)
		{
			this.addParagraph(name + " (" + type + ")", 1, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
			if (text != null)
			{
				text = text.Replace(ENTER, "\n");
				string[] lines;

				lines = text.Split('\n');

				for (int i = 0; i < lines.Length; i++)
				{
					this.addParagraph(lines[i], 0, 6, WdParagraphAlignment.wdAlignParagraphLeft, "ModelerNormal");
				}
			}
		}

		public void InsertLineBreak()
		{
			// The paragraph is appended to the end of the document content, not at the selection.
			oDoc.Content.Paragraphs.Add(ref oMissing);
		}

		/// <summary>
		/// Ensures that the file name has .doc ending
		/// </summary>
		private void ValidateFileName()
		{
			// A path such as "out.docx" fails this check and is saved as "out.docx.doc".
			if (!exportPath.EndsWith(".doc"))
			{
				exportPath += ".doc";
			}
		}

		/// <summary>
		/// Generates a new paragraph
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="bold">Enables bold.</param>
		/// <param name="spaceAfter">Space after the paragraph.</param>
		/// <param name="align">The alignment ( Left, right, jutified ).</param>
		/// <param name="styleName">The word's style name.</param>
		private void addParagraph(string text, int bold, float spaceAfter, WdParagraphAlignment align, string styleName)
		{
			// A font size of 0 is passed to mean no size override, and the body text keeps the
			// style's size.
			this.addParagraph(text, bold, spaceAfter, align, styleName, 0, true, string.Empty);
		}

		/// <summary>
		/// Generates a new paragraph
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="bold">Enables bold.</param>
		/// <param name="spaceAfter">Space after the paragraph.</param>
		/// <param name="align">The alignment ( Left, right, jutified ).</param>
		/// <param name="styleName">The word's style name.</param>
		/// <param name="imgFilePath">The path to the images file</param>
		private void addParagraph(string text, int bold, float spaceAfter, WdParagraphAlignment align, string styleName, string imgFilePath)
		{
			this.addParagraph(text, bold, spaceAfter, align, styleName, 0, true, imgFilePath);
		}

		/// <summary>
		/// Generates a new paragraph
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="bold">Enables bold.</param>
		/// <param name="spaceAfter">Space after the paragraph.</param>
		/// <param name="align">The alignment ( Left, right, jutified ).</param>
		/// <param name="styleName">The word's style name.</param>
		/// <param name="fontSize">The word's font size.</param>
		private void addParagraph(string text, int bold, float spaceAfter, WdParagraphAlignment align, string styleName, float fontSize)
		{
			this.addParagraph(text, bold, spaceAfter, align, styleName, fontSize, true, string.Empty);
		}

		/// <summary>
		/// Clears enters in the text
		/// </summary>
		/// <param name="text">The text to clean.</param>
		/// <returns>The text cleaned.</returns>
		private string ClearEnters(string text)
		{
			if(!String.IsNullOrEmpty(text))
			{
				text = text.Replace(ENTER, "\n");
				// CRLF is collapsed first, so each line break becomes exactly one space. For
				// example "a\r\nb" becomes "a b", not "a  b". Null and empty text are returned
				// unchanged.
				text = text.Replace("\n", " ");
			}

			return text;
		}

		/// <summary>
		/// Opens the word's diagram
		/// </summary>
		public void OpenDiagrams()
		{
		}

		/// <summary>
		/// Opens the word's diagram
		/// </summary>
		/// <param name="diagram">BusinessProcessDiagram</param>
		public void OpenDiagram(BusinessProcessDiagram diagram)
		{
		}

		/// <summary>
		/// Closes the word's diagram
		/// </summary>
		public void CloseDiagram()
		{
		}

		/// <summary>
		/// Opens the word's process
		/// </summary>
		public void OpenProcess(string diagId, string processId, bool isEmbeddedSubProcess, string diagramName)
		{
		}

		/// <summary>
		/// Closes the word's process
		/// </summary>
		public void CloseProcess()
		{
		}

		/// <summary>
		/// Open the word's elements list
		/// </summary>
		public void OpenElements()
		{
		}

		/// <summary>
		/// Closes the word's elements list
		/// </summary>
		public void CloseElements()
		{
		}

		/// <summary>
		/// Open the word's process list
		/// </summary>
		public void OpenProcesses()
		{
		}

		/// <summary>
		/// Closes the word's process list
		/// </summary>
		public void CloseProcesses()
		{
		}

		/// <summary>
		/// Opens all the embedded suprocesses
		/// </summary>
		public void OpenEmbeddedSubprocesses()
		{
		}

		/// <summary>
		/// Closes all the opened embedded subprocesses
		/// </summary>
		public void CloseEmbeddedSubprocesses()
		{
		}

		public void OpenElement(string diagId, string subprocId)
		{
		}

		public void CloseElement()
		{
		}

		public void OpenParticipants()
		{
		}

		public void CloseParticipants()
		{
		}

		public void OpenParticipant()
		{
		}

		public void CloseParticipant()
		{
		}

		public void OpenDocumentationElements()
		{
		}

		/// <summary>
		/// Closes the word's documentation elemnt
		/// </summary>
		public void CloseDocumentationElements()
		{
		}

		/// <summary>
		/// Opens the word's documentation element
		/// </summary>
		public void OpenDocumentationElement()
		{
		}

		/// <summary>
		/// Closes the word's documentation element
		/// </summary>
		public void CloseDocumentationElement()
		{
		}

		/// <summary>
		/// Open the word's description
		/// </summary>
		public void OpenDescription()
		{
		}

		/// <summary>
		/// Closes the word's description
		/// </summary>
		public void CloseDescription()
		{
		}

		/// <summary>
		/// Opens the word performers
		/// </summary>
		public void OpenPerformers()
		{
		}

		/// <summary>
		/// Closes the word performers.
		/// </summary>
		public void ClosePerformers()
		{
		}

		/// <summary>
		/// Updates the TOC
		/// </summary>
		public void UpdateTOC()
		{
			// Only the first table of contents is refreshed. Update rebuilds the entries and
			// UpdatePageNumbers refreshes their page numbers.
			if (oDoc.TablesOfContents.Count > 0)
			{
				oDoc.TablesOfContents[1].Update();
				oDoc.TablesOfContents[1].UpdatePageNumbers();
			}
		}

		/// <summary>
		/// Not applicable for word
		/// </summary>
		public void OpenTitle()
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void CloseTitle()
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void OpenIndentText()
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void CloseIndentText()
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void SetGraphicalProperties(double x1, double y1, double x2, double y2, string name, string type, string elementId)
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void SetGraphicalProperties(double x1, double y1, double r, string name, string type, string elementId)
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void SetGraphicalProperties(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, string name, string type, string elementId)
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void SetGraphicalProperties(double x1, double y1, double x2, double y2, string name, string type, string elementId, string destLink)
		{
		}

		/// <summary>
		/// Not applicable for Word
		/// </summary>
		public void SetPrireNorLogoGraphicalProperties(double x1, double y1, double x2, double y2, string link)
		{
		}

		public void Publish(string server, string user, string password)
		{
		}
	}
}
