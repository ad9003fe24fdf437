/*
 * Turns a requested documentation output kind into a DocumentationGenerator that wraps the
 * matching format-specific generator, so callers choose the format once and then work only with
 * the returned object. Each call builds new instances; nothing is cached or shared between calls.
 */
using System;
using System.Windows.Forms;

using PrireNor.PM.BusinessEntities;
using PrireNor.PM.Documentation.Generation;

namespace PrireNor.PM.Documentation.Generation
{
    public class DocumentationGeneratorFactory
    {
        /// <summary>
        /// parentForm is passed on only to the Word generator, including in the default branch;
        /// every other format ignores it.
        /// </summary>
        public DocumentationGenerator createDocumentationGenerator(DocumentationGenerationType docGenType, 
            Form parentForm){
            switch (docGenType)
            {
                case DocumentationGenerationType.Word:
                    return new DocumentationGenerator(new WordGenerator(parentForm));
                    
                case DocumentationGenerationType.PDF:
                    return new DocumentationGenerator(new PDFGenerator());
                    
                case DocumentationGenerationType.HTML:
                    return new DocumentationGenerator(new HTMLGenerator());
                    
                case DocumentationGenerationType.Sharepoint:
                    throw new NotImplementedException("Documentation Generator not implemented");
                    
                case DocumentationGenerationType.XML:
                    return new DocumentationGenerator(new XMLGenerator());
                    
                // SendToSharepoint, not Sharepoint, is the value that yields a
                // SharepointGenerator.
                case DocumentationGenerationType.SendToSharepoint:
                    return new DocumentationGenerator(new SharepointGenerator());

                case DocumentationGenerationType.Wiki:
                    return new DocumentationGenerator(new WikiGenerator());

                // Any value without its own case, such as an integer cast to the enum outside its
                // named members, falls back to Word output.
                default:
                    return new DocumentationGenerator(new WordGenerator(parentForm));
            }
        }
    }
}
