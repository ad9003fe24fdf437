using System;
using System.Collections.Generic;
using System.IO;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.Documentation.Generation;
using PrireNor.PM.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrireNor.PM.Documentation.Generation.Tests
{
	/// <summary>
	/// Runs a generator as the modeler does: through the factory, then generate.
	/// </summary>
	public static class Generation
	{
		public static DocumentationGenerator Run(DocumentationGenerationType type, SampleProject sample, string exportPath,
			Dictionary<string, DocumentationSettings> settings = null, string server = null, string user = null, string password = null)
		{
			DocumentationGenerator generator = new DocumentationGeneratorFactory().createDocumentationGenerator(type, null);
			if (exportPath != null)
			{
				generator.ExportPath = exportPath;
			}
			generator.Server = server;
			generator.User = user;
			generator.Password = password;
			generator.DocLibrary = "Shared Documents/";
			generator.generate(sample.Project, settings, sample.Images, settings == null);
			return generator;
		}

		/// <summary>
		/// A new empty folder under the system's temp path.
		/// </summary>
		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "prirenor-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
