using System;
using System.Collections.Generic;
using System.IO;
using PrireNor.PM.BusinessEntities.Interfaces;

namespace PrireNor.PM.Documentation.Generation
{
	/// <summary>
	/// Summary description for SharepointGenerator.
	/// </summary>
	public class SharepointGenerator : HTMLGenerator
	{
		public SharepointGenerator()
		{
			// The trailing folder name is appended directly to TEMP_PATH with no separator, so
			// that constant has to end in a path separator for this to land inside the temp
			// directory.
			this.ExportPath = PrireNor.PM.BusinessEntities.Project.TEMP_PATH + "Sharepoint";
		}

		/// <summary>
		/// Copies the files to the sharepoint server
		/// </summary>
		/// <param name="server">The host.</param>
		/// <param name="user">The username.</param>
		/// <param name="password">The password.</param>
		public override void Publish(string server, string user, string password)
		{
			try
			{
				PrireNor.PM.Common.SharePointManager spManager = new PrireNor.PM.Common.SharePointManager(server, user, password);
				DirectoryInfo dirInfo = new DirectoryInfo(ExportPath);
				// The project name is appended to docLibrary with no separator, so docLibrary has
				// to carry its own trailing slash.
				string dirName = (spManager.Host + "/" + docLibrary + project.Name);
				// Encoded spaces are turned back into literal spaces before any folder call, so
				// DeleteFolder, CreateFolder and Upload all get the same spelling of the path.
				dirName = dirName.Replace("%20", " ");

				//empty folder
				spManager.DeleteFolder(dirName);

				// The maximum counts every file in every subfolder, which matches the one
				// increment per uploaded file made in CopyFiles.
				if (this.ProgressTracker != null)
				{
					//sets the publishing label as the tracker text
					this.ProgressTracker.ProgressText = PrireNor.PM.Resources.Documentation.Generation.Messages.PublishingFiles;
					//resets the current value to 0
					this.ProgressTracker.Value = 0;
					//sets the max value, using the number of files to publish
					this.ProgressTracker.Maximun = dirInfo.GetFiles("*.*", SearchOption.AllDirectories).Length;
				}
				// The remote folder is deleted first, so files left from an earlier publish do not
				// survive into this one.
				this.CopyFiles(dirInfo, dirName, spManager);
				//open the report
				PrireNor.PM.Util.OS.OpenUrl(dirName + "/" + this.indexFileName);
			}
			catch (Exception ex)
			{
				string helpMessage = "<br/>" + string.Format(PrireNor.PM.Resources.UI.Controls.Messages.SP_Help, PrireNor.PM.Resources.UI.Links.SP_HelpLink);
				// Any failure, whether deleting, uploading or opening the page, comes out as an
				// ApplicationException whose message carries the original text plus an HTML help
				// line, so callers only ever see that one exception type.
				throw new ApplicationException(string.Format(PrireNor.PM.Resources.UI.Messages.SPPublishingError + "<br/> ", ex.Message + helpMessage));
			}
		}

		/// <summary>
		/// Copies the physical file to sharepoint server
		/// </summary>
		/// <param name="file">The file reference.</param>
		/// <param name="dirName">The dir name.</param>
		/// <param name="spManager">The sharepoint manager reference.</param>
		private void CopyFile(FileInfo file, string dirName, PrireNor.PM.Common.SharePointManager spManager)
		{
			Dictionary<string, object> properties = new Dictionary<string, object>();
			properties.Add("Title", file.Name);
			// The whole file is read into memory before the upload, so memory use grows with the
			// largest exported file.
			FileStream fstream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
			byte[] filebytes = new byte[fstream.Length];
			// Convert.ToInt32 throws OverflowException for files over int.MaxValue bytes.
			fstream.Read(filebytes, 0, Convert.ToInt32(fstream.Length));
			fstream.Close();
			spManager.Upload(dirName, filebytes, properties);
		}

		/// <summary>
		/// Calls the file copy recursively
		/// </summary>
		/// <param name="dirInfo">The source dir.</param>
		/// <param name="dirName">The destination dir.</param>
		/// <param name="spManager">The sp manager.</param>
		private void CopyFiles(DirectoryInfo dirInfo, string dirName, PrireNor.PM.Common.SharePointManager spManager)
		{
			// A missing source folder is skipped without an error, so nothing is uploaded and the
			// progress value stays at 0.
			if (dirInfo.Exists)
			{
				dirName = dirName.Replace("%20", " ");
				// The remote folder is created before any upload into it, and each subfolder is
				// created by its own recursive call before its files are copied.
				spManager.CreateFolder(dirName);
				//Copies the files within this folder first
				foreach (FileInfo fileRef in dirInfo.GetFiles())
				{
					string newFileName = dirName + "/" + fileRef.Name;
					newFileName = newFileName.Replace("%20", " ");
					this.CopyFile(fileRef, newFileName, spManager);

					//notifies progress
					if (this.ProgressTracker != null)
					{
						this.ProgressTracker.Value += 1;
					}
				}
				//Iterates through subfolders recursively
				foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
				{
					// A DirectoryInfo converts to a string as its name, so the remote path grows
					// one segment per level, for example ".../Project/images".
					this.CopyFiles(subDir, dirName + "/" + subDir, spManager);
				}
			}
		}
	}
}
