using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PrireNor.PM.BusinessEntities;
using PrireNor.PM.CustomProperties;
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
		/// Gives the first diagram, with its picture taken away, an Image property "Map" that
		/// holds a new PNG, and deletes the temp folder, so that the PNG is the first file
		/// documented into it.
		/// </summary>
		public static void PutAPngOnTheFirstDiagramAndDeleteTheTempFolder(SampleProject sample)
		{
			string png = Path.Combine(NewFolder(), "Map.png");
			using (Bitmap bitmap = new Bitmap(8, 8))
			{
				bitmap.Save(png, ImageFormat.Png);
			}
			CustomProperty map = new CustomProperty { Name = "Map", CustomPropertyType = CustomPropertyType.Image };
			sample.Project.CustomProperties.Properties.Add(map);
			sample.Project.CustomProperties.ElementCustomProperties[sample.Orders.Id.Id] = new List<CustomPropertyValue> { new CustomPropertyValue { CustomPropertyId = map.Id, Content = png } };
			sample.Images.Remove(sample.Orders.Id.ToString());
			Directory.Delete(Project.TEMP_PATH, true);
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
