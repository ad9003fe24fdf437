/*
 * Builds MediaWiki-markup pages for a project's process diagrams in memory, then uploads them and
 * their images to a wiki server and opens the start page in the browser. The code needs this
 * order: Open first, since every page and file name uses the stored project; then OpenDiagram
 * before the Set* methods for each diagram; then OpenParticipants and the participant methods;
 * Close; and Publish last. Each diagram's text builds up in currentDiagramContent and moves into
 * the Content dictionary under "Project-Diagram" when the next diagram opens or when
 * OpenParticipants runs. Every image that the markup refers to is also recorded in Images, mapping
 * the wiki file name to its local path, so that Publish can upload it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.BusinessEntities.Interfaces;
using PrireNor.PM.Resources;
using PrireNor.PM.BPMN;
using PrireNor.PM.BusinessLogic;
using System.IO;
using PrireNor.PM.Util;

namespace PrireNor.PM.Documentation.Generation
{
    /// <summary>
    /// Fills the documentation-generator interface with wiki markup; members with no wiki
    /// counterpart do nothing.
    /// </summary>
    public class WikiGenerator : IDocumentationGenerator
    {
        /// <summary>
        /// Placeholder in the start-page template that Close replaces with the gallery lines
        /// collected in indexDiagramContent.
        /// </summary>
        public const string WIKI_GALLERY_CONTENT_TOKEN = "|#bpm_mosaic_content#|";
        /// <summary>
        /// Placeholder that Close replaces with "&lt;project name&gt; - &lt;application title&gt;".
        /// </summary>
        public const string WIKI_TITLE_TOKEN = "|#bpm_model_title#|";
        /// <summary>
        /// Prefix for icon files written by SetProcessTitle and SetElementTitle; those names leave
        /// out the project and diagram, so one icon file used on many pages gets a single wiki file
        /// name.
        /// </summary>
        public const string PRIRENOR_BPMN_PREFIX = "PrireNor-BPMN";
        /// <summary>
        /// {0} and {1} are the version label and value, {2} and {3} the author label and value;
        /// each pair is bold label then value, followed by a blank line that separates paragraphs
        /// in wiki markup.
        /// </summary>
        public const string WIKI_DIAGRAM_DOC_BOX_CONTENT = "'''{0}: ''' {1} \r\n\r\n'''{2}: ''' {3} \r\n\r\n";
        /// <summary>
        /// Gallery line: {1} is the image file, {0} the page the caption links to, {2} the link
        /// text and {3} the shortened documentation.
        /// </summary>
        public const string WIKI_GALLERY_CONTENT = "File:{1}|[[{0}|{2}]] {3}\r\n";

        /// <summary>
        /// Diagram ids already given an image and a gallery line; SetDiagramImage skips any id
        /// listed here.
        /// </summary>
        private List<string> processedDiagrams = new List<string>();
        private string tempExportPath = Project.TEMP_PATH + "Wiki";
        private PrireNor.PM.BusinessEntities.Project project;
        private Hashtable htImages;
        private string filePath;
        /// <summary>
        /// Start-page markup: it begins as the template in Open, and Close fills in its tokens.
        /// </summary>
        private StringBuilder indexContent = new StringBuilder();
        /// <summary>
        /// One gallery line per diagram that got an image, in the order their images were set.
        /// </summary>
        private StringBuilder indexDiagramContent = new StringBuilder();
        /// <summary>
        /// Participants page markup; Publish uploads it only when something was written.
        /// </summary>
        private StringBuilder participantsContent = new StringBuilder();
        /// <summary>
        /// Finished diagram pages keyed by wiki page title; Publish uploads one page per entry.
        /// </summary>
        private Dictionary<string, string> diagramsContent = new Dictionary<string, string>();
        /// <summary>
        /// Buffer for the open diagram's page. It stays null until the first OpenDiagram, so the
        /// Set* methods that write to it throw NullReferenceException if called earlier.
        /// </summary>
        private StringBuilder currentDiagramContent;
        private BusinessProcessDiagram currentDiagram;
        /// <summary>
        /// Wiki file name to local file path; when two images map to the same name, only the first
        /// path is kept.
        /// </summary>
        private Dictionary<string, string> images = new Dictionary<string, string>();
        /// <summary>
        /// Optional; while null, Publish reports no progress.
        /// </summary>
        private IProgressTracker progressTracker;
        private DateTime publishDate;

        

        /// <summary>
        /// Publish reads the pages through this property, so assigning a new dictionary changes
        /// what gets uploaded.
        /// </summary>
        public Dictionary<string, string> Content
        {
            get
            {
                return diagramsContent;
            }

            set
            {
                diagramsContent = value;
            }
        }

        public Dictionary<string, string> Images
        {
            get
            {
                return images;
            }
            set
            {
                images = value;
            }
        }

        public DateTime PublishDate
        {
            get
            {
                return publishDate;
            }
            set
            {
                publishDate = value;
            }
        }

        /// <summary>
        /// May stay null; UpdateTracker and Publish check for that before using it.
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
        /// Does not clear indexContent, so a second call appends a second copy of the template.
        /// </summary>
        public void Open(BusinessEntities.Project project, Hashtable htImages, string filePath)
        {
            this.project = project;
            this.htImages = htImages;
            this.filePath = filePath;

            indexContent.Append(Resources.Wiki.Templates.mosaic);
            
        }

        /// <summary>
        /// Must run before Publish, or the start page is uploaded with its raw tokens.
        /// StringBuilder.Replace changes every occurrence of each token.
        /// </summary>
        public void Close()
        {
            indexContent.Replace("|#bpm_mosaic_process_diagrams#|", Resources.HTML.Messages.ProcessDiagrams);
            indexContent.Replace(WIKI_TITLE_TOKEN, string.Format("{0} - {1}", project.Name, Resources.UI.Messages.ApplicationTitle));
            indexContent.Replace(WIKI_GALLERY_CONTENT_TOKEN, indexDiagramContent.ToString());
        }

        /// <summary>
        /// Stores the content of the diagram that was open before under "Project-Diagram", then
        /// starts a fresh buffer. On the first call there is no buffer yet, so nothing is stored.
        /// The last diagram is only stored by OpenParticipants. Diagrams that share a name share
        /// that page, each one's text after the one before.
        /// </summary>
        public void OpenDiagram(BPMN.BusinessProcessDiagram diagram)
        {
            if (currentDiagramContent != null)
            {
                string key = string.Format("{0}-{1}", project.Name, currentDiagram.Name);
                // Example: project "Sales" and diagram "Order" give the key "Sales-Order"; if that
                // key already holds text, the new text is appended after it.
                diagramsContent[key] = (diagramsContent.ContainsKey(key) ? diagramsContent[key] : string.Empty) + currentDiagramContent.ToString();
            }
            currentDiagramContent = new StringBuilder();
            currentDiagram = diagram;
        }

        /// <summary>
        /// Does nothing; the page is stored instead by the next OpenDiagram or by OpenParticipants.
        /// </summary>
        public void CloseDiagram()
        {
            
        }

        public void SetDiagramTitle(string text)
        {
            // Level-2 heading made of the given text and the application title.
            currentDiagramContent.AppendFormat("=={0} - {1}==\r\n\r\n", text, Resources.UI.Messages.ApplicationTitle);
        }

        public void SetDiagramVersionAndAuthor(string versionLabel, string version, string authorLabel, string author)
        {
            currentDiagramContent.AppendFormat(WIKI_DIAGRAM_DOC_BOX_CONTENT, versionLabel, version, authorLabel, author);
        }

        public void SetDiagramImage(string id, string imgFilePath, int imgWidth)
        {
            // Runs only for the first call with a given id and only when a path is given;
            // otherwise the diagram gets neither an image nor a gallery line.
            if (!processedDiagrams.Contains(id) && !string.IsNullOrEmpty(imgFilePath))
            {
                // Example: project "Sales", diagram "Order" and path "C:\tmp\d1.png" give
                // "Sales-Order.png". Two diagrams with the same name and extension get the same
                // file name.
                string fileName = string.Format("{0}-{1}{2}", project.Name, currentDiagram.Name, Path.GetExtension(imgFilePath));
                // Width is capped for display: 1200 is written as 800 and 640 stays 640.
                currentDiagramContent.AppendFormat("[[Image:{0}|{1}px]]\r\n\r\n", fileName, imgWidth > 800 ? "800" : imgWidth.ToString());
                if (!images.ContainsKey(fileName))
                {
                    images.Add(fileName, imgFilePath);
                }

                string docContent = currentDiagram.Documentation;
                // Text of 120 or more characters is cut to its first 120 plus "... "; null stays
                // null and formats as empty text in the gallery line.
                if (docContent != null && docContent.Length > 119)
                {
                    docContent = docContent.Substring(0, 120) + "... ";
                }
                // Gallery format: "File:<image>|[[<page>|<diagram name>]] <summary>". The page
                // name matches the key that OpenDiagram and OpenParticipants use for this
                // diagram's page.
                indexDiagramContent.AppendFormat(WIKI_GALLERY_CONTENT, string.Format("{0}-{1}", project.Name, currentDiagram.Name), fileName, currentDiagram.Name, docContent);
                // Recorded only after the gallery line is written, so a later call with this id
                // adds nothing.
                processedDiagrams.Add(id);
            }
        }

        

        /// <summary>
        /// The file name also carries the subprocess name, e.g. "Sales-Order-Approve.png". Unlike
        /// SetDiagramImage, the width is written as given, and there is no per-id check or gallery
        /// line.
        /// </summary>
        public void SetEmbeddedSubProcessImage(string embSubProcId, string embSubProcName, string imgSubProcFilePath, int imgWidth)
        {
            if (!string.IsNullOrEmpty(imgSubProcFilePath))
            {
                string fileName = string.Format("{0}-{1}-{2}{3}", project.Name, currentDiagram.Name, embSubProcName, Path.GetExtension(imgSubProcFilePath));
                currentDiagramContent.AppendFormat("[[Image:{0}|{1}px]]\r\n\r\n", fileName, imgWidth);
                if (!images.ContainsKey(fileName))
                {
                    images.Add(fileName, imgSubProcFilePath);
                }
            }
        }

        public void SetProcessTitle(string text, string imgFilePath)
        {
            // Level-3 heading, followed by the process icon when a path is given.
            currentDiagramContent.AppendFormat("==={0}===\r\n\r\n", text);
            if (!string.IsNullOrEmpty(imgFilePath))
            {
                // Only the file name of the path is used: "C:\icons\task.png" becomes
                // "PrireNor-BPMN-task.png", so the same icon uploads once however many elements
                // show it.
                string fileName = string.Format("{0}-{1}", PRIRENOR_BPMN_PREFIX, Path.GetFileName(imgFilePath));
                currentDiagramContent.AppendFormat("[[File:{0}]]\r\n\r\n", fileName);
                if (!images.ContainsKey(fileName))
                {
                    images.Add(fileName, imgFilePath);
                }
            }
        }

        public void SetElementsTitle(string text)
        {
            // Level-4 heading for the element list.
            currentDiagramContent.AppendFormat("===={0}====\r\n\r\n", text);
        }

        public void SetElementTitle(string text, string imgFilePath)
        {
            // Level-5 heading for one element, followed by its icon named the same way as in
            // SetProcessTitle.
            currentDiagramContent.AppendFormat("====={0}=====\r\n\r\n", text);
            if (!string.IsNullOrEmpty(imgFilePath))
            {
                string fileName = string.Format("{0}-{1}", PRIRENOR_BPMN_PREFIX, Path.GetFileName(imgFilePath));
                currentDiagramContent.AppendFormat("[[File:{0}]]\r\n\r\n", fileName);
                if (!images.ContainsKey(fileName))
                {
                    images.Add(fileName, imgFilePath);
                }
            }
        }

        /// <summary>
        /// Writes the field name in bold, then each line of the content as its own paragraph. With
        /// indent set, every paragraph starts with ":", which wiki markup shows indented.
        /// tfDescription is not written.
        /// </summary>
        public void SetElementDocumentation(string tfName, string tfDescription, string tfvContent, bool indent)
        {
            if (!indent)
            {
                currentDiagramContent.AppendFormat("'''{0}'''\r\n\r\n", tfName);
            }
            else
            {
                currentDiagramContent.AppendFormat(":'''{0}'''\r\n\r\n", tfName);
            }

            if (tfvContent != null)
            {
                // CRLF becomes LF first, so splitting on '\n' leaves no stray '\r'. For example,
                // "a\r\nb" becomes paragraphs "a" and "b"; empty lines become empty paragraphs.
                tfvContent = tfvContent.Replace("\r\n", "\n");
                foreach (string line in tfvContent.Split('\n'))
                {
                    if (!indent)
                    {
                        currentDiagramContent.AppendFormat("{0}\r\n\r\n", line);
                    }
                    else
                    {
                        currentDiagramContent.AppendFormat(":{0}\r\n\r\n", line);
                    }
                }
            }
        }

        /// <summary>
        /// Here the content is a local image path. Its file name gets the project and diagram as a
        /// prefix, so "C:\x\flow.png" in "Order" of "Sales" becomes "Sales-Order-flow.png".
        /// </summary>
        public void SetElementDocumentationWithImage(string tfName, string tfDescription, string tfvContent)
        {
            currentDiagramContent.AppendFormat("'''{0}'''\r\n\r\n", tfName);
            if (!string.IsNullOrEmpty(tfvContent))
            {
                string fileName = string.Format("{0}-{1}-{2}", project.Name, currentDiagram.Name, Path.GetFileName(tfvContent));
                currentDiagramContent.AppendFormat("[[File:{0}]]\r\n\r\n", fileName);
                if (!images.ContainsKey(fileName))
                {
                    images.Add(fileName, tfvContent);
                }
            }
        }

        /// <summary>
        /// The title is always written; the text only when it is non-empty.
        /// </summary>
        public void SetDescription(string title, string text)
        {
            currentDiagramContent.AppendFormat("'''{0}'''\r\n\r\n", title);
            if (!string.IsNullOrEmpty(text))
            {
                currentDiagramContent.AppendFormat("{0}\r\n\r\n", text);
            }
        }

        public void SetTitle(string text)
        {
            currentDiagramContent.AppendFormat("'''{0}'''\r\n\r\n", text);
        }

        /// <summary>
        /// Links to "&lt;project&gt;-&lt;performers text&gt;", the same title that Publish gives
        /// the participants page, using the given text as the link label.
        /// </summary>
        public void SetPerformers(string title, string text)
        {
            currentDiagramContent.AppendFormat("'''{0}'''\r\n\r\n", title);
            currentDiagramContent.AppendFormat("[[{0}-{1}|{2}]]\r\n\r\n", project.Name, Resources.Documentation.Generation.Messages.PerformersText, text);
        }

        /// <summary>
        /// Stores the open diagram's page under the same key scheme as OpenDiagram. It must be
        /// called after the last diagram, or that diagram's page is lost.
        /// </summary>
        public void OpenParticipants()
        {
            // Throws NullReferenceException if no diagram was ever opened. After this, text
            // written to the new buffer is stored only if OpenDiagram or OpenParticipants runs
            // again.
            string key = string.Format("{0}-{1}", project.Name, currentDiagram.Name);
            diagramsContent[key] = (diagramsContent.ContainsKey(key) ? diagramsContent[key] : string.Empty) + currentDiagramContent.ToString();
            currentDiagramContent = new StringBuilder();
        }

        public void SetParticipantsTitle(string text)
        {
            // Each call writes the project heading again, so calling it twice repeats the heading.
            participantsContent.AppendFormat("=={0} - {1}==\r\n\r\n", project.Name, Resources.UI.Messages.ApplicationTitle);            
            participantsContent.AppendFormat("==={0}===\r\n\r\n", text);
        }

        /// <summary>
        /// Splits the text into paragraphs the same way as SetElementDocumentation, without the
        /// indent option.
        /// </summary>
        public void SetParticipantDoocumentation(string name, string type, string text)
        {
            participantsContent.AppendFormat("'''{0} ({1})'''\r\n\r\n", name, type);
            if (text != null)
            {
                text = text.Replace("\r\n", "\n");
                foreach (string line in text.Split('\n'))
                {
                    participantsContent.AppendFormat("{0}\r\n\r\n", line);
                }
            }
        }

        public void InsertLineBreak()
        {
            // Two line breaks make a paragraph break in wiki markup.
            currentDiagramContent.Append("\r\n\r\n");
        }

        public void InsertPageBreak()
        {
            
        }

        public void CloseDiagrams()
        {
            
        }

        public void SetHyperlink(string title, string text)
        {
            
        }

        private string EscapeNameForFile(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Replace("\r\n", " ");
            }
            return text;
        }

        /// <summary>
        /// Advances the progress by one per published item, matching the maximum that Publish sets.
        /// </summary>
        private void UpdateTracker()
        {
            if (progressTracker != null)
            {
                progressTracker.Value++;
            }
        }

        /// <summary>
        /// Uploads every generated page, the start page, the participants page and every image,
        /// then opens the start page in the browser. Each upload has its own try block, so one
        /// failed page or image does not stop the rest; the failures are reported together once
        /// all were tried. Any failure, site creation included, comes out as an
        /// ApplicationException.
        /// </summary>
        public void Publish(string server, string user, string password)
        {
            // Collects one "title: message" entry per failed upload, so all items are tried before
            // any error is raised.
            List<string> failures = new List<string>();
            try
            {
                // A failure while creating the site goes straight to the outer catch, so nothing
                // is uploaded.
                PrireNor.PM.Common.Site site = new PrireNor.PM.Common.Site(server, user, password);
                // When Content is null, no page or image is uploaded at all, yet the start page is
                // still opened in the browser.
                if (Content != null)
                {
                    if (progressTracker != null)
                    {
                        progressTracker.ProgressText = Resources.Documentation.Generation.Messages.PublishingFiles;
                        progressTracker.Value = 0;
                        // One step per diagram page and per image, plus the start page and the
                        // participants page: 3 pages and 5 images give 10.
                        progressTracker.Maximun = Content.Count + Images.Count + 2;
                    }

                    // Process wiki pages
                    foreach (KeyValuePair<string, string> pair in Content)
                    {
                        try
                        {
                            PrireNor.PM.Common.Page page = new PrireNor.PM.Common.Page(site, pair.Key);
                            page.Load();
                            page.text = pair.Value;
                            page.Save();
                        }
                        catch (Exception ex) { failures.Add(pair.Key + ": " + ex.GetBaseException().Message); }
                        UpdateTracker();
                    }

                    // Process start page
                    try
                    {
                        // The start page is titled with the project name alone, the same title
                        // that the URL at the end opens.
                        PrireNor.PM.Common.Page page = new PrireNor.PM.Common.Page(site, string.Format("{0}", project.Name));
                        page.Load();
                        page.text = indexContent.ToString();
                        page.Save();
                    }
                    catch (Exception ex) { failures.Add(project.Name + ": " + ex.GetBaseException().Message); }
                    UpdateTracker();
                    
                    // Process participants page
                    try
                    {
                        if (participantsContent.Length > 0)
                        {
                            PrireNor.PM.Common.Page page = new PrireNor.PM.Common.Page(site, string.Format("{0}-{1}", project.Name, Resources.Documentation.Generation.Messages.PerformersText));
                            page.Load();
                            page.text = participantsContent.ToString();
                            page.Save();
                        }
                    }
                    catch (Exception ex) { failures.Add(project.Name + "-" + Resources.Documentation.Generation.Messages.PerformersText + ": " + ex.GetBaseException().Message); }
                    // Runs even when no participants were written, or the save failed, so the
                    // progress count still matches the maximum set above.
                    UpdateTracker();
                    
                    // Process all the images
                    foreach (KeyValuePair<string, string> pair in Images)
                    {
                        try
                        {
                            // Each image is handled through a page named by its wiki file name,
                            // the same name used in the [[Image:]] and [[File:]] links.
                            PrireNor.PM.Common.Page img = new PrireNor.PM.Common.Page(site, pair.Key);
                            img.Load();
                            img.UploadImage(pair.Value, pair.Key, string.Empty, string.Empty, string.Empty);
                            img.Save();
                        }
                        catch (Exception ex) { failures.Add(pair.Key + ": " + ex.GetBaseException().Message); }
                        UpdateTracker();
                    }
                }
                
                // Joins all failures with "; " into one WikiException; the outer catch wraps it,
                // and the browser is not opened.
                if (failures.Count > 0)
                {
                    throw new PrireNor.PM.Common.WikiException(string.Join("; ", failures.ToArray()));
                }

                string serverUrl = server;
                if (!serverUrl.EndsWith("/"))
                {
                    serverUrl += "/";
                }
                OS.OpenUrl(string.Format("{0}index.php?title={1}", serverUrl, Uri.EscapeDataString(project.Name)));
            }
            catch (Exception ex)
            {
                // Puts the innermost exception's message into the localized error text and keeps
                // the caught exception as the inner exception.
                throw new ApplicationException(string.Format(Resources.UI.Messages.WikiPublishingError, ex.GetBaseException().Message), ex);
            }
        }

        /// <summary>
        /// Always returns null and discards any assigned value.
        /// </summary>
        public string ExportPath
        {
            get
            {
                return null;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Always returns null and discards any assigned value, like ExportPath.
        /// </summary>
        public string DocLibrary
        {
            get
            {
                return null;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// This member and the others below it through the end of the class write nothing; the wiki
        /// output gets its structure only from the methods above.
        /// </summary>
        public void BuildFrontPage(string productName)
        {
            // Do nothing
        }

        public void CreateTOC(string tableOfContentsLabel)
        {
            // Do nothing
        }

        public void SetPageHeader(string headerText)
        {
            // Do nothing
        }

        public void SetPageFooter(string pageNumberLabel, string pageNumberLabelOf, string footerText)
        {
            // Do nothing
        }

        /// <summary>
        /// Does nothing, so buffered content stays in memory and is still published by a later
        /// Publish.
        /// </summary>
        public void ForceClose()
        {
            // Do nothing
        }

        public void SetProjectTitle(string text)
        {
            // Do nothing
        }

        public void OpenDiagrams()
        {
            // Do nothing
        }

        public void OpenProcess(string diagId, string processId, bool isEmbeddedSubProcess, string diagramName)
        {
            // Do nothing
        }

        public void CloseProcess()
        {
            // Do nothing
        }

        public void OpenElements()
        {
            // Do nothing
        }

        public void CloseElements()
        {
            // Do nothing
        }

        public void OpenProcesses()
        {
            // Do nothing
        }

        public void CloseProcesses()
        {
            // Do nothing
        }

        public void OpenElement(string diagId, string subprocId)
        {
            // Do nothing
        }

        public void CloseElement()
        {
            // Do nothing
        }

        public void CloseParticipants()
        {
            // Do nothing
        }

        public void OpenParticipant()
        {
            // Do nothing
        }

        public void CloseParticipant()
        {
            // Do nothing
        }

        public void OpenDocumentationElements()
        {
            // Do nothing
        }

        public void CloseDocumentationElements()
        {
            // Do nothing
        }

        public void OpenDocumentationElement()
        {
            // Do nothing
        }

        public void CloseDocumentationElement()
        {
            // Do nothing
        }

        public void OpenDescription()
        {
            // Do nothing
        }

        public void CloseDescription()
        {
            // Do nothing
        }

        public void OpenPerformers()
        {
            // Do nothing
        }

        public void ClosePerformers()
        {
            // Do nothing
        }

        public void OpenTitle()
        {
            // Do nothing
        }

        public void CloseTitle()
        {
            // Do nothing
        }

        public void OpenIndentText()
        {
            // Do nothing
        }

        public void CloseIndentText()
        {
            // Do nothing
        }

        public void OpenEmbeddedSubprocesses()
        {
            // Do nothing
        }

        public void CloseEmbeddedSubprocesses()
        {
            // Do nothing
        }

        public void UpdateTOC()
        {
            // Do nothing
        }

        /// <summary>
        /// Ignores the text, so anything sent here does not appear on any wiki page.
        /// </summary>
        public void SetTextWithTab(string text, int bold, int numberTabs)
        {
            // Do nothing
        }

        /// <summary>
        /// These overloads discard the coordinates; nothing in this class turns shape positions
        /// into wiki markup.
        /// </summary>
        public void SetGraphicalProperties(double x1, double y1, double x2, double y2, string name, string type, string elementId)
        {
            // Do nothing
        }

        public void SetGraphicalProperties(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, string name, string type, string elementId)
        {
            // Do nothing
        }

        public void SetGraphicalProperties(double x1, double y1, double r, string name, string type, string elementId)
        {
            // Do nothing
        }

        public void SetGraphicalProperties(double x1, double y1, double x2, double y2, string name, string type, string elementId, string destLink)
        {
            // Do nothing
        }

        /// <summary>
        /// Virtual, so a subclass can override it; in this class the logo position and link are
        /// discarded.
        /// </summary>
        public virtual void SetPrireNorLogoGraphicalProperties(double x1, double y1, double x2, double y2, string link)
        {
            // Do nothing
        }
    }
}
