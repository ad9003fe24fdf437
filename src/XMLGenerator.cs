/*
 * Builds a documentation document as XML text in one shared buffer, driven by a caller that
 * invokes the Open/Close pairs and the Set methods in document order; nothing here checks that the
 * pairs are balanced or correctly nested. Open must run first, because it writes the declaration
 * and root element. Each heading method gives its heading a new GUID id and queues a matching
 * table-of-contents entry. Close swaps those entries in for the placeholder left by CreateTOC and
 * then closes the root. Derived formats reuse the buffer and the image, XSLT and escaping helpers,
 * and only the plain XML format writes the buffer to ExportPath itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.BPMN;
using PrireNor.PM.BusinessEntities.Interfaces;
using PrireNor.PM.Resources.Documentation.Generation;
using PrireNor.PM.Util;

namespace PrireNor.PM.Documentation.Generation
{
    /// <summary>
    /// Members are virtual, so a derived format can replace single pieces while inheriting the rest
    /// of the XML assembly.
    /// </summary>
    public class XMLGenerator : IDocumentationGenerator
	{
		protected string filePath;
		protected Project project;
		protected Hashtable htImages;
		/// <summary>
		/// Backing field for ExportPath; PDFGenerator edits it directly to fix the extension.
		/// </summary>
		protected string exportPath;	
        protected string  docLibrary;
        IProgressTracker progressTracker;
		protected DateTime publishDate;

        public virtual string ExportPath
        {
            get { return exportPath; }
            set { exportPath = value; }
        }

        /// <summary>
        /// Always null in this format, and assignments are discarded.
        /// </summary>
        public virtual Dictionary<string, string> Content
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Like Content, always null, with assignments ignored.
        /// </summary>
        public virtual Dictionary<string, string> Images
        {
            get { return null; }
            set { }
        }

		public IProgressTracker ProgressTracker
		{
			get { return progressTracker; }
			set { progressTracker = value; }
		}

        public string DocLibrary
        {
            get { return docLibrary; }
            set { docLibrary = value; }
        }

		public DateTime PublishDate
		{
			get { return publishDate; }
			set { publishDate = value; }
		}

        #region Constructor

        public XMLGenerator()
        {
        }

        #endregion Constructor

        #region Public methods for HTML documentation generator

        /// <summary>
        /// Needs Open to have run first, since project supplies the title and company name. Values
        /// sit in CDATA sections, so characters such as &lt; and &amp; stay plain text.
        /// </summary>
        public virtual void BuildFrontPage(string productName)
		{
			xmlContent.Append("<FrontPage>");
			xmlContent.AppendFormat("<DocTitle><![CDATA[{0}]]></DocTitle>", project.Name);
            xmlContent.AppendFormat("<CompanyName><![CDATA[{0}]]></CompanyName>", project.CompanyName);
			xmlContent.AppendFormat("<ProductName><![CDATA[{0}]]></ProductName>", productName);
			xmlContent.Append("</FrontPage>");
		}

        public virtual void CreateTOC(string tableOfContentsLabel)
		{
            // Only a marker; Close inserts the real table once every heading has been recorded.
            xmlContent.Append("<TOC_FOR_REPLACE></TOC_FOR_REPLACE>");
        }

        public virtual void SetPageHeader(string headerText)
		{
			xmlContent.Append("<Header>");
			xmlContent.AppendFormat("<HeaderText><![CDATA[{0}]]></HeaderText>", headerText);
			xmlContent.Append("</Header>");
		}

        public virtual void SetPageFooter(string pageNumberLabel, string pageNumberLabelOf, string footerText)
        {
            xmlContent.Append("<Footer>");
            // Element names here, including the spelling PageNumberLaberOf, are what the XSL
            // stylesheet applied later reads.
            xmlContent.AppendFormat("<PageNumberLabel><![CDATA[{0}]]> </PageNumberLabel>", pageNumberLabel);
            xmlContent.AppendFormat("<PageNumberLaberOf> <![CDATA[{0}]]> </PageNumberLaberOf>", pageNumberLabelOf);
            xmlContent.AppendFormat("<FooterText><![CDATA[{0}]]></FooterText>", footerText);
            xmlContent.Append("</Footer>");
        }

        /// <summary>
        /// Writes nothing for the project title; the front page already carries project.Name.
        /// </summary>
        public virtual void SetProjectTitle(string text) { }

        public virtual void SetDiagramTitle(string text)
        {
            // The GUID ties the Title2 heading to its h1 table-of-contents entry through id and
            // refid.
            string id = Guid.NewGuid().ToString();
            xmlContent.AppendFormat(@"<Title2 id=""{1}""><![CDATA[{0}]]></Title2>", text, id);
            tocItems.Add(string.Format(@"<h1 refid=""{1}""><![CDATA[{0}]]></h1>", text, id));
        }

        public virtual void SetDiagramImage(string id, string imgFilePath, int imgWidth)
        {
            xmlContent.AppendFormat(@"<Image width=""{1}"">{0}</Image>", imgFilePath, imgWidth);
        }

        public virtual void SetEmbeddedSubProcessImage(string embSubProcId, string embSubProcName, string imgSubProcFilePath, int imgWidth)
        {
            xmlContent.AppendFormat(@"<SubProcImage width=""{1}"">{0}</SubProcImage>", imgSubProcFilePath, imgWidth);
        }

        public virtual void SetDiagramVersionAndAuthor(string versionLabel, string version, string authorLabel, string author)
        {
            xmlContent.AppendFormat(@"<VersionLabel><![CDATA[{0}]]></VersionLabel>", versionLabel);
            xmlContent.AppendFormat(@"<Version><![CDATA[{0}]]></Version>", version);
            xmlContent.AppendFormat(@"<AuthorLabel><![CDATA[{0}]]></AuthorLabel>", authorLabel);
            xmlContent.AppendFormat(@"<Author><![CDATA[{0}]]></Author>", author);
        }

        public virtual void SetProcessTitle(string text, string imgFilePath) 
        {
            string id = Guid.NewGuid().ToString();
            // The image element comes before the Title3 heading, and the table entry for it is at
            // h2 level.
            xmlContent.AppendFormat(@"<Image>{0}</Image>", imgFilePath);
            xmlContent.AppendFormat(@"<Title3 id=""{0}""><![CDATA[{1}]]></Title3>", id, text);
            tocItems.Add(string.Format(@"<h2 refid=""{1}""><![CDATA[{0}]]></h2>", text, id));
        }

        public virtual void SetGraphicalProperties(double x1, double y1,
											       double x2, double y2,
											       string name, string type, string elementId)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2
            // and 3.5 becomes 4. The escaped name gets a # prefix; type and elementId go in as
            // given.
            xmlContent.AppendFormat(@"<GraphicalProperties shape=""rect"" id=""{6}"" name=""#{4}"" type=""{5}"">{0},{1},{2},{3}</GraphicalProperties>",
                                    Convert.ToInt32(x1), Convert.ToInt32(y1), Convert.ToInt32(x2), Convert.ToInt32(y2), EscapeXmlString(name), type, elementId);
        }

        public virtual void SetGraphicalProperties(double x1, double y1,
                                                   double x2, double y2,
                                                   double x3, double y3,
                                                   double x4, double y4,
                                                   string name, string type, string elementId)
        {
            // Four corner points, written as x,y pairs in argument order, each rounded the same
            // way.
            xmlContent.AppendFormat(@"<GraphicalProperties shape=""poly"" id=""{10}"" name=""#{8}"" type=""{9}"">{0},{1},{2},{3},{4},{5},{6},{7}</GraphicalProperties>",
                                    Convert.ToInt32(x1), Convert.ToInt32(y1), Convert.ToInt32(x2), Convert.ToInt32(y2),
                                    Convert.ToInt32(x3), Convert.ToInt32(y3), Convert.ToInt32(x4), Convert.ToInt32(y4), EscapeXmlString(name), type, elementId );
        }

        public virtual void SetGraphicalProperties(double x1, double y1,
                                       double r,
                                       string name, string type, string elementId)
        {
            // Centre x, centre y and then the radius, each rounded the same way.
            xmlContent.AppendFormat(@"<GraphicalProperties shape=""circle"" id=""{5}"" name=""#{3}"" type=""{4}"">{0},{1},{2}</GraphicalProperties>",
                                    Convert.ToInt32(x1), Convert.ToInt32(y1), Convert.ToInt32(r), EscapeXmlString(name), type, elementId);
        }

        /// <summary>
        /// Same as the rectangle overload, with an extra destinationLink attribute, XML-escaped
        /// like the name.
        /// </summary>
        public virtual void SetGraphicalProperties(double x1, double y1,
                                                   double x2, double y2,
                                                   string name, string type, string elementId, string destLink)
        {
            xmlContent.AppendFormat(@"<GraphicalProperties shape=""rect"" id=""{7}"" name=""#{4}"" type=""{5}"" destinationLink=""{6}"">{0},{1},{2},{3}</GraphicalProperties>",
                                    Convert.ToInt32(x1), Convert.ToInt32(y1), Convert.ToInt32(x2), Convert.ToInt32(y2), EscapeXmlString(name), type, EscapeXmlString(destLink), elementId);
        }

        /// <summary>
        /// Unlike the other overloads, the coordinates are not rounded. They are formatted with
        /// the invariant culture, so a comma decimal separator adds no extra commas to the list.
        /// </summary>
        public virtual void SetPrireNorLogoGraphicalProperties(double x1, double y1,
                                                             double x2, double y2,
                                                             string link)
        {
            xmlContent.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, @"<PrireNorLogo><GraphicalProperties shape=""rect"" name=""#PrireNorLogo"" link=""{4}"" type=""PrireNorLogo"">{0},{1},{2},{3}</GraphicalProperties></PrireNorLogo>",
                                    x1, y1, x2, y2, link);
        }

        public virtual void SetElementsTitle(string text)
        {
            string id = Guid.NewGuid().ToString();
            xmlContent.AppendFormat(@"<Title4 id=""{1}""><![CDATA[{0}]]></Title4>", text, id);
            tocItems.Add(string.Format(@"<h3 refid=""{1}""><![CDATA[{0}]]></h3>", text, id));
        }

        public virtual void SetElementTitle(string text, string imgFilePath)
        {
            string id = Guid.NewGuid().ToString();
            // As in SetProcessTitle, the image comes before the heading; here a Title5 body
            // heading is paired with an h4 entry.
            xmlContent.AppendFormat(@"<Image>{0}</Image>", imgFilePath);
            xmlContent.AppendFormat(@"<Title5 id=""{1}""><![CDATA[{0}]]></Title5>", text, id);
            tocItems.Add(string.Format(@"<h4 refid=""{1}""><![CDATA[{0}]]></h4>", text, id));
        }

        public virtual void SetElementDocumentation(string tfName, string tfDescription, string tfvContent, bool indent)
        {
            xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", tfName);
            if (tfvContent != null)
            {
                // Line endings are normalised first, so CRLF text leaves no trailing \r on each
                // line; a lone \r is kept.
                tfvContent = tfvContent.Replace("\r\n", "\n");
                string[] list = tfvContent.Split('\n');
                // Split returns at least one element, so any non-null text yields a Contents
                // block. For example, a\nb\n gives three Content elements, the last one empty.
                if (list.Length > 0)
                {
                    xmlContent.Append("<Contents>");
                    for (int i = 0; i < list.Length; i++)
                    {
                        xmlContent.AppendFormat("<Content><![CDATA[{0}]]></Content>", list[i]);
                    }
                    xmlContent.Append("</Contents>");
                }
            }

        }

        /// <summary>
        /// tfvContent is a file path, and a null value throws. The image is converted to a
        /// temporary JPEG before anything else, so an unreadable file throws before the title is
        /// written. The Image element points to the converted copy, so a .bmp or .png shows too.
        /// </summary>
        public virtual void SetElementDocumentationWithImage(string tfName, string tfDescription, string tfvContent)
        {
            // An empty path writes nothing, not even the title.
            if (tfvContent.Length > 0)
            {
                string jpegPath = this.processImage(tfvContent);
                xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", tfName);              
                xmlContent.AppendFormat(@"<Image>{0}</Image>", jpegPath);
            }
        }

        public virtual void SetDescription(string title, string text)
        {
            xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", title);
            xmlContent.AppendFormat(@"<Content><![CDATA[{0}]]></Content>", text);            
        }

        public virtual void SetPerformers(string title, string text)
        {
            xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", title);
            xmlContent.AppendFormat(@"<Content><![CDATA[{0}]]></Content>", text);
        }

		public virtual void SetParticipantsTitle (string text)
		{
            string id = Guid.NewGuid().ToString();
            xmlContent.AppendFormat(@"<Title4 id=""{1}""><![CDATA[{0}]]></Title4>", text, id);
            // The body heading is Title4, but the table entry is h1, so participants sit at the
            // top level of the table of contents.
            tocItems.Add(string.Format(@"<h1 refid=""{1}""><![CDATA[{0}]]></h1>", text, id));
		}
		
		public virtual void SetParticipantDoocumentation (string name, string type, string text)
		{
			// The type follows the name outside the CDATA section, in parentheses.
			xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]> ({1})</Title6>", name, type);
            xmlContent.AppendFormat(@"<Content><![CDATA[{0}]]></Content>", text);
		}

        /// <summary>
        /// Line and page breaks have no XML form in this format, so both calls do nothing.
        /// </summary>
        public virtual void InsertLineBreak() { }
        public virtual void InsertPageBreak() { }

        public virtual void SetTextWithTab(string text, int bold, int numberTabs)
        {
            if (string.IsNullOrEmpty(text)) return;
            // Only bold == 0 gives body text; any other value, including a negative one, gives a
            // Title6 heading. Null or empty text writes nothing.
            if (bold == 0)
                xmlContent.AppendFormat(@"<Contents><Content><![CDATA[{0}]]></Content></Contents>", text);
            else
                xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", text);
        }

        public virtual void SetTitle(string text)
        {
            xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", text);
        }
		
		public virtual void SetHyperlink(string title, string text)
        {
            xmlContent.AppendFormat(@"<Title6><![CDATA[{0}]]></Title6>", title);
            // The link target goes into a sec1/title element after a Title6 heading; PDFGenerator
            // passes in a path it has already rewritten.
            xmlContent.AppendFormat(@"<sec1><title><![CDATA[{0}]]></title></sec1>", text);
		}

		/// <summary>
		/// This format has no publishing step, and the server details are ignored.
		/// </summary>
		public virtual void Publish(string server, string user, string password)
		{ }

		public virtual void Open(Project project, Hashtable htImages, string filePath)
		{
			this.project = project;
			this.htImages = htImages;
            // The declaration must come first in the buffer, so Open has to precede every other
            // writing call. The buffer is never cleared, so each instance produces one document.
            xmlContent.Append(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
            xmlContent.Append("<Document>");
        }

        /// <summary>
        /// The table of contents must be built before the root closes. It replaces the placeholder,
        /// which works only if CreateTOC ran. The XML format writes the document to ExportPath;
        /// the formats built on it write their own output.
        /// </summary>
        public virtual void Close()
        {
            this.buildTOC();
            xmlContent.Append("</Document>");
            // This is an exact type comparison: any derived class, even one that does not override
            // Close, writes nothing here.
            if (this.GetType() == typeof(XMLGenerator))
                CreateFileFromText(this.ExportPath, xmlContent.ToString());
        }
        
        public virtual void ForceClose() { }

		public virtual void OpenDiagrams()
        {
            xmlContent.Append("<Diagrams>");
        }

		public virtual void CloseDiagrams()
		{
			xmlContent.Append("</Diagrams>");
		}

		public virtual void OpenDiagram(BusinessProcessDiagram diagram)
        {
            xmlContent.AppendFormat("<Diagram id=\"{0}\">", diagram.Id.Id.ToString());
		}
		
		public virtual void CloseDiagram()
		{
			xmlContent.Append("</Diagram>");
		}

        public virtual void OpenProcesses()
        {
            xmlContent.Append("<Processes>");
        }

        public virtual void CloseProcesses()
        {
            xmlContent.Append("</Processes>");
        }

        public virtual void OpenEmbeddedSubprocesses()
        {            
            // Embedded subprocesses use the same Processes element name; each Process is told
            // apart by its isEmbeddedSubProcess attribute.
            xmlContent.Append("<Processes>");
        }

        public virtual void CloseEmbeddedSubprocesses()
        {
            xmlContent.Append("</Processes>");
        }

        public virtual void OpenProcess(string diagId, string processId, bool isEmbeddedSubProcess, string diagramName)
        {
            // The diagram name has its spaces swapped for underscores and is XML-escaped.
            xmlContent.AppendFormat("<Process id=\"{1}\" diagId=\"{0}\"{2} diagName=\"{3}\">", 
                                    diagId, processId, isEmbeddedSubProcess ? " isEmbeddedSubProcess=\"1\"" : " isEmbeddedSubProcess=\"0\"", EscapeXmlString(EscapeNameForFile(diagramName)));
        }
		
		public virtual void CloseProcess()
		{
			xmlContent.Append("</Process>");
		}

		public virtual void OpenElements()
		{
			xmlContent.Append("<Elements>");
		}

		public virtual void CloseElements()
		{
			xmlContent.Append("</Elements>");
		}

		public virtual void OpenElement(string diagId, string subprocId)
		{
			// A null or empty subprocId leaves the attribute out rather than writing an empty one.
			if (String.IsNullOrEmpty(subprocId))
			    xmlContent.AppendFormat("<Element diagId=\"{0}\">", diagId);
			else
			    xmlContent.AppendFormat("<Element diagId=\"{0}\" subprocId=\"{1}\">", diagId, subprocId);
		}

		public virtual void CloseElement()
		{
			xmlContent.Append("</Element>");
		}

        public virtual void OpenParticipants() { xmlContent.Append("<Participants>"); }
        public virtual void CloseParticipants() { xmlContent.Append("</Participants>"); }
        public virtual void OpenParticipant() { xmlContent.Append("<Participant>"); }
        public virtual void CloseParticipant() { xmlContent.Append("</Participant>"); }

        public virtual void OpenDocumentationElements() { xmlContent.Append("<DocumentationElements>"); }
        public virtual void CloseDocumentationElements() { xmlContent.Append("</DocumentationElements>"); }
        public virtual void OpenDocumentationElement() { xmlContent.Append("<DocumentationElement>"); }
        public virtual void CloseDocumentationElement() { xmlContent.Append("</DocumentationElement>"); }
        public virtual void OpenDescription() { xmlContent.Append("<Description>"); }
        public virtual void CloseDescription() { xmlContent.Append("</Description>"); }

        public virtual void OpenPerformers() { xmlContent.Append("<Performers>"); }
        public virtual void ClosePerformers() { xmlContent.Append("</Performers>"); }

        public virtual void OpenTitle() { xmlContent.Append("<TextTitle>"); }
        public virtual void CloseTitle() { xmlContent.Append("</TextTitle>"); }
        public virtual void OpenIndentText() { xmlContent.Append("<DescriptionIndent>"); }
        public virtual void CloseIndentText() { xmlContent.Append("</DescriptionIndent>"); }

        public virtual void UpdateTOC()
        {
        }

        #endregion

        #region Transformation Process

        /// <summary>
        /// Assembles the TableOfContents element from tocItems and puts it where CreateTOC left its
        /// placeholder.
        /// </summary>
        private void buildTOC()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<TableOfContents>");
            // The label comes from the resources and is written as element text, without CDATA.
            sb.AppendFormat(@"<TableOfContentsLabel>{0}</TableOfContentsLabel>", PrireNor.PM.Resources.Documentation.Generation.Messages.TableOfContentsLabel);
            // Entries come out in the order the headings were set, each carrying the refid of its
            // heading.
            foreach (string item in tocItems)
            {
                sb.Append(item);
            }
            sb.Append("</TableOfContents>");
            // Replace swaps every copy of the placeholder. Without a CreateTOC call nothing
            // matches, and the document gets no table.
            this.xmlContent.Replace("<TOC_FOR_REPLACE></TOC_FOR_REPLACE>", sb.ToString());
        }
		
		/// <summary>
		/// The source is copied under a GUID name first, so the original file is not locked by
		/// Image.FromFile. The result is redrawn as 24-bit RGB, which drops alpha, with the same
		/// DPI, and saved as a JPEG under a second GUID name. The temp directory is created before
		/// the copy, and the copy is deleted once the JPEG is saved.
		/// </summary>
		protected string processImage(string imagePath)
		{
            // Each path is TEMP_PATH with a GUID appended, so TEMP_PATH must end in a separator
            // for the files to land inside that folder. Neither file has an extension.
            string copyPath = Project.TEMP_PATH + Guid.NewGuid().ToString();
            string jpegPath = Project.TEMP_PATH + Guid.NewGuid().ToString();

			// create a directory:			
			if (!Directory.Exists(Project.TEMP_PATH))
			{
				Directory.CreateDirectory(Project.TEMP_PATH);
			}

			File.Copy(imagePath, copyPath);
			
			// Loading from the copy keeps the caller's file free of the lock this Image holds.
			Image inputImg = Image.FromFile(copyPath);
			// Create a Bitmap object based on the previously created file:
			Bitmap finalImg = new Bitmap(inputImg.Width, inputImg.Height,
										System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			// Set the resolution of the final image same as the original:
			finalImg.SetResolution(inputImg.HorizontalResolution,inputImg.VerticalResolution);

			// Now create a graphics object for the new Bitmap:
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(finalImg);

			// now draw the original image in the new Boitmap using the graphics class:
			graphics.DrawImage(inputImg, 0, 0);

			// release the grachics object:
			graphics.Dispose();

			// prepair the parameres to save our jpeg file:
			EncoderParameters eps = new EncoderParameters(1);

			// sets the color depth to 24 bits:
			eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth , 24L);

            // The .jpg argument reaches the switch's default branch, which selects the image/jpeg
            // encoder.
            finalImg.Save(jpegPath, getJPEGImageCodecInfo(".jpg"), eps);
            finalImg.Dispose();
            inputImg.Dispose();
            // Both images are disposed before the delete, since the loaded Image keeps the copy
            // locked until then.
            File.Delete(copyPath);
            return jpegPath;
		}

		/// <summary>
		/// Returns 0 for a missing file.
		/// </summary>
		protected int GetImageWidth(string imagePath)
		{
			int width = 0;
			if(File.Exists(imagePath))
			{
				// Disposing right after reading the width releases the file lock that
				// Image.FromFile takes.
				Image inputImg = Image.FromFile(imagePath);
				if(inputImg != null)
				{
					width = inputImg.Width;
					inputImg.Dispose();
				}				
			}
			return width;
		}

		protected ImageCodecInfo getJPEGImageCodecInfo(string extension)
		{
			ImageCodecInfo imageInfo = null;
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders ();

            string mimeType;

            // Matching is exact and case-sensitive, so .PNG or any unknown extension falls back to
            // JPEG.
            switch (extension)
            {
                case ".bmp":
                    mimeType = @"image/bmp";
                    break;
                case ".png":
                    mimeType = @"image/png";
                    break;
                case ".gif":
                    mimeType = @"image/gif";
                    break;
                default:
                    mimeType = @"image/jpeg";
                    break;
            }
            
            for(int i=0; i < encoders.Length; ++i)
            {
                if(encoders[i].MimeType == mimeType)
                {
                    imageInfo = encoders[i];
                    break;
                }
            }
			
			// Null when no installed encoder has the chosen MIME type.
			return imageInfo;
		}

        public static string EscapeNameForFile(string text)
        {
            // Null or empty text is returned unchanged; otherwise each space becomes an
            // underscore, e.g. My Diagram becomes My_Diagram.
            if (!string.IsNullOrEmpty(text))
                text = text.Replace(" ", "_");
            return text;
        }

        public static string RemoveSpecialCharacters(string text)
        {
            // Strips the characters Windows forbids in file names except the backslash, e.g.
            // a/b:c?.txt becomes abc.txt. A null text throws.
            text = text.Replace("/", string.Empty);
            text = text.Replace(":", string.Empty);
            text = text.Replace("*", string.Empty);
            text = text.Replace("?", string.Empty);
            text = text.Replace("\"", string.Empty);
            text = text.Replace("<", string.Empty);
            text = text.Replace(">", string.Empty);
            text = text.Replace("|", string.Empty);
            return text;
        }

        protected void CreateDirIfNotExist(string dirPath)
        {
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
        }

        /// <summary>
        /// Hands the path to the shell, so the program associated with its type opens it; a missing
        /// file is skipped without error.
        /// </summary>
        public static void OpenFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                Process p = new Process();
                p.StartInfo.FileName = filePath;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                p.Start();
            }
        }

        public static void CreateFileFromText(string path, string text)
        {
            // FileMode.Create truncates an existing file. StreamWriter's default encoding is UTF-8
            // without a byte order mark, which matches the utf-8 declaration Open writes.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (StreamWriter outputFile = new StreamWriter(fs))
            {
                outputFile.Write(text);
                outputFile.Flush();
            }
        }

        /// <summary>
        /// Runs an XSL stylesheet over a node and returns the output parsed into a new document.
        /// </summary>
        protected XmlDocument transformXml(XmlNode xmlDoc, XmlNode xslDoc)
        {
            // XML Document Input
            byte[] xmlBytes = System.Text.Encoding.UTF8.GetBytes(xmlDoc.OuterXml);

            //Transformation Document
            byte[] xslBytes = System.Text.Encoding.UTF8.GetBytes(xslDoc.OuterXml);

            // XSL document.
            MemoryStream xslMemoryStream = new MemoryStream(xslBytes);

            // XML MemoryStream
            MemoryStream xmlInput = new MemoryStream(xmlBytes);

            Stream htmlOutput = new MemoryStream();
            XmlTextReader xslReader = new XmlTextReader(xslMemoryStream);
            XPathDocument xpathDocument = new XPathDocument(xmlInput);
           
            XslCompiledTransform xslTransform = new XslCompiledTransform();
            xslTransform.Load(xslReader);
            XmlWriterSettings outputSettings = new XmlWriterSettings();
           
            // Default writer settings, so the output is UTF-8.
            XmlWriter htmlWriter = XmlWriter.Create(htmlOutput, outputSettings);
            xslTransform.Transform(xpathDocument, htmlWriter);
            htmlWriter.Flush();
            // Reset the Position of the Memory Stream so we can read the contents into the Document
            htmlOutput.Position = 0;
            XmlDocument xmlDocument = new XmlDocument();
            // Load needs the stylesheet output to be a well-formed document with one root element;
            // anything else throws here.
            xmlDocument.Load(htmlOutput);
            return xmlDocument;
        }

        /// <summary>
        /// Same transformation, but the result is returned as text without being parsed.
        /// </summary>
        protected string transformXml(string xmlDoc, string xslDoc)
        {
            string strHTML = string.Empty;

            XslCompiledTransform proc = new XslCompiledTransform();

            MemoryStream xslMemoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xslDoc));
            XmlTextReader xslReader = new XmlTextReader(xslMemoryStream);

            proc.Load(xslReader);

            using (StringReader sr = new StringReader(xmlDoc))
            using (XmlTextReader reader = new XmlTextReader(sr))
            using (StringWriter wr = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(wr))
            {
                // With no resolver set, external resources referenced by the input are not fetched
                // while it is read.
                reader.XmlResolver = null;
                // Do the transformation
                proc.Transform(reader, writer);
                wr.Flush();
                strHTML = wr.ToString();
            }

            return strHTML;
        }

        #endregion

        #region Protected Methods

        protected string EscapeXmlString(string text)
        {
            // SecurityElement.Escape replaces <, >, &, " and ' with entity references, e.g. A&B
            // becomes A&amp;B; null stays null.
            return System.Security.SecurityElement.Escape(text);
        }

        #endregion Protected Methods

        #region Variables

        /// <summary>
        /// Shared output buffer: every Open, Close and Set call appends here in call order, and
        /// derived classes read it when closing.
        /// </summary>
        protected StringBuilder xmlContent = new StringBuilder();
        /// <summary>
        /// Table-of-contents entries collected by the heading methods in call order; buildTOC
        /// merges them into the document.
        /// </summary>
        protected List<string> tocItems = new List<string>();

        #endregion Variables

    }
}
