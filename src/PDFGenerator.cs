/*
 * Turns the XML built by the base generator into a PDF. Close finishes the XML through the base
 * Close and applies the XSL stylesheet held in the Files.Documentation resource string. It then
 * passes the result to NFop, writes the returned bytes to the export path and opens that file with
 * the program the system associates with it. SetHyperlink copies each linked file into a folder
 * beside the PDF, so the links can be relative.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.BPMN;
using PrireNor.PM.Resources.Documentation.Generation;
using PrireNor.PM.BusinessEntities.Interfaces;

using org.apache.fop.apps;
using System.Xml;
using System.Xml.Xsl;

namespace PrireNor.PM.Documentation.Generation
{
    public class PDFGenerator : XMLGenerator
    {
        public override void Open(Project project, Hashtable htImages, string filePath)
        {
            base.Open(project, htImages, filePath);
        }

        public override void SetHyperlink(string title, string text)
        {
            try
            {
                FileInfo refFileInfo = new FileInfo(text);
                // For an export path of C:\out\Guide this gives C:\out\Guide_Files\ with a
                // trailing separator, so a file name can be appended directly. Close later adds
                // .pdf, giving Guide.pdf, and the folder name still matches.
                string docExternalFolder = string.Format("{0}{1}{2}{1}", Path.GetDirectoryName(this.ExportPath), Path.DirectorySeparatorChar, Path.GetFileNameWithoutExtension(this.ExportPath) + "_Files");
                DirectoryInfo docExternalDirectory = new DirectoryInfo(docExternalFolder);
                if (!docExternalDirectory.Exists)
                    docExternalDirectory.Create();

                refFileInfo.CopyTo(docExternalFolder + refFileInfo.Name, true);
                // The link is stored relative to the PDF's folder with a forward slash, e.g.
                // Guide_Files/report.docx.
                base.SetHyperlink(title, string.Format("{0}_Files/{1}", Path.GetFileNameWithoutExtension(this.ExportPath), refFileInfo.Name));
            }
            catch
            {
                // On any exception, such as text that is not an existing file path, the original
                // text becomes the link target.
                base.SetHyperlink(title, text);
            }

        }

        public override void Close()
        {
            this.ValidateFileName();
            // Builds the table of contents and closes the root. No file is written there, because
            // the runtime type is not XMLGenerator.
            base.Close();

            string fopPath = this.ExportPath;

            string transformedXml = null;
            XslCompiledTransform proc = new XslCompiledTransform();

            MemoryStream xslMemoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(PrireNor.PM.Resources.Documentation.Generation.Files.Documentation));
            XmlTextReader xslReader = new XmlTextReader(xslMemoryStream);


            proc.Load(xslReader);

            using (StringReader sr = new StringReader(xmlContent.ToString()))
            using (XmlTextReader reader = new XmlTextReader(sr))
            using (StringWriter wr = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(wr))
            {
                // Do the transformation
                proc.Transform(reader, writer);
                wr.Flush();
                transformedXml = wr.ToString();
            }


            #region Create PDF
            // When NFop returns null or an empty result, no file is written and an error is raised,
            // so an older file at that path is not opened as the new export.
            sbyte[] result = NFop.CreatePDF(transformedXml, (FileUrl)null);
            if (result != null && result.Length > 0)
            {
                //convert to bytes
                byte[] pdfContents = new Byte[result.Length];
                // BlockCopy copies raw bytes, so each sbyte keeps its bit pattern; for example, -1
                // becomes 255.
                Buffer.BlockCopy(result, 0, pdfContents, 0, pdfContents.Length);

                
                using (System.IO.FileStream fs = new System.IO.FileStream(fopPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs))
                    {
                        writer.Write(pdfContents);
                        writer.Flush();
                    }
                }

            }
            else
            {
                throw new ApplicationException(Messages.PDFNotCreated);
            }
            try
            {
                if (File.Exists(fopPath))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = fopPath;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    p.Start();
                }
            }
            catch (Exception ex)
            {
                // Reached when the viewer cannot be started, e.g. when no program is associated
                // with .pdf. The PDF is copied under the project name into the user's documents
                // folder, overwriting any file already there, and the message names that path.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + project.Name + ".pdf";
                File.Copy(fopPath, path, true);
                throw new ApplicationException(string.Format(Messages.PDFReaderNotInstalled, path), ex);
            }
            #endregion
           
        }

        private void ValidateFileName()
        {
            // The check is case-sensitive, so Guide.PDF becomes Guide.PDF.pdf.
            if (!exportPath.EndsWith(".pdf"))
                exportPath += ".pdf";
        }
    }
}
