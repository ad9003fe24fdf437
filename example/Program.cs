using System;
using System.Collections.Generic;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.Documentation.Generation;

namespace PrireNor.PM.Example
{
	/// <summary>
	/// Documents the sample project in the format given:
	/// Example FORMAT [--out PATH] [--server URL] [--user NAME] [--password SECRET] [--library "Shared Documents/"] [--select]
	/// FORMAT is Word, PDF, HTML, XML, SendToSharepoint or Wiki; --select documents only the
	/// "Sales" pool of the first diagram with two of its elements.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Dictionary<string, string> options = new Dictionary<string, string>();
			for (int i = 1; i < args.Length; i++)
			{
				options[args[i]] = args[i] == "--select" ? "" : args[++i];
			}
			string value;
			try
			{
				DocumentationGenerationType type = (DocumentationGenerationType)Enum.Parse(typeof(DocumentationGenerationType), args[0], true);
				SampleProject sample = new SampleProject();
				DocumentationGenerator generator = new DocumentationGeneratorFactory().createDocumentationGenerator(type, null);
				if (options.TryGetValue("--out", out value)) generator.ExportPath = value;
				if (options.TryGetValue("--server", out value)) generator.Server = value;
				if (options.TryGetValue("--user", out value)) generator.User = value;
				if (options.TryGetValue("--password", out value)) generator.Password = value;
				if (options.TryGetValue("--library", out value)) generator.DocLibrary = value;

				Dictionary<string, DocumentationSettings> settings = null;
				if (options.ContainsKey("--select"))
				{
					ProcessDocSettings pool = new ProcessDocSettings { Process = sample.OrderPool };
					pool.Elements.Add(sample.CheckOrder);
					pool.Elements.Add(sample.InStock);
					DocumentationSettings diagram = new DocumentationSettings { Element = sample.Orders };
					diagram.Settings.Add(pool);
					settings = new Dictionary<string, DocumentationSettings>();
					settings.Add(sample.Orders.Id.ToString(), diagram);
				}

				generator.generate(sample.Project, settings, sample.Images, settings == null);
				Console.WriteLine("Documentation written to " + (options.TryGetValue("--server", out value) ? value : generator.ExportPath));
				return 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return 1;
			}
		}
	}
}
