/*
 * Purpose holds the settings for one output target: a name, template, output folder, file
 * extension, site URL, relative-save flag and FTP upload settings. Clone makes a shallow
 * MemberwiseClone copy. Because every field is an int, bool or string, the copy can be edited
 * without affecting the original.
 */
using System;

namespace Ikaru
{
	public class Purpose
	{
		/// <summary>
		/// Starts at -1 until an index is assigned.
		/// </summary>
		private int index = -1;
		private string purposeName = "";
		private string templateName = "";
		private string outputFolder = "";
		private string extention = "";
		private string webSiteUrl = "";
		/// <summary>
		/// Defaults to true, unlike the other flags, which default to false.
		/// </summary>
		private bool saveRelative = true;
		private string ftpHostAddress = "";
		private string ftpRemoteFolder = "";
		private string ftpUserName = "";
		private string ftpPassword = "";
		private bool ftpPassiveMode = false;
		private bool createWithUpload = false;

		public int Index {
			get { return index; }
			set { index=value; }
		}
		public string PurposeName {
			get { return purposeName; }
			set { purposeName=value; }
		}
		public string TemplateName {
			get { return templateName; }
			set { templateName=value; }
		}
		public string OutputFolder {
			get { return outputFolder; }
			set { outputFolder=value; }
		}
		public string Extention {
			get { return extention; }
			set { extention=value; }
		}
		public string WebSiteUrl{
			get { return webSiteUrl; }
			set { webSiteUrl=value; }
		}
		public bool SaveRelative {
			get { return saveRelative; }
			set { saveRelative=value; }
		}
		public string FtpHostAddress {
			get { return ftpHostAddress; }
			set { ftpHostAddress=value; }
		}
		public string FtpRemoteFolder {
			get { return ftpRemoteFolder; }
			set { ftpRemoteFolder=value; }
		}
		public string FtpUserName {
			get { return ftpUserName; }
			set { ftpUserName=value; }
		}
		public string FtpPassword {
			get { return ftpPassword; }
			set { ftpPassword=value; }
		}
		public bool FtpPassiveMode {
			get { return ftpPassiveMode; }
			set { ftpPassiveMode=value; }
		}
		public bool CreateWithUpload {
			get { return createWithUpload; }
			set { createWithUpload=value; }
		}

		/// <summary>
		/// Returns object, so callers must cast the result back to Purpose.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
