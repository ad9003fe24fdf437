using System;
using System.IO;
using System.Xml;
using PrireNor.PM.Util;

namespace PrireNor.PM.Documentation.Generation
{
    /// <summary>
    /// Writes the documentation as a folder at ExportPath: the start page and the pictures it
    /// shows, with an image map on each diagram that leads to its elements.
    /// </summary>
    public class HTMLGenerator : XMLGenerator
    {
        /// <summary>
        /// The start page's file name.
        /// </summary>
        protected string indexFileName = "index.html";

        /// <summary>
        /// Finishes the XML, copies every picture it names into the ExportPath folder, points the
        /// page at the copies by relative path and writes the start page there.
        /// </summary>
        public override void Close()
        {
            base.Close();
            this.CreateDirIfNotExist(this.ExportPath);

            XmlDocument document = new XmlDocument();
            document.LoadXml(xmlContent.ToString());
            foreach (XmlElement picture in document.SelectNodes("//Image|//SubProcImage"))
            {
                if (File.Exists(picture.InnerText))
                {
                    string fileName = Path.GetFileName(picture.InnerText);
                    File.Copy(picture.InnerText, Path.Combine(this.ExportPath, fileName), true);
                    picture.InnerText = fileName;
                }
            }

            string html = this.transformXml(document.OuterXml, PrireNor.PM.Resources.HTML.Files.Documentation);
            CreateFileFromText(Path.Combine(this.ExportPath, this.indexFileName), html);
        }

        /// <summary>
        /// Opens the start page in the browser.
        /// </summary>
        public override void Publish(string server, string user, string password)
        {
            OS.OpenUrl(Path.Combine(this.ExportPath, this.indexFileName));
        }
    }
}
