/*
 * Walks a project's diagrams, pools, embedded subprocesses, elements, connectors and participants,
 * and drives an output writer through matched open/close calls to build one document, which it
 * then publishes. generate is the entry point. It opens the document and writes the front matter,
 * then writes one section per diagram through generateDocumentationDiagram, which calls the
 * process, subprocess and element writers. Last it writes the participants, updates the table of
 * contents, closes the document and publishes it. The diagramBounds and subProcessBounds fields
 * are shared state: each must be computed for the current diagram or subprocess before any writer
 * that positions shapes against it runs. Icons and diagram images are saved as JPEG files under
 * the project's temporary path and passed to the writer by file name, and a progress tracker, when
 * set, advances one step per section written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.Resources.Documentation.Generation;
using PrireNor.PM.Resources.General;
using PrireNor.PM.Util;
using PrireNor.PM.BPMN;
using PrireNor.PM.CustomProperties;
using PrireNor.PM.Resources;
using PrireNor.PM.Resources.UI;
using PrireNor.PM.BusinessLogic.Command;
using System.Drawing;
using System.Drawing.Imaging;
using PrireNor.PM.BusinessEntities.Interfaces;
using Messages = PrireNor.PM.Resources.Documentation.Generation.Messages;

namespace PrireNor.PM.Documentation.Generation
{
	/// <summary>
	/// This class is in charge of initializing the Documentation Process for a Certain Project
	/// </summary>
	public partial class DocumentationGenerator
	{
		/// <summary>
		/// The writer that receives every open, set and close call; all output of this class goes
		/// through it, and the server, user and password fields below are only handed to it at the
		/// end of generate.
		/// </summary>
		PrireNor.PM.BusinessEntities.Interfaces.IDocumentationGenerator generator;

        /// <summary>
        /// Diagram's bounds
        /// </summary>
        private RectangleF diagramBounds;
        /// <summary>
        /// Subprocess's bounds
        /// </summary>
        private RectangleF subProcessBounds;
        /// <summary>
        /// The wss server
        /// </summary>
        string server;
        /// <summary>
        /// The wss user
        /// </summary>
        string user;
        /// <summary>
        /// The wss password
        /// </summary>
        string password;
        /// <summary>
        /// Document library 
        /// </summary>
        private string docLibrary;

		/// <summary>
		/// The writer is stored as given and nothing here creates one, so callers must pass a
		/// usable instance before calling generate or any of the forwarding properties.
		/// </summary>
		public DocumentationGenerator(PrireNor.PM.BusinessEntities.Interfaces.IDocumentationGenerator generator)
		{
			this.generator = generator;
		}

		/// <summary>
		/// Get or Set the ExportPath
		/// </summary>
		public string ExportPath
		{
			// Reads straight through to the writer; no copy of the path is kept in this class.
			get 
			{
				return generator.ExportPath;
			}
			// The setter does nothing while no writer is set, so a value assigned then is dropped
			// rather than kept for later.
			set	
			{
				if(generator != null)
				{
					generator.ExportPath = value;
				}	
			}
		}

        /// <summary>
        /// Sets the server url
        /// </summary>
		public string Server
		{
			// Kept only in this object and read once, when generate passes it to Publish after the
			// document has been closed.
			set
			{
                server = value;
            }
        }
        /// <summary>
        /// Sets the wss user
        /// </summary>
        public string User
        {
            // Like the server value, this is held here until generate hands it to Publish.
            set
            {
                user = value;
            }
        }
        /// <summary>
        /// Sets the wss password
        /// </summary>
        public string Password
        {
            // Held here with the user and server values and passed to Publish at the end of
            // generate.
            set
            {
                password = value;
            }
        }
        /// <summary>
        /// Sets the Document Library
        /// </summary>
        public string DocLibrary
        {
            set
            {
                // Forwarded to the writer rather than kept in a field here, and dropped while no
                // writer is set.
                if (generator != null)
                {
                    generator.DocLibrary = value;
                }
            }
        }

        /// <summary>
        /// Sets the Progress tracker
        /// </summary>
        public IProgressTracker ProgressTracker
        {
            // Both accessors forward to the writer; updateTracker reads this same tracker and adds
            // one per section written.
            get
            {
                return generator.ProgressTracker;
            }
            set
            {
                generator.ProgressTracker = value;
            }
        }

		/// <summary>
		/// Generates the documentation for the specified project
		/// </summary>
		/// <param name="project">The project to generate documentation</param>
        /// <param name="documentationSettings">Settings of what include in the documentation</param>
        /// <param name="htImages">Images of each diagram</param>
        /// <param name="allDocumentation">flag of "Select All"</param>
        public void generate(Project project, Dictionary<string, DocumentationSettings> documentationSettings, Hashtable htImages, bool allDocumentation)
        {
            // Any failure while writing force-closes the writer and is rethrown, so Publish below
            // is reached only when the whole document was built without an exception.
            try
            {
                // With a null project nothing is written, but execution still reaches Publish,
                // because that call sits outside this check.
                if (project != null)
                {
                    // The publish date is set before the header is built, so it is already on the
                    // writer when the front page and every later section are written.
                    generator.PublishDate = System.DateTime.Now;
                    // createHeader must come first: it calls Open on the writer, and every later
                    // call writes into the document opened there.
                    createHeader(project, htImages);
                    generator.OpenDiagrams();
                    // Two modes: with allDocumentation false, only the caller's per-diagram
                    // selections are written; with it true, a full selection is built here for
                    // every diagram in the project.
                    if (allDocumentation == false)
                    {
                        //  Iterate for documentation settings
                        if (documentationSettings != null)
                        {
                            // Each key is passed to project.getDiagram to find its diagram;
                            // entries whose diagram is not found, or whose settings are null or
                            // empty, produce no section at all.
                            foreach (KeyValuePair<string, DocumentationSettings> de in documentationSettings)
                            {
                                BusinessProcessDiagram diagram = project.getDiagram(de.Key);
                                if (diagram != null)
                                {
                                    // Bounds are recomputed for each diagram before its section is
                                    // written, because setDiagramDocumentation and the element
                                    // writers read diagramBounds to place the logo and the element
                                    // shapes.
                                    diagramBounds = this.getElementsRectangle(diagram);
                                    DocumentationSettings settings = de.Value;
                                    if (settings != null && settings.Settings.Count > 0)
                                    {
                                        generateDocumentationDiagram(project, diagram, settings, htImages);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //  Iterate for diagrams collection
                        foreach (BusinessProcessDiagram diagram in project.Diagrams)
                        {
                            // As in the other branch, the shared bounds field must describe this
                            // diagram before generateDocumentationDiagram runs for it.
                            diagramBounds = this.getElementsRectangle(diagram);
                            // Create documentation settings
                            DocumentationSettings settings = new DocumentationSettings();
                            // Setting Element to the diagram makes generateDocumentationDiagram
                            // write the diagram heading, image and description before the
                            // per-process sections.
                            settings.Element = diagram;
                            //  Iteracte for pools
                            foreach (Pool pool in diagram.Pools)
                            {
                                // Every pool is included by default; only an empty main pool is
                                // dropped below.
                                bool addPool = true;

                                //  Creat process doc setting
                                ProcessDocSettings processDocSettings = new ProcessDocSettings();

                                //  Iterate for GraphicalElemen
                                foreach (GraphicalElement element in pool.ProcessRef.GraphicalElements)
                                {
                                    // Connecting objects, groups and annotations never get element
                                    // entries; whatever else passes is filtered again by
                                    // setElementDocumentation, which writes only flow objects,
                                    // lanes, data objects and milestones.
                                    if (!(element is ConnectingObject) && !(element is Group) && !(element is Annotation))
                                    {
                                        processDocSettings.Elements.Add(element);
                                    }
                                }

                                //  Iterate for Lanes
                                foreach (Lane lane in pool.Lanes)
                                {
                                    // Lanes and milestones are read from the pool rather than from
                                    // its process, so they are appended after the process elements
                                    // and appear in that order in the document.
                                    processDocSettings.Elements.Add(lane);
                                }

                                //  Iterate for Milestone
                                foreach (Milestone milestone in pool.Milestones)
                                {
                                    processDocSettings.Elements.Add(milestone);
                                }

                                // The main pool is not added
                                // if it has no elements.
                                if(pool.MainPool == true && processDocSettings.Elements.Count == 0)
                                {
                                    // A non-main pool is kept even with no elements, so its header
                                    // and properties still appear. An empty main pool gets no
                                    // entry here, but generateDocumentationDiagram may still add a
                                    // section for it when one of its custom properties has
                                    // content.
                                    addPool = false;
                                }

                                // Add pool
                                if (addPool == true)
                                {
                                    // Add pool document settings
                                    processDocSettings.Process = pool;
                                    /// Add process document settings
                                    settings.Settings.Add(processDocSettings);
                                }
                            }

                            //  Iterate for subprocess
                            // Only embedded subprocesses get their own section.
                            List<SubProcess> subprocesses = diagram.GetSubProcesses(true);
                            // Each embedded subprocess becomes its own entry after all pool
                            // entries, so subprocess sections follow the pool sections; reusable
                            // and reference subprocesses get no entry of their own and appear only
                            // as elements inside their pool.
                            foreach (SubProcess subprocess in subprocesses)
                            {
                                // Check for embedded subprocess
                                if (subprocess is EmbeddedSubProcess)
                                {
                                    // Built like a pool entry with the same type filter, but only
                                    // from the subprocess's own graphical elements; the entry is
                                    // added even when its element list ends up empty.
                                    ProcessDocSettings processDocSetting = new ProcessDocSettings();
                                    //  Iterate for graphical elements in subprocess
                                    foreach (GraphicalElement graphicalElement in ((EmbeddedSubProcess)subprocess).GraphicalElements)
                                    {
                                        //  Do not include connecting object in elements to print
                                        if (!(graphicalElement is ConnectingObject) && !(graphicalElement is Group) && !(graphicalElement is Annotation))
                                        {
                                            processDocSetting.Elements.Add(graphicalElement);
                                        }
                                    }
                                    // Add pool document settings
                                    processDocSetting.Process = subprocess;
                                    /// Add process document settings
                                    settings.Settings.Add(processDocSetting);
                                }
                            }

                            // Add diagram's document settings
                            generateDocumentationDiagram(project, diagram, settings, htImages);
                        }
                    }

                    // Participants are written once, after every diagram, inside their own
                    // open/close pair.
                    generator.OpenParticipants();
                    setParticipants(project);
                    generator.CloseParticipants();
                    // CloseDiagrams matches the OpenDiagrams call above and must come before
                    // closeHeader, which updates the table of contents and closes the document.
                    generator.CloseDiagrams();

                    closeHeader();
                }
            }
            catch (Exception)
            {
                // Any number of sections may still be open at this point, so the writer is
                // force-closed, and throw without an argument then rethrows the exception with its
                // original stack trace.
                generator.ForceClose();
                throw;
            }

            /// Publish the project documentation
            generator.Publish(server, user, password);
        }

		/// <summary>
		/// Initializes the document generation and creates its header
		/// </summary>
		/// <param name="project">The project to document</param>
        /// <param name="htImages">Image of diagram</param>
		private void createHeader(Project project, Hashtable htImages)
		{
			// The document is opened under the temporary path plus the project name, and the image
			// table is handed over at the same time, before any section is written.
			generator.Open(project, htImages, Project.TEMP_PATH + project.Name);
			// Front page, then a page break, then the table-of-contents placeholder and another
			// break, so diagram content starts on a fresh page; UpdateTOC in closeHeader refreshes
			// the contents once all headings exist.
			generator.BuildFrontPage(Messages.ProductName);
			generator.InsertPageBreak();
			generator.CreateTOC(Messages.TableOfContentsLabel);
			generator.InsertPageBreak();

            //  Get executable path
            string strExecutablePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            //  Get document template path
            string strTemplatePath = strExecutablePath + @"\Templates\ModelerTemplate.dot";
            // Check if template exists
            if (System.IO.File.Exists(strTemplatePath) == false)
            {
                // Header and footer are set here only when the template file beside the executing
                // assembly is absent; when that file exists, this method sets neither.
                generator.SetPageHeader(project.Name);
                // The footer gets the page-number label and the "of" label, with an empty third
                // argument.
                generator.SetPageFooter(Messages.PageNumberLabel, Messages.PageNumberLabelOf, "");
            }
			// Set project documentation of extended settings
			setProjectDocumentation(project);
		}

		/// <summary>
		/// Closes the doucment
		/// </summary>
		private void closeHeader()
		{
			// The table of contents is updated before Close so that it covers every heading
			// written during generate; with the order reversed, the document would already be
			// closed.
			generator.UpdateTOC();
			generator.Close();
		}

        /// <summary>
        /// Private function to find limits of a rectangle
        /// </summary>
        /// <param name="element"></param>
        /// <param name="minx"></param>
        /// <param name="miny"></param>
        /// <param name="maxx"></param>
        /// <param name="maxy"></param>
        /// <param name="firstElement"></param>
        private void findRectangleLimits(GraphicalElement element, ref float minx, ref float miny, ref float maxx, ref float maxy, ref bool firstElement) 
        {
            // Each element reports its own rectangle, and the four limits are widened to cover it.
            RectangleF rect = element.GetRectangle();

            // The first element seeds all four limits from its own rectangle and clears the shared
            // flag, so the caller's zero starting values never enter the min/max comparisons.
            // Without this, a diagram placed entirely at positive coordinates would still report a
            // left and top edge of 0.
            if (firstElement)
            {
                firstElement = false;

                minx = rect.Left;
                miny = rect.Top;
                maxx = rect.Right;
                maxy = rect.Bottom;

                return;
            }

            // Later elements only push a limit outward: limits of 100..360 by 50..240 and a new
            // rectangle from 80,60 to 200,300 give 80..360 by 50..300.
            if (rect.Left < minx)
            {
                minx = rect.Left;
            }

            if (rect.Top < miny)
            {
                miny = rect.Top;
            }

            if (rect.Right > maxx)
            {
                maxx = rect.Right;
            }

            if (rect.Bottom > maxy)
            {
                maxy = rect.Bottom;
            }
        }

        /// <summary>
        /// Create the document for a particular diagram
        /// </summary>
        /// <param name="project">The project</param>
        /// <param name="diagram">The diagram</param>
        /// <param name="settings">Document's settings</param>
        private void generateDocumentationDiagram(Project project, BusinessProcessDiagram diagram, DocumentationSettings settings, Hashtable htImages)
        {
            // Check the diagrams
            if (settings != null && settings.Settings.Count > 0 && diagram != null && project != null)
            {
                //  Check the document settings of the diagram
                if (settings.Element is BusinessProcessDiagram)
                {
                    // When the settings carry their own diagram, it replaces the argument, so the
                    // heading, the image and all element positions describe that diagram.
                    diagram = (BusinessProcessDiagram)settings.Element;
                    // Open diagram
                    generator.OpenDiagram(diagram);
                    // The diagram heading, version and author, image, logo, description and custom
                    // properties are all written inside this diagram's open/close pair.
                    setDiagramDocumentation(project, diagram, htImages);
                    // Close diagram
                    generator.CloseDiagram();

                    // Check pools
                    bool hasMainPool = false;
                    // Check pools
                    foreach (ProcessDocSettings processSetting in settings.Settings)
                    {
                        // A settings list counts as having the main pool only when it holds a Pool
                        // entry flagged MainPool; subprocess entries are ignored by this scan.
                        if (processSetting.Process is Pool && ((Pool)processSetting.Process).MainPool == true)
                        {
                            hasMainPool = true;
                        }
                    }

                    // Compatibility with documentation settings filter
                    if (hasMainPool == false)
                    {
                        // Iterate for pools
                        foreach (Pool mainPool in diagram.Pools)
                        {
                            // Fallback for selections that leave out the main pool: the main pool
                            // still gets a process section when at least one of its custom
                            // property values has non-empty content, so that content still appears
                            // in the document.
                            if (mainPool.MainPool == true)
                            {
                                // Get pool's document settings
                                List<CustomPropertyValue> lCp = project.CustomProperties.ElementCustomProperties[mainPool.Id.Id] as List<CustomPropertyValue>;
                                // Check document settings
                                if (lCp != null)
                                {
                                    // Becomes true when any value has content; if every value has
                                    // empty or null content, it stays false and no section is
                                    // written.
                                    bool HasContent = false;
                                    // Iterate for documentation needed
                                    foreach (CustomPropertyValue cp in lCp)
                                    {
                                        // Check if this is included in the project documentation
                                        if (!String.IsNullOrEmpty(cp.Content))
                                        {
                                            // Project has content
                                            HasContent = true;
                                        }
                                    }

                                    // Check project's content
                                    if (HasContent == true)
                                    {
                                        // An unnamed main pool is given the localized main-pool
                                        // label on the model object itself, so the pool keeps that
                                        // name after generation.
                                        if (String.IsNullOrEmpty(mainPool.Name))
                                        {
                                            mainPool.Name = PropertiesStrings.MainPool;
                                        }
                                        // Open pool
                                        generator.OpenProcesses();
                                        // The false flag is the one used for pools, while embedded
                                        // subprocesses pass true; the last argument is the diagram
                                        // name.
                                        generator.OpenProcess(diagram.Id.Id.ToString(), mainPool.Id.Id.ToString(), false, diagram.Name);
                                        setProcessDocumentation(project, diagram, mainPool, htImages);
                                        generator.CloseProcess();
                                        generator.CloseProcesses();
                                    }
                                }

                            }

                        }
                    }

                    // Insert page break after the diagram
                    generator.InsertPageBreak();
                    // One tracker step per diagram section, taken after the page break that ends
                    // it.
                    this.updateTracker();
                }

                // Iterate for processes
                for (int i = 0; i < settings.Settings.Count; i++)
                {
                    ///  Get process document settings
                    ProcessDocSettings processSetting = settings.Settings[i];
                    /// Check process reference
                    if (processSetting.Process is Pool)
                    {
                        /// Get process reference
                        Pool pool = (Pool)processSetting.Process;
                        /// Open process
                        generator.OpenProcesses();
                        // Each pool entry gets its own Processes wrapper, opened here and closed
                        // only after its element list, so the elements sit inside the wrapper but
                        // outside the process block itself.
                        generator.OpenProcess(diagram.Id.Id.ToString(), pool.Id.Id.ToString(), false, diagram.Name);
                        /// Set the pool documentation
                        setProcessDocumentation(project, diagram, pool, htImages);
                        /// Insert line break
                        generator.InsertLineBreak();
                        /// Close process reference
                        generator.CloseProcess();

                        /// Check elements to document
                        if (processSetting.Elements.Count > 0)
                        {
                            //  Check if the document has one process
                            if (i > 0)
                            {
                                /// Insert page break
                                generator.InsertPageBreak();
                            }
                            // Open documentation elements
                            generator.OpenElements();
                            // The subprocess argument is null, so setElementDocumentation
                            // positions these elements against diagramBounds.
                            setElementsDocumentation(project, diagram, pool, null, processSetting.Elements);
                            // Close documentation elements
                            generator.CloseElements();
                        }
                        // The wrapper is closed whether or not an element list was written.
                        generator.CloseProcesses();

                        /// Update the progress tracker
                        this.updateTracker();
                    }
                    else if (processSetting.Process is EmbeddedSubProcess)
                    {
                        // Decides whether the subprocess image is written; a subprocess with no
                        // selected elements gets a title but no image.
                        bool haveElements = false;
                        /// Check elements to document
                        if (processSetting.Elements.Count > 0)
                        {
                            haveElements = true;
                        }
                        // Embedded subprocesses are wrapped twice, in Processes and
                        // EmbeddedSubprocesses, and both wrappers close before the element list,
                        // whereas a pool's element list stays inside its Processes wrapper.
                        generator.OpenProcesses();
                        generator.OpenEmbeddedSubprocesses();
                        // The subprocess bounds computed next must be set before
                        // setEmbeddedSubProcessDocumentation and setElementsDocumentation run,
                        // because both place shapes against subProcessBounds.
                        EmbeddedSubProcess embeddedSubprocess = (EmbeddedSubProcess)processSetting.Process;
                        /// Get subprocess's bounds
                        subProcessBounds = this.getElementsRectangle(embeddedSubprocess);
                        /// Get subprocess name
                        string subprocessName = string.Empty;
                        /// Get parent's subprocess
                        SubProcess parentSubProcess = diagram.GetParentSubProcess(embeddedSubprocess);
                        /// Check if the destination subprocess is inside other subprocess
                        if (parentSubProcess == null)
                        {
                            // A subprocess placed directly in the diagram names the diagram as its
                            // container; a nested one names its enclosing subprocess.
                            subprocessName = diagram.Name;
                        }
                        else
                        {
                            subprocessName = parentSubProcess.Name;
                        }

                        /// Open process
                        generator.OpenProcess(diagram.Id.Id.ToString(), processSetting.Process.Id.Id.ToString(), true, subprocessName);
                        /// Set diagram documentation
                        this.setEmbeddedSubProcessDocumentation(project, diagram, embeddedSubprocess, htImages, haveElements);
                        /// Set sub process documentation
                        this.setSubProcessDocumentation(project, embeddedSubprocess, diagram);
                        /// Close process
                        generator.CloseProcess();
                        // Closed in the reverse order of the two opens above, keeping the pairs
                        // nested.
                        generator.CloseEmbeddedSubprocesses();
                        generator.CloseProcesses();

                        /// Check elements to document
                        if (processSetting.Elements.Count > 0)
                        {
                            /// Check if the document has more processes
                            if (i > 0)
                            {
                                /// Insert page break
                                generator.InsertPageBreak();
                            }
                            /// Open documentation elements
                            generator.OpenElements();
                            // Passing the subprocess instead of a pool makes each element here use
                            // subProcessBounds and carry the subprocess id in OpenElement.
                            this.setElementsDocumentation(project, diagram, null, embeddedSubprocess, processSetting.Elements);
                            /// Close documentation elements
                            generator.CloseElements();
                        }

                        /// Update the progress tracker
                        this.updateTracker();
                    }

                }

            
            }
        }

        /// <summary>
        /// Function to obtain the size needed for the image, including all the graphical elements
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        private RectangleF getElementsRectangle(BusinessProcessDiagram diagram)
        {
            // A null diagram yields an empty rectangle at the origin, without the margin applied
            // below.
            if (diagram == null)
            {
                return new RectangleF();
            }

            // If the diagram has no pool, element or group, the flag stays set and these zeros are
            // used, which gives a 40 by 40 rectangle at -20,-20 after inflation.
            float minX = 0;
            float minY = 0;
            float maxX = 0;
            float maxY = 0;
            bool firstElement = true;


            /// Find diagram's bounds
            foreach (Pool pool in diagram.Pools)
            {
                // The main pool's own rectangle is left out and only its process elements count;
                // for every other pool, its whole rectangle is included.
                if (!pool.MainPool)
                {
                    this.findRectangleLimits(pool, ref minX, ref minY, ref maxX, ref maxY, ref firstElement);
                }
                // Lanes and milestones are not visited here; they count only through their pool's
                // rectangle, which is skipped for the main pool.
                foreach (GraphicalElement element in pool.ProcessRef.GraphicalElements)
                {
                    this.findRectangleLimits(element, ref minX, ref minY, ref maxX, ref maxY, ref firstElement);
                }
            }

            // Diagram-level groups widen the bounds too, so a group reaching past the elements is
            // still covered.
            foreach (Group group in diagram.Groups)
            {
                this.findRectangleLimits(group, ref minX, ref minY, ref maxX, ref maxY, ref firstElement);
            }

            // Inflate(20, 20) adds a 20-unit margin on every side: elements spanning 100,50 to
            // 360,240 give 100,50,260,190, which becomes 80,30,300,230.
            RectangleF rect = new RectangleF(minX, minY, maxX - minX, maxY - minY);
            rect.Inflate(20, 20);

            return rect;
        }

        /// <summary>
        /// Function to obtain the size needed for the image, including all the graphical elements
        /// </summary>
        /// <param name="subProcess"></param>
        /// <returns></returns>
        private RectangleF getElementsRectangle(EmbeddedSubProcess subProcess)
        {
            // A null subprocess yields an empty rectangle at the origin, without a margin.
            if (subProcess == null)
            {
                return new RectangleF();
            }

            float minX = 0;
            float minY = 0;
            float maxX = 0;
            float maxY = 0;
            bool firstElement = true;

            // Only the subprocess's own elements and groups count, not its outline, so positions
            // inside it are measured from the extent of its content.
            foreach (GraphicalElement element in subProcess.GraphicalElements)
            {
                this.findRectangleLimits(element, ref minX, ref minY, ref maxX, ref maxY, ref firstElement);
            }

            foreach (Group group in subProcess.Groups)
            {
                this.findRectangleLimits(group, ref minX, ref minY, ref maxX, ref maxY, ref firstElement);
            }

            // Same 20-unit margin on every side as the diagram version.
            RectangleF rect = new RectangleF(minX, minY, maxX - minX, maxY - minY);
            rect.Inflate(20, 20);

            return rect;
        }

        /// <summary>
        /// Create project documentation
        /// </summary>
		/// <param name="project">The project</param>
        private void setProjectDocumentation(Project project)
        {
            // Add document title
            generator.SetProjectTitle(project.Name);
        }

        /// <summary>
        /// Create diagram information in the document
        /// </summary>
        /// <param name="project">The project</param>
        /// <param name="diagram">The diagram</param>
        /// <param name="htImages">Image of diagram</param>
        private void setDiagramDocumentation(Project project, BusinessProcessDiagram diagram, Hashtable htImages)
        {
            // Add document title
            generator.SetDiagramTitle(diagram.Name);

            // Add version and author
            generator.SetDiagramVersionAndAuthor(Messages.VersionLabel, diagram.Version, Messages.AuthorLabel, diagram.Author);

            // Get the diagram's image
            Image imgDiagram = htImages[(diagram.Id).ToString()] as Image;
            // The image is looked up by the string form of the diagram id. Without an entry, no
            // image or logo is written, but the description and custom properties still are.
            if (imgDiagram != null)
            {
                // Each image is saved as a new JPEG named from the current tick count under the
                // temporary path, and the writer receives only that file name.
                string fileName = Project.TEMP_PATH + DateTime.Now.Ticks + ".jpg";
                // Check folder
                if (!Directory.Exists(Project.TEMP_PATH))
                {
                    // The temporary folder is created on demand, because any of the image writers
                    // may be the first to need it.
                    Directory.CreateDirectory(Project.TEMP_PATH);
                }
                // Save image
                imgDiagram.Save(fileName, ImageFormat.Jpeg);

                // Create the diagram title
                generator.SetDiagramImage(diagram.Id.ToString(), fileName, imgDiagram.Width);

                // The logo area is at least 500 wide and 200 high, and its height adds 50 to the
                // diagram bounds: bounds of 300 by 100 give 500 by 200, and bounds of 800 by 400
                // give 800 by 450.
                float width = (diagramBounds.Width > 500) ? diagramBounds.Width : 500;
                float height = (diagramBounds.Height + 50 > 200) ? diagramBounds.Height + 50 : 200;

                // Set the position of the PrireNor logo
                Bitmap image = Images.PoweredByPrireNorProcessModeler;
                // The logo size is read from the bundled bitmap so the box below matches the
                // picture.
                float imageWidth = image.Width;
                float imageHeight = image.Height;

                // The box ends 20 units left of the right edge. At the 200 minimum height, it ends
                // 10 units above that height; otherwise it starts 10 units above the height and
                // extends one logo height down. With a 100 by 20 logo, 500 by 200 gives 380,170 to
                // 480,190, and 800 by 450 gives 680,440 to 780,460.
                generator.SetPrireNorLogoGraphicalProperties(
                    width - imageWidth - 20,
                    height == 200 ? height - imageHeight - 10 : height - 10,
                    width - 20,
                    height == 200 ? height - 10 : height + imageHeight - 10,
                    Links.PrireNorUrl);
            }

            // Add diagram's description
            if (!String.IsNullOrEmpty(diagram.Documentation))
            {
                // The description block is written only when the diagram has documentation text.
                generator.OpenDescription();
                generator.SetDescription(Messages.DescriptionText, diagram.Documentation);
                generator.CloseDescription();
            }
            // Set the custom properties
            this.processDocumentation(diagram.Id.Id, project, false);
        }

        /// <summary>
        /// Create process information in the document
        /// </summary>
        /// <param name="pool">The process</param>
        /// <param name="diagram">The diagram owner</param>
        /// <param name="htImages">Image of diagram</param>
        /// <param name="diagram">The diagram</param>
        private void setProcessDocumentation(Project project, BusinessProcessDiagram diagram, Pool pool, Hashtable htImages)
        {
            // Get the process name
            string name = pool.Name;

            // Check if is a main pool
            if (String.IsNullOrEmpty(name))
            {
                // Only an unnamed main pool gets the localized fallback name; an unnamed ordinary
                // pool keeps its empty name.
                if (pool.MainPool)
                {
                    name = PropertiesStrings.MainPool;
                }
            }

            if (diagram != null && diagram.Pools.Count == 1)
            {
                // Get pool image
                string strImage = this.getElementImage(pool);
                // Add pool name
                generator.SetProcessTitle(name, strImage);
            }
            else
            {
                
                // Get pool image
                string strImage = this.getElementImage(pool);
                // Add pool name
                generator.SetProcessTitle(name, strImage);
            }

            // Check boundary visible
            if (pool.BoundaryVisible)
            {
                // Create the graphical diagram
                generator.SetGraphicalProperties(pool.GraphicalProperties.X - diagramBounds.X, pool.GraphicalProperties.Y - diagramBounds.Y, pool.GraphicalProperties.X + 50 - diagramBounds.X, pool.GraphicalProperties.Y + pool.GraphicalProperties.Height - diagramBounds.Y,
                    name, pool.GetType().ToString(), pool.Id.Id.ToString());
            }

            // Get the process's image
            Image imgProcess = htImages[(pool.Id).ToString()] as Image;
            // The pool image is keyed by pool.Id.ToString(), the same form used for diagram images
            // in setDiagramDocumentation.
            if (imgProcess != null)
            {
                // Same tick-named JPEG pattern as the diagram image, but no logo is placed for
                // pools.
                string fileName = Project.TEMP_PATH + DateTime.Now.Ticks + ".jpg";
                // Check folder
                if (!Directory.Exists(Project.TEMP_PATH))
                {
                    Directory.CreateDirectory(Project.TEMP_PATH);
                }
                // Save image
                imgProcess.Save(fileName, ImageFormat.Jpeg);

                // Create the diagram title
                generator.SetDiagramImage(pool.Id.ToString(), fileName, imgProcess.Width);
            }

            // Add object description
            if (!String.IsNullOrEmpty(pool.Documentation))
            {
                // Written only when the pool has documentation text.
                generator.OpenDescription();
                generator.SetDescription(Messages.DescriptionText, pool.Documentation);
                generator.CloseDescription();
            }

            // Add participant
            if (pool.ParticipantRef != null)
            {
                // The performers block is opened whenever the pool has a participant; if that
                // participant has neither an entity nor a role, the block is closed empty.
                generator.OpenPerformers();
                if (pool.ParticipantRef.EntityRef != null)
                {
                    // An entity takes precedence over a role when both are set.
                    generator.SetPerformers(Messages.PerformersText, pool.ParticipantRef.EntityRef.Name);
                }
                else if (pool.ParticipantRef.RoleRef != null)
                {
                    generator.SetPerformers(Messages.PerformersText, pool.ParticipantRef.RoleRef.Name);
                }

                generator.ClosePerformers();
            }

            // Set the custom properties
            this.processDocumentation(pool.Id.Id, project, false);

            // Get connectors of pool
            List<ConnectingObject> lConnectorsPool = CommandHelper.GetConnectors(diagram, pool.Id, false, true);
            // Check connectors exist
            if (lConnectorsPool != null && lConnectorsPool.Count > 0)
            {
                // Pool-level connectors follow the pool's custom properties; when GetConnectors
                // returns null or an empty list, no connector block is written.
                SetDocumentationConnectors(project, lConnectorsPool);
            }
        }

        /// <summary>
        /// Create embedded sub process information in the document
        /// </summary>
        /// <param name="project">The process that owns the elements</param>
        /// <param name="diagram">The diagram owner</param>
        /// <param name="subprocess">The subprocess</param>
        /// <param name="diagram">The diagram</param>
        /// <param name="htImages">Image of diagram</param>
        /// <param name="haveElements">Flag to know if diagram has elements</param>
        private void setEmbeddedSubProcessDocumentation(Project project, BusinessProcessDiagram diagram, EmbeddedSubProcess subprocess, Hashtable htImages, bool haveElements)
        {
            // The subprocess title is written with an empty icon path, whereas pools and elements
            // pass one from getElementImage.
            generator.SetProcessTitle(subprocess.Name, string.Empty);
            //set subporcess image
            if (haveElements)
            {
                // Looked up by subprocess.Id.ToString(), and only when haveElements is true, so a
                // subprocess with no selected elements gets its title alone.
                Image imgDiagram = htImages[(subprocess.Id).ToString()] as Image;
                if (imgDiagram != null)
                {
                    // Same tick-named JPEG pattern and on-demand folder creation as the diagram
                    // image.
                    string fileName = Project.TEMP_PATH + DateTime.Now.Ticks + ".jpg";
                    // Check folder
                    if (!Directory.Exists(Project.TEMP_PATH))
                    {
                        Directory.CreateDirectory(Project.TEMP_PATH);
                    }
                    // Save image
                    imgDiagram.Save(fileName, ImageFormat.Jpeg);

                    // Create the diagram image
                    generator.SetEmbeddedSubProcessImage(subprocess.Id.Id.ToString(), subprocess.Name, fileName, imgDiagram.Width);

                    // Same sizing rule as the diagram logo, but taken from subProcessBounds:
                    // bounds of 200 by 180 give an area of 500 by 230, so the logo starts 10 units
                    // above 230.
                    float width = (subProcessBounds.Width > 500) ? subProcessBounds.Width : 500;
                    float height = (subProcessBounds.Height + 50 > 200) ? subProcessBounds.Height + 50 : 200;

                    // Set the position of the PrireNor logo
                    Bitmap image = Images.PoweredByPrireNorProcessModeler;
                    float imageWidth = image.Width;
                    float imageHeight = image.Height;

                    // Placement follows the same two cases as the diagram logo, depending on
                    // whether the height is the 200 minimum.
                    generator.SetPrireNorLogoGraphicalProperties(
                        width - imageWidth - 20,
                        height == 200 ? height - imageHeight - 10 : height - 10,
                        width - 20,
                        height == 200 ? height - 10 : height + imageHeight - 10,
                        Links.PrireNorUrl);
                    
                }
            }   
            
            
        }

        /// <summary>
        /// Create elements information from a process in the document
        /// </summary>
        /// <param name="project">The process that owns the elements</param>
        /// <param name="pool">The process that owns the elements</param>
        /// <param name="elements">The elements</param>
        private void setElementsDocumentation(Project project, BusinessProcessDiagram diagram, Pool pool, EmbeddedSubProcess subprocess, List<GraphicalElement> elements)
        {
            // Add document title
            generator.SetElementsTitle(Messages.ProcessElementsText);
            // Elements are handed to setElementDocumentation in list order; types that method does
            // not document produce no output and no tracker step.
            foreach (GraphicalElement element in elements)
            {
                setElementDocumentation(project, diagram, element, subprocess);
            }
        }

        /// <summary>
        /// Create elements information from a process in the document
        /// </summary>
        /// <param name="project">The process that owns the elements</param>
        /// <param name="pool">The process that owns the elements</param>
		/// <param name="diagram">The diagram</param>
		private void setElementsDocumentation(Project project, BusinessProcessDiagram diagram, Pool pool, EmbeddedSubProcess subprocess)
		{
			// Add document title
			generator.SetElementsTitle(Messages.ProcessElementsText);
            // Check if it is a pool
            if (pool != null)
            {
                // This overload builds the list itself: lanes first, then every graphical element
                // of the pool's process; milestones are not visited on this path.
                foreach (Lane lane in pool.Lanes)
                {
                    setElementDocumentation(project, diagram, lane, subprocess);
                }

                foreach (GraphicalElement element in pool.ProcessRef.GraphicalElements)
                {
                    setElementDocumentation(project, diagram, element, subprocess);
                }
            }
            // Check if it is a subprocess
            else if (subprocess != null)
            {
                // For a subprocess, only its own graphical elements are visited.
                foreach (GraphicalElement element in subprocess.GraphicalElements)
                {
                    setElementDocumentation(project, diagram, element, subprocess);
                }
            }
		}

        /// <summary>
        /// Function to set element documentation
        /// </summary>
        /// <param name="project">The process that owns the element</param>
        /// <param name="diagram">The diagram</param>
        /// <param name="elem">The elemnt to document</param>
        /// <param name="subprocess">Embedded sub process (if exist)</param>
        private void setElementDocumentation(Project project, BusinessProcessDiagram diagram, GraphicalElement elem, EmbeddedSubProcess subprocess)
        {
            // Check element is an activity
            if (elem is FlowObject || elem is Lane || elem is DataObject || elem is Milestone)
            {
                // Get the activity name
                string name = string.Empty;
                // The name comes from whichever of the four accepted types the element is, with
                // FlowObject checked first; an empty name is later shown with the localized
                // default element name.
                if (elem is FlowObject)
                {
                    FlowObject activity = elem as FlowObject;
                    name = activity.Name;
                }
                else if (elem is Lane)
                {
                    Lane lane = elem as Lane;
                    name = lane.Name;
                }
                else if (elem is DataObject)
                {
                    DataObject data = elem as DataObject;
                    name = data.Name;
                }
                else if (elem is Milestone)
                {
                    Milestone milestone = elem as Milestone;
                    name = milestone.Name;
                }

                // Create a bounds rectangle
                RectangleF boundsRect = subprocess == null ? diagramBounds : subProcessBounds;
                

                // Open suprocess in documentation
                generator.OpenElement(diagram.Id.Id.ToString(), subprocess == null ? string.Empty : subprocess.Id.Id.ToString());
                // Get image of element type
                string strImage = this.getElementImage(elem);
                // Add activity name
                generator.SetElementTitle((String.IsNullOrEmpty(name) ? Messages.DefaultElementName : name), strImage);

                // Add graphical properties
                if (elem is Event)
                {
                    // Every shape below subtracts the X and Y of boundsRect, which is
                    // subProcessBounds when a subprocess was given and diagramBounds otherwise. An
                    // attached intermediate event passes its X and Y unchanged as the centre, with
                    // a fixed radius of 11. Other events use the centre of their box and half its
                    // width: a 36 by 36 box at 100,60 with bounds at 80,30 gives centre 38,48 and
                    // radius 18.
                    if (elem is IntermediateEvent && ((IntermediateEvent)elem).IsAttached == true)
                    {
                        // Add graphical properties of central point
                        generator.SetGraphicalProperties(
                            elem.GraphicalProperties.X - boundsRect.X,
                            elem.GraphicalProperties.Y - boundsRect.Y, 
                            11,
                            name,
                            elem.GetType().ToString(), elem.Id.Id.ToString());
                    }
                    else
                    {
                        // Add graphical properties of central point
                        generator.SetGraphicalProperties(
                            elem.GraphicalProperties.X + elem.GraphicalProperties.Width / 2 - boundsRect.X,
                            elem.GraphicalProperties.Y + elem.GraphicalProperties.Height / 2 - boundsRect.Y,
                            elem.GraphicalProperties.Width / 2,
                            name,
                            elem.GetType().ToString(), elem.Id.Id.ToString());
                    }
                    
                }
                else if (elem is Lane)
                {
                    // Lane element
                    Lane lane = (Lane)elem;
                    // The lane's X and Y are added to its parent pool's position, so lane
                    // coordinates are read as relative to the pool; the shape is a strip 30 wide
                    // at the lane's left edge, over the lane's full height. A lane without a
                    // parent pool gets no graphical properties.
                    if (lane.ParentPool != null)
                    {
                        // Get pool's graphical properties
                        GraphicalProperties gProps = lane.ParentPool.GraphicalProperties;
                        // Add graphical properties of rectangle
                        generator.SetGraphicalProperties(
                            elem.GraphicalProperties.X + gProps.X - boundsRect.X,
                            elem.GraphicalProperties.Y + gProps.Y - boundsRect.Y,
                            elem.GraphicalProperties.X + gProps.X - boundsRect.X + 30, // Default Lane width 
                            elem.GraphicalProperties.Y + gProps.Y - boundsRect.Y + elem.GraphicalProperties.Height,
                            name,
                            elem.GetType().ToString(), elem.Id.Id.ToString());
                    }

                }
                else if (elem is Milestone)
                {
                    // Milestone element
                    Milestone milestone = (Milestone)elem;
                    // A milestone is placed at the top of its parent pool, using its own X and
                    // width offset by the pool's X, with a fixed height of 30; a milestone without
                    // a parent pool gets no graphical properties.
                    if (milestone.ParentPool != null)
                    {
                        // Get pool's graphical properties
                        GraphicalProperties gProps = milestone.ParentPool.GraphicalProperties;
                        // Add graphical properties of rectangle
                        generator.SetGraphicalProperties(
                            elem.GraphicalProperties.X + gProps.X - boundsRect.X,
                            gProps.Y - boundsRect.Y,
                            elem.GraphicalProperties.X + gProps.X - boundsRect.X + elem.GraphicalProperties.Width,
                            gProps.Y - boundsRect.Y + 30, // Default Milestone height
                            name,
                            elem.GetType().ToString(), elem.Id.Id.ToString());
                    }

                }
                else if (elem is Gateway)                
                {
                    // Add graphical properties for diamond
                    generator.SetGraphicalProperties(
                        elem.GraphicalProperties.X - boundsRect.X, 
                        elem.GraphicalProperties.Y + elem.GraphicalProperties.Height / 2 - boundsRect.Y, 
                        elem.GraphicalProperties.X + elem.GraphicalProperties.Width / 2 - boundsRect.X,
                        elem.GraphicalProperties.Y - boundsRect.Y,
                        elem.GraphicalProperties.X + elem.GraphicalProperties.Width - boundsRect.X,
                        elem.GraphicalProperties.Y + elem.GraphicalProperties.Height / 2 - boundsRect.Y,
                        elem.GraphicalProperties.X + elem.GraphicalProperties.Width / 2 - boundsRect.X,
                        elem.GraphicalProperties.Y + elem.GraphicalProperties.Height - boundsRect.Y,
                        name,
                        elem.GetType().ToString(), elem.Id.Id.ToString());
                }
                else if (elem is ReusableSubProcess || elem is ReferenceSubProcess)
                {
                    // Check subprocess type
                    string destDiagram = string.Empty;
                    // Check reusable
                    if (elem is ReusableSubProcess)
                    {
                        // For a reusable subprocess, the linked diagram's name becomes the
                        // destination. With no linked diagram, and for every reference subprocess,
                        // the destination keeps its initial non-null value, which still selects
                        // the call with a destination in setSubprocessGraphicalProperties.
                        ReusableSubProcess reusableSubProcess = elem as ReusableSubProcess;
                        if (reusableSubProcess.DiagramRef != null)
                        {
                            destDiagram = reusableSubProcess.DiagramRef.Name;
                        }
                    }
                    // Set subprocess properties
                    setSubprocessGraphicalProperties((SubProcess)elem, boundsRect, name, destDiagram);
                }
                else if (elem is EmbeddedSubProcess)
                {
                    // Set subprocess properties
                    setSubprocessGraphicalProperties((SubProcess)elem, boundsRect, name, null);
                }
                else
                {
                    // Add graphical properties of rectangle
                    generator.SetGraphicalProperties(
                        elem.GraphicalProperties.X - boundsRect.X,
                        elem.GraphicalProperties.Y - boundsRect.Y,
                        elem.GraphicalProperties.X + elem.GraphicalProperties.Width - boundsRect.X,
                        elem.GraphicalProperties.Y + elem.GraphicalProperties.Height - boundsRect.Y,
                        name,
                        elem.GetType().ToString(), elem.Id.Id.ToString());
                }

                // Add object description
                if (!String.IsNullOrEmpty(elem.Documentation))
                {
                    // Written only when the element has documentation text, in the same three-call
                    // pattern used for diagrams and pools.
                    generator.OpenDescription();
                    generator.SetDescription(Messages.DescriptionText, elem.Documentation);
                    generator.CloseDescription();
                }

                // Get the activity's performers
                if (elem is Activity)
                {
                    // Performer names are gathered from participant ids. Ids that find no
                    // participant, or a participant with neither an entity nor a role, add
                    // nothing, and an entity name wins over a role name.
                    string performers = string.Empty;
                    Activity activity = elem as Activity;
                    foreach (string idParticipant in activity.Performers)
                    {
                        Participant performer = project.GetParticipant(idParticipant);
                        if (performer != null)
                        {
                            if (performer.EntityRef != null)
                            {
                                performers += performer.EntityRef.Name + ", ";
                            }
                            else if (performer.RoleRef != null)
                            {
                                performers += performer.RoleRef.Name + ", ";
                            }
                        }
                    }

                    if (performers.Length > 0)
                    {
                        // Each name is followed by ", ", so the last two characters are removed:
                        // "Sales, Finance, " becomes "Sales, Finance". When no names were found,
                        // the whole performers block is skipped.
                        performers = performers.Remove(performers.Length - 2, 2);
                        generator.OpenPerformers();
                        generator.SetPerformers(Messages.PerformersText, performers);
                        generator.ClosePerformers();
                    }
                }

                // Set the custom properties
                this.processDocumentation(elem.Id.Id, project, false);

                // Set the BPMN documentation
                this.SetBPMNDocumentation(elem);

                // Check the element is not a gateway
                if (!(elem is DataBasedGateway) && !(elem is InclusiveGateway))
                {
                    // Get the element connectors
                    List<ConnectingObject> lConnectors = CommandHelper.GetConnectors(diagram, elem.Id, false, true);
                    // Connectors are listed for every documented element except data-based and
                    // inclusive gateways; a null or empty result writes nothing.
                    if (lConnectors != null && lConnectors.Count > 0)
                    {
                     SetDocumentationConnectors(project, lConnectors);   
                    }

                    
                }

                // A line break ends every element entry before CloseElement, and the tracker then
                // advances one step for each element written.
                generator.InsertLineBreak();

                // Close activity in documentation
                generator.CloseElement();

                /// Update the progress tracker
                this.updateTracker();

            }
        }

        /// <summary>
        /// Set the documentation of the subprocess
        /// </summary>
        /// <param name="project">The project owner</param>
        /// <param name="elem">The elemnt to document</param>
        /// <param name="diagram">The diagram</param>
        private void setSubProcessDocumentation(Project project, GraphicalElement elem, BusinessProcessDiagram diagram)
        {
            // Check element is an activity
            if (elem is FlowObject)
            {
                // Open suprocess in documentation
                generator.OpenElement(diagram.Id.Id.ToString(), elem.Id.Id.ToString());

                // Add object description
                if (!String.IsNullOrEmpty(elem.Documentation))
                {
                    // This entry uses the subprocess id as its second id and carries no title,
                    // icon or shape, only the description, performers and custom properties,
                    // written under the same rules as in setElementDocumentation.
                    generator.OpenDescription();
                    generator.SetDescription(Messages.DescriptionText, elem.Documentation);
                    generator.CloseDescription();
                }
                
                // Get the activity's performers
                if (elem is Activity)
                {
                    // Same performer collection as in setElementDocumentation, including trimming
                    // the trailing ", ".
                    string performers = string.Empty;
                    Activity activityTask = elem as Activity;
                    foreach (string idParticipant in activityTask.Performers)
                    {
                        Participant performer = project.GetParticipant(idParticipant);
                        if (performer != null)
                        {
                            if (performer.EntityRef != null)
                            {
                                performers += performer.EntityRef.Name + ", ";
                            }
                            else if (performer.RoleRef != null)
                            {
                                performers += performer.RoleRef.Name + ", ";
                            }
                        }
                    }

                    if (performers.Length > 0)
                    {
                        performers = performers.Remove(performers.Length - 2, 2);
                        generator.OpenPerformers();
                        generator.SetPerformers(Messages.PerformersText, performers);
                        generator.ClosePerformers();
                    }
                }

                // Set the custom properties
                this.processDocumentation(elem.Id.Id, project, false);

                // Unlike setElementDocumentation, this writes no connectors, no BPMN details and
                // no tracker step; generateDocumentationDiagram advances the tracker once for the
                // whole subprocess.
                generator.InsertLineBreak();

                // Close activity in documentation
                generator.CloseElement();

            }
        }

        /// <summary>
        /// Function to set subprocess graphical properties depending on the subprocess type
        /// </summary>
        /// <param name="subProcess"></param>
        /// <param name="boundsRect"></param>
        /// <param name="name"></param>
        /// <param name="destDiagram"></param>
        private void setSubprocessGraphicalProperties(SubProcess subProcess, RectangleF boundsRect, string name, string destDiagram)
        {
            // Expanded subprocesses use their expanded size: a subprocess at 200,100 with an
            // expanded size of 300 by 150 and bounds at 80,30 gives a box from 120,70 to 420,220.
            GraphicalProperties graphProps = subProcess.GraphicalProperties;
            float width = graphProps.Expanded ? graphProps.ExpandedWidth : graphProps.Width;
            // A null destination, passed for embedded subprocesses, selects the seven-argument
            // call; any other value, including the initial value kept for reference subprocesses,
            // selects the call that also carries the target diagram name.
            float height = graphProps.Expanded ? graphProps.ExpandedHeight : graphProps.Height;

            // Check destination diagram
            if (destDiagram == null)
            {
                // Add graphical properties
                generator.SetGraphicalProperties(
                                            graphProps.X - boundsRect.X,
                                            graphProps.Y - boundsRect.Y,
                                            graphProps.X + width - boundsRect.X,
                                            graphProps.Y + height - boundsRect.Y,
                                            name,
                                            subProcess.GetType().ToString(),
                                            subProcess.Id.Id.ToString());
            }
            else
            {
                // Add graphical properties
                generator.SetGraphicalProperties(
                                            graphProps.X - boundsRect.X,
                                            graphProps.Y - boundsRect.Y,
                                            graphProps.X + width - boundsRect.X,
                                            graphProps.Y + height - boundsRect.Y,
                                            name,
                                            subProcess.GetType().ToString(),
                                            subProcess.Id.Id.ToString(),
                                            destDiagram);
            }
        }

        /// <summary>
        /// Set participants information in the document
        /// </summary>
        /// <param name="project">The project</param>
        private void setParticipants(Project project)
        {
            // Add title if is not empty
            if (project.Participants.Count > 0)
            {
                // The title is written only when there is at least one participant, while the
                // open/close pair around this method in generate is written either way.
                generator.SetParticipantsTitle(Messages.DiagramParticipantsText);
            }

            foreach (Participant participant in project.Participants)
            {
                generator.OpenParticipant();
                //name and type
                string name;
                string type;
                // Any participant type other than Entity is read through its role, so such
                // participants are expected to have RoleRef set.
                if (participant.ParticipantType == ParticipantType.Entity)
                {
                    name = participant.EntityRef.Name;
                    type = Messages.EntityText;
                }
                else
                {
                    name = participant.RoleRef.Name;
                    type = Messages.RoleText;
                }

                // Name, localized type label and the participant's own documentation are written
                // together inside that participant's open/close pair.
                generator.SetParticipantDoocumentation(name, type, participant.Documentation);
                generator.CloseParticipant();
            }

        }

        /// <summary>
        /// Function to obtain the image path of a diagram element
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        private string getElementImage(GraphicalElement elem)
        {
            // The type checks run in the order shown. Within tasks, subprocesses and gateways, a
            // subtype not listed leaves no image chosen, and events are recognised only in the
            // final branch.
            string imageFile;
            string name = string.Empty;
            Image image = null;

            // Check the element type
            if (elem is Pool)
            {
                image = ShapeTypeImages.Pool_24;
                name = "Pool_24";
            }
            else if (elem is Lane)
            {
                image = ShapeTypeImages.Lane_24;
                name = "Lane_24";
            }
            else if (elem is DataObject)
            {
                image = ShapeTypeImages.Data_Object_24;
                name = "Data_Object_24";
            }
            else if (elem is Milestone)
            {
                image = ShapeTypeImages.Milestone_24;
                name = "Milestone_24";
            }
            else if (elem is Task)
            {
                if (elem is NoneTask)
                {
                    image = ShapeTypeImages.Task_None_24;
                    name = "Task_None_24";
                }
                else if (elem is UserTask)
                {
                    image = ShapeTypeImages.Task_User_24;
                    name = "Task_User_24";
                }
                else if (elem is ServiceTask)
                {
                    image = ShapeTypeImages.Task_Service_24;
                    name = "Task_Service_24";
                }
                else if (elem is ReceiveTask)
                {
                    image = ShapeTypeImages.Task_Receive_24;
                    name = "Task_Receive_24";
                }
                else if (elem is SendTask)
                {
                    image = ShapeTypeImages.Task_Send_24;
                    name = "Task_Send_24";
                }
                else if (elem is ScriptTask)
                {
                    image = ShapeTypeImages.Task_Script_24;
                    name = "Task_Script_24";
                }
                else if (elem is ManualTask)
                {
                    image = ShapeTypeImages.Task_Manual_24;
                    name = "Task_Manual_24";
                }
                else if (elem is ReferenceTask)
                {
                    image = ShapeTypeImages.Task_Reference_24;
                    name = "Task_Reference_24";
                }
            }
            else if (elem is SubProcess)
            {
                if (elem is EmbeddedSubProcess)
                {
                    image = ShapeTypeImages.SubProcess_Embedded_24;
                    name = "SubProcess_Embedded_24";
                }
                else if (elem is ReusableSubProcess)
                {
                    image = ShapeTypeImages.SubProcess_Reusable_24;
                    name = "SubProcess_Reusable_24";
                }
                else if (elem is ReferenceSubProcess)
                {
                    image = ShapeTypeImages.SubProcess_Reference_24;
                    name = "SubProcess_Reference_24";
                }
            }
            else if (elem is Gateway)
            {
                if (elem is DataBasedGateway)
                {
                    image = ShapeTypeImages.Gateway_Data_Based_24;
                    name = "Gateway_Data_Based_24";
                }
                else if (elem is EventBasedGateway)
                {
                    image = ShapeTypeImages.Gateway_Event_Based_24;
                    name = "Gateway_Event_Based_24";
                }
                else if (elem is InclusiveGateway)
                {
                    image = ShapeTypeImages.Gateway_Inclusive_24;
                    name = "Gateway_Inclusive_24";
                }
                else if (elem is ComplexGateway)
                {
                    image = ShapeTypeImages.Gateway_Complex_24;
                    name = "Gateway_Complex_24";
                }
                else if (elem is ParallelGateway)
                {
                    image = ShapeTypeImages.Gateway_Parallel_24;
                    name = "Gateway_Parallel_24";
                }
            }
            else
            {
                if (elem is StartEvent)
                {
                    StartEvent startEvent = elem as StartEvent;
                    // Start events pick their icon from the trigger's detail type; types with no
                    // case here get the plain start icon.
                    EventDetailType elementType = startEvent.Trigger.EventDetailType;

                    switch (elementType)
                    {
                        case EventDetailType.Message:
                            image = ShapeTypeImages.Start_Message_24;
                            name = "Start_Message_24";
                            break;
                        case EventDetailType.Timer:
                            image = ShapeTypeImages.Start_Timer_24;
                            name = "Start_Timer_24";
                            break;
                        case EventDetailType.Conditional:
                            image = ShapeTypeImages.Start_Conditional_24;
                            name = "Start_Conditional_24";
                            break;
                        case EventDetailType.Signal:
                            image = ShapeTypeImages.Start_Signal_24;
                            name = "Start_Signal_24";
                            break;
                        case EventDetailType.Multiple:
                            image = ShapeTypeImages.Start_Multiple_24;
                            name = "Start_Multiple_24";
                            break;
                        default:
                            image = ShapeTypeImages.Start_24;
                            name = "Start_24";
                            break;
                    }
                }
                else if (elem is EndEvent)
                {
                    EndEvent endEvent = elem as EndEvent;
                    // End events switch on the result's detail type rather than on a trigger, with
                    // their own set of cases and the plain end icon as the default.
                    EventDetailType elementType = endEvent.Result.EventDetailType;

                    switch (elementType)
                    {
                        case EventDetailType.Message:
                            image = ShapeTypeImages.End_Message_24;
                            name = "End_Message_24";
                            break;
                        case EventDetailType.Error:
                            image = ShapeTypeImages.End_Error_24;
                            name = "End_Error_24";
                            break;
                        case EventDetailType.Cancel:
                            image = ShapeTypeImages.End_Cancel_24;
                            name = "End_Cancel_24";
                            break;
                        case EventDetailType.Compensate:
                            image = ShapeTypeImages.End_Compensate_24;
                            name = "End_Compensate_24";
                            break;
                        case EventDetailType.Signal:
                            image = ShapeTypeImages.End_Signal_24;
                            name = "End_Signal_24";
                            break;
                        case EventDetailType.Terminate:
                            image = ShapeTypeImages.End_Terminate_24;
                            name = "End_Terminate_24";
                            break;
                        case EventDetailType.Multiple:
                            image = ShapeTypeImages.End_Multiple_24;
                            name = "End_Multiple_24";
                            break;
                        default:
                            image = ShapeTypeImages.End_24;
                            name = "End_24";
                            break;
                    }
                }
                else if (elem is IntermediateEvent)
                {
                    IntermediateEvent intermediateEvent = elem as IntermediateEvent;
                    // Intermediate events switch on the trigger as start events do, and fall back
                    // to the plain intermediate icon.
                    switch (intermediateEvent.Trigger.EventDetailType)
                    {
                        case EventDetailType.Message:
                            image = ShapeTypeImages.Intermediate_Event_Message_24;
                            name = "Intermediate_Event_Message_24";
                            break;
                        case EventDetailType.Timer:
                            image = ShapeTypeImages.Intermediate_Event_Timer_24;
                            name = "Intermediate_Event_Timer_24";
                            break;
                        case EventDetailType.Error:
                            image = ShapeTypeImages.Intermediate_Event_Error_24;
                            name = "Intermediate_Event_Error_24";
                            break;
                        case EventDetailType.Cancel:
                            image = ShapeTypeImages.Intermediate_Event_Cancel_24;
                            name = "Intermediate_Event_Cancel_24";
                            break;
                        case EventDetailType.Compensate:
                            image = ShapeTypeImages.Intermediate_Event_Compensate_24;
                            name = "Intermediate_Event_Compensate_24";
                            break;
                        case EventDetailType.Conditional:
                            image = ShapeTypeImages.Intermediate_Event_Conditional_24;
                            name = "Intermediate_Event_Conditional_24";
                            break;
                        case EventDetailType.Link:
                            image = ShapeTypeImages.Intermediate_Event_Link_24;
                            name = "Intermediate_Event_Link_24";
                            break;
                        case EventDetailType.Signal:
                            image = ShapeTypeImages.Intermediate_Event_Signal_24;
                            name = "Intermediate_Event_Signal_24";
                            break;
                        case EventDetailType.Multiple:
                            image = ShapeTypeImages.Intermediate_Event_Multiple_24;
                            name = "Intermediate_Event_Multiple_24";
                            break;
                        default:
                            image = ShapeTypeImages.Intermediate_Event_24;
                            name = "Intermediate_Event_24";
                            break;
                    }
                }
            }

            // Icons are cached by name in the temporary folder: an existing file is reused without
            // being rewritten, so each icon is saved at most once there. When no image was chosen
            // nothing is saved, but the path is still returned.
            imageFile = Project.TEMP_PATH + name + ".jpg";
            if (!File.Exists(imageFile))
            {
                if (image != null)
                {
                    // Created on demand, as in the image writers, since an icon may be the first
                    // file written to the folder.
                    if (!Directory.Exists(Project.TEMP_PATH))
                    {
                        Directory.CreateDirectory(Project.TEMP_PATH);
                    }

                    image.Save(imageFile, ImageFormat.Jpeg);
                }
            }
            return imageFile;
        }

		/// <summary>
		/// Create the custom properties information of an element in the document
		/// </summary>
        /// <param name="id">The element id</param>
        /// <param name="project">The project</param>
        /// <param name="indent">Flag for connector callings</param>
        private void processDocumentation(Guid id, Project project, bool indent)
        {
            // Get the element's custom properties
            List<CustomPropertyValue> lCp = (List<CustomPropertyValue>)project.CustomProperties.ElementCustomProperties[id];
            // Elements with no custom property list write nothing, not even the surrounding
            // documentation-elements block.
            if (lCp != null)
            {
                // Open custom properties elements
                generator.OpenDocumentationElements();
                // Add each custom property
                foreach (CustomPropertyValue cp in lCp)
                {
                    // Get custom property
                    CustomProperty cProp = project.CustomProperties.getCustomProperty(cp.CustomPropertyId);
                    // Values whose property definition cannot be found are skipped entirely, with
                    // no open/close pair.
                    if (cProp != null)
                    {
                        //Open documentation element
                        if (indent)
                        {
                            // The indent flag, passed as true only from
                            // SetDocumentationConnectors, switches each property to indented text
                            // and is also passed on to SetElementDocumentation.
                            generator.OpenIndentText();
                        }
                        else
                        {
                            generator.OpenDocumentationElement();
                        }

                        // Get custom property's name
                        string name = cProp.Name;
                        // Get custom property's description
                        string desc = cProp.Description;
                        // Get custom property's content
                        string content = cp.Content;

                        // Empty or null content writes nothing, but the element is still opened
                        // and closed.
                        if(!String.IsNullOrEmpty(content))
                        {
                            // Hyperlink, attachment and document properties are all written as a
                            // hyperlink named after the property; image properties are written
                            // with name, description and content together.
                            if(cProp.CustomPropertyType == CustomPropertyType.Hyperlink || cProp.CustomPropertyType == CustomPropertyType.Attachment)
                            {
                                // Sets the hyperlink
                                if (content != null)
                                {
                                    generator.SetHyperlink(name, content);
                                } 
                            }
                            else if (cProp.CustomPropertyType == CustomPropertyType.Image)
                            {
                                // Sets the image
                                if (content != null)
                                {
                                    generator.SetElementDocumentationWithImage(name, desc, content);
                                }
                            }
                            else if (cProp.CustomPropertyType == CustomPropertyType.Document)
                            {
                                // Sets the hyperlink
                                if (content != null)
                                {
                                    generator.SetHyperlink(name, content);
                                }
                            }
                            else
                            {
                                // Lookup - delete the separator character
                                if (cProp.CustomPropertyType == CustomPropertyType.Lookup)
                                {
                                    // Lookup values drop every separator: "a|b" becomes "ab".
                                    content = content.Replace("|", "");
                                }

                                //Template - delete the extra character
                                if (cProp.CustomPropertyType == CustomPropertyType.Template)
                                {
                                    // Template values turn each separator into "; " and then drop
                                    // one trailing "; ": "a|b|" becomes "a; b; " and then "a; b".
                                    content = content.Replace("|", "; ");
                                    if (content.EndsWith("; "))
                                    {
                                        content = content.Remove(content.Length - 2, 2);
                                    }
                                }

                                // Create the custom property
                                if (content != null)
                                {
                                    // Any other property type is written as text: name,
                                    // description and the cleaned content.
                                    generator.SetElementDocumentation(name, desc, content, indent);
                                }
                            }
                        }

                        // Close custom property
                        if (indent)
                        {
                            // The close call is chosen by the same flag as the open call above, so
                            // the pairs stay balanced even when no content was written.
                            generator.CloseIndentText();
                        }
                        else
                        {
                            generator.CloseDocumentationElement();
                        }

                    }
                }

                // Close custom proeprties
                generator.CloseDocumentationElements();

            }
        }

        /// <summary>
        /// Function to identify when the connector have value for documentation
        /// </summary>
        /// <param name="connector"></param>
        /// <returns></returns>
        private bool HaveValueConnectors(ConnectingObject connector)
        {
            // Only sequence flows can have a value here; a null connector or any other connector
            // type returns false.
            if (connector != null && connector is SequenceFlow)
            {
                // A sequence flow has a value for every condition type except None, so default
                // flows count as well.
                if (((SequenceFlow)connector).ConditionType == ConditionType.None)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Function to set the documentation from the element's connectors and SequenceFlow's Value
        /// </summary>
        /// <param name="project"></param>
        /// <param name="connectors"></param>
        private void SetDocumentationConnectors(Project project, List<ConnectingObject> connectors)
        {
            // A connector appears in the output when it has a non-empty custom property list or is
            // a sequence flow with a condition; connectors with neither are skipped.
            if (connectors != null && connectors.Count > 0)
            {
                // Shared across the loop, so the connectors heading is written once, just before
                // the first connector that produces output, and not at all if none does.
                bool haveDocumentation = false;

                // Iterate for connects
                foreach (ConnectingObject connect in connectors)
                {
                    // Reset for each connector, so a connector with both custom properties and a
                    // condition gets only one title.
                    bool titleAdd = false;                                       
                    //Get the connector's custom properties
                    List<CustomPropertyValue> lCp = project.CustomProperties.ElementCustomProperties[connect.Id.Id] as List<CustomPropertyValue>;
                    // Check document settings
                    if (lCp != null && lCp.Count > 0)
                    {
                        // Check if documentation is added
                        if (!haveDocumentation)
                        {
                            // Open Title
                            generator.OpenTitle();
                            // This heading opens the connector list and is written once per call.
                            generator.SetTitle(Messages.Connectors);
                            generator.CloseTitle();
                            haveDocumentation = true;
                        }

                        // Open Title
                        generator.OpenTitle();
                        // Unnamed connectors get the localized default connector label.
                        generator.SetTitle(String.IsNullOrEmpty(connect.Name) ? Messages.Connector : connect.Name);
                        generator.CloseTitle();
                        titleAdd = true;    

                        // Iterate for documentation needed
                        processDocumentation(connect.Id.Id, project, true);
                        
                    }

                    /// Check if connector has Value
                    if (connect is SequenceFlow && this.HaveValueConnectors(connect))
                    {
                        // Check if documentation is added
                        if (!haveDocumentation)
                        {
                            // Open Title
                            generator.OpenTitle();
                            // Same one-time heading as above, reached when the first connector
                            // with output has a condition but no custom properties.
                            generator.SetTitle(Messages.Connectors);
                            generator.CloseTitle();
                            haveDocumentation = true;
                        }                        

                        // Check if Title is not add
                        if (!titleAdd)
                        {
                            // Open Title
                            generator.OpenTitle();
                            // The title is written here only when the custom-property branch above
                            // has not already written it for this connector.
                            generator.SetTitle(String.IsNullOrEmpty(connect.Name) ? Messages.Connector : connect.Name);
                            generator.CloseTitle();
                        }

                        // Add documentation
                        this.SetBPMNDocumentation(connect);

                    }
                }

            }

        }

        /// <summary>
        /// Function to return the value of timer cycle dor documentation
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetTimerCycleValue(string value)
        {
            /// Variable to store the return value
            string strReturn = string.Empty;

            /// Split connnector's value
            string[] valueSplited = value.Split(' ');

            /// Check value is splited correctly
            if (valueSplited != null && valueSplited.Length == 2)
            {
                // The value must split into exactly two space-separated parts: the first is kept
                // as it is, and the second is mapped through the timer-cycle enum to its display
                // text. Any other number of parts, such as one word or three, returns an empty
                // string.
                strReturn = valueSplited[0] + " " + EnumStrings.GetTimerCycle(EnumStrings.GetTimerCycleFromString(valueSplited[1]));
            }

            /// Return value
            return strReturn;

        }

        /// <summary>
        /// Function to set documentation description for element
        /// </summary>
        /// <param name="title"></param>
        /// <param name="text"></param>
        private void SetDescription(string title, string text)
        {
            // Add object description
            generator.OpenDescription();
            // Wraps one description in its own open/close pair, the same three calls the section
            // writers make inline.
            generator.SetDescription(title, text);
            generator.CloseDescription();
        }

        /// <summary>
        /// Function to set documentation attributes connector
        /// </summary>
        /// <param name="elem"></param>
        private void SetAttributesConnectingObject(ConnectingObject elem)
        {
            // Writes nothing for a null connector or one that is not a sequence flow.
            if (elem != null && elem is SequenceFlow)
            {
                SequenceFlow sequence = (SequenceFlow)elem;
                /// If is default sequence
                if (sequence.ConditionType == ConditionType.Default)
                {
                    // For a default flow, two indented lines are written: the condition-type
                    // label, then the display text of the condition type.
                    generator.OpenIndentText();
                    generator.SetTextWithTab(PropertiesStrings.ConditionType, 1, 1);
                    generator.CloseIndentText();

                    generator.OpenIndentText();
                    generator.SetTextWithTab(EnumStrings.GetConditionType(sequence.ConditionType), 0, 1);
                    generator.CloseIndentText();

                }

                // Add condition manual
                if (sequence.ConditionType == ConditionType.Condition && sequence.ConditionExpression != null && !String.IsNullOrEmpty(sequence.ConditionExpression.ExpressionBody))
                {
                    // For a conditional flow, the label and the expression body are written only
                    // when an expression exists and its body is not empty; other condition types
                    // write nothing.
                    generator.OpenIndentText();
                    generator.SetTextWithTab(PropertiesStrings.Condition, 1, 1);
                    generator.CloseIndentText();

                    generator.OpenIndentText();
                    generator.SetTextWithTab(sequence.ConditionExpression.ExpressionBody, 0, 1);
                    generator.CloseIndentText();
                }

            }
        }

        /// <summary>
        /// Function to update the progress tracker
        /// </summary>
        private void updateTracker()
        {
            /// Update the progress tracker
            if (generator.ProgressTracker != null)
            {
                // Each call advances the tracker by exactly one; when no tracker is set, no
                // progress is recorded.
                generator.ProgressTracker.Value += 1;
            }
        }
	}
}
