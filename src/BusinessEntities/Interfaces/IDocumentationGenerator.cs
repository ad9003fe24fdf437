/*
 * Declares what a documentation format implements: output settings and a progress tracker, a
 * document lifecycle ending in Close or ForceClose, page furniture such as the front page, table
 * of contents, header and footer, and setters for titles, images, texts and hyperlinks. Every
 * section member starting with Open has a Close counterpart of the same name, from diagrams and
 * processes down to titles and indented text, so a caller has to pair them.
 */
using System;
using System.Collections;
using PrireNor.PM.BPMN;

namespace PrireNor.PM.BusinessEntities.Interfaces
{
	/// <summary>
	/// One output format of the documentation. DocumentationGenerator walks the project and calls
	/// these members in document order, from Open to Close, then Publish.
	/// </summary>
	public interface IDocumentationGenerator
	{
		string ExportPath { get; set; }
		string DocLibrary { get; set; }
		IProgressTracker ProgressTracker { get; set; }
		DateTime PublishDate { get; set; }

		/// <summary>
		/// htImages holds the images keyed by the Id text of each diagram, pool or embedded
		/// subprocess, as the Identifier comment says.
		/// </summary>
		void Open(Project project, Hashtable htImages, string filePath);
		void Close();
		void ForceClose();
		void Publish(string server, string user, string password);

		void BuildFrontPage(string productName);
		void CreateTOC(string tableOfContentsLabel);
		void UpdateTOC();
		void SetPageHeader(string headerText);
		void SetPageFooter(string pageNumberLabel, string pageNumberLabelOf, string footerText);
		void InsertLineBreak();
		void InsertPageBreak();

		void SetProjectTitle(string text);
		void SetDiagramTitle(string text);
		/// <summary>
		/// Images are handed over as file paths with an integer width; the id string names the
		/// diagram or subprocess they belong to.
		/// </summary>
		void SetDiagramImage(string id, string imgFilePath, int imgWidth);
		void SetEmbeddedSubProcessImage(string embSubProcId, string embSubProcName, string imgSubProcFilePath, int imgWidth);
		void SetDiagramVersionAndAuthor(string versionLabel, string version, string authorLabel, string author);
		void SetProcessTitle(string text, string imgFilePath);
		void SetElementsTitle(string text);
		void SetElementTitle(string text, string imgFilePath);
		/// <summary>
		/// The four overloads differ by shape data: two points, four points, one point with a
		/// radius, or two points with a destination link; each also carries the element's name,
		/// type and id text.
		/// </summary>
		void SetGraphicalProperties(double x1, double y1, double x2, double y2, string name, string type, string elementId);
		void SetGraphicalProperties(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, string name, string type, string elementId);
		void SetGraphicalProperties(double x1, double y1, double r, string name, string type, string elementId);
		void SetGraphicalProperties(double x1, double y1, double x2, double y2, string name, string type, string elementId, string destLink);
		void SetPrireNorLogoGraphicalProperties(double x1, double y1, double x2, double y2, string link);
		void SetElementDocumentation(string tfName, string tfDescription, string tfvContent, bool indent);
		void SetElementDocumentationWithImage(string tfName, string tfDescription, string tfvContent);
		void SetDescription(string title, string text);
		void SetPerformers(string title, string text);
		void SetParticipantsTitle(string text);
		void SetParticipantDoocumentation(string name, string type, string text);
		void SetTextWithTab(string text, int bold, int numberTabs);
		void SetTitle(string text);
		void SetHyperlink(string title, string text);

		void OpenDiagrams();
		void CloseDiagrams();
		void OpenDiagram(BusinessProcessDiagram diagram);
		void CloseDiagram();
		void OpenProcesses();
		void CloseProcesses();
		void OpenEmbeddedSubprocesses();
		void CloseEmbeddedSubprocesses();
		/// <summary>
		/// OpenProcess serves both pools and embedded subprocesses, told apart by
		/// isEmbeddedSubProcess; OpenElement takes a subprocess id alongside the diagram's.
		/// </summary>
		void OpenProcess(string diagId, string processId, bool isEmbeddedSubProcess, string diagramName);
		void CloseProcess();
		void OpenElements();
		void CloseElements();
		void OpenElement(string diagId, string subprocId);
		void CloseElement();
		void OpenParticipants();
		void CloseParticipants();
		void OpenParticipant();
		void CloseParticipant();
		void OpenDocumentationElements();
		void CloseDocumentationElements();
		void OpenDocumentationElement();
		void CloseDocumentationElement();
		void OpenDescription();
		void CloseDescription();
		void OpenPerformers();
		void ClosePerformers();
		void OpenTitle();
		void CloseTitle();
		void OpenIndentText();
		void CloseIndentText();
	}
}
