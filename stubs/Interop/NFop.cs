// Stand-in for NFop, the .NET port of Apache FOP, which no registry serves. It hands the XSL-FO to
// Apache FOP itself (Debian's "fop" package, run as the "fop" command) and returns the PDF's bytes.
using System;
using System.Diagnostics;
using System.IO;

namespace org.apache.fop.apps
{
	/// <summary>
	/// A base address for the files an XSL-FO document names; none is needed here.
	/// </summary>
	public class FileUrl
	{
	}

	public class NFop
	{
		/// <summary>
		/// Renders the XSL-FO document to PDF; returns null when FOP produced nothing.
		/// </summary>
		public static sbyte[] CreatePDF(string foContent, FileUrl baseUrl)
		{
			string foFile = Path.GetTempFileName();
			string pdfFile = foFile + ".pdf";
			try
			{
				File.WriteAllText(foFile, foContent);
				ProcessStartInfo startInfo = new ProcessStartInfo("fop", string.Format("-q -fo \"{0}\" -pdf \"{1}\"", foFile, pdfFile));
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardError = true;
				using (Process fop = Process.Start(startInfo))
				{
					string errors = fop.StandardError.ReadToEnd();
					fop.WaitForExit();
					if (fop.ExitCode != 0)
					{
						Console.Error.Write(errors);
					}
				}
				if (!File.Exists(pdfFile))
				{
					return null;
				}
				byte[] pdf = File.ReadAllBytes(pdfFile);
				sbyte[] result = new sbyte[pdf.Length];
				Buffer.BlockCopy(pdf, 0, result, 0, pdf.Length);
				return result;
			}
			finally
			{
				File.Delete(foFile);
				File.Delete(pdfFile);
			}
		}
	}
}
