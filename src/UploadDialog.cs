/*
 * A dialog that uploads generated output to an FTP server, taking its folder and connection
 * settings from a Purpose object. The caller passes a list of relative file names, and choosing
 * all files rebuilds that list from every file under OutputFolder. Pressing OK uploads the files
 * one at a time inside the click handler, pumping messages between files so that Cancel can set a
 * flag, which is checked after each file. Any failure ends the run with an error message, and the
 * dialog closes with OK whether the run finished, was cancelled or failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace Ikaru
{
    public partial class UploadDialog : Form
    {
        /// <summary>
        /// Remote folders already created during this run, so MakeDirectory is called only once for
        /// each folder.
        /// </summary>
        private List<string> folderList = new List<string>();
        /// <summary>
        /// This is the caller's list object. The all-files branch clears and refills it, so the
        /// caller sees the new contents.
        /// </summary>
        private List<string> fileNameList;
        private Purpose purpose;
        private bool allFiles;
        private int uploadCount;
        private bool onUpload;
        private bool uploadCancel;

        public UploadDialog(Purpose purpose, string message, List<string> fileNameList, bool allFiles)
        {
            InitializeComponent();
            this.purpose = purpose;
            this.messageLabel.Text = message;
            this.fileNameList = fileNameList;
            this.allFiles = allFiles;
            createOnlyRadioButton.Checked = !allFiles;
            // The all-files option can be chosen only when the caller allowed it; otherwise it is
            // shown disabled and unchecked.
            allFilesRadioButton.Checked = allFilesRadioButton.Enabled = allFiles;
            newFileCheckBox.Checked = true;
            this.progressLabel.Text = "";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            okButton.Enabled = false;
            onUpload = true;
            // Both checks are needed: allFiles permits the option, and the radio button records
            // what the user chose.
            if (allFiles && allFilesRadioButton.Checked)
            {
                string[] files = Directory.GetFiles(purpose.OutputFolder, "*", SearchOption.AllDirectories);
                fileNameList.Clear();
                // Trimming and then appending one separator makes both C:\out and C:\out\ yield a
                // base of C:\out\, so Substring cuts off exactly that prefix.
                string baseFolder = purpose.OutputFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                foreach (string file in files)
                {
                    // With OutputFolder C:\out\, C:\out\img\a b.png gives "img\a b.png". The path is
                    // cut rather than made relative as a Uri, which reads "%41" in a name as "A".
                    string relativeFilePath = file.Substring(baseFolder.Length).Replace('/', '\\');
                    fileNameList.Add(relativeFilePath);
                }
            }

            progressBar.Maximum = fileNameList.Count;
            progressBar.Value = 0;
            uploadCount = 0;

            try
            {
                FtpClient.Open(purpose.FtpUserName, Encrypt.DecryptString(purpose.FtpPassword, "YOUR_ENCRYPTION_KEY"));
                foreach (string fileName in fileNameList)
                {
                    // DoEvents lets a Cancel click run during the loop. uploadCancel is read only
                    // after the current file finishes.
                    Application.DoEvents();
                    progressBar.Value++;
                    // false means the file is missing or no FTP host is set. The message has
                    // already been shown, so the loop stops, and the summary below still runs.
                    if (!uploadFile(fileName)) break;
                    this.progressLabel.Text = $"{progressBar.Value} / {fileNameList.Count} (upload:{uploadCount})";
                    if (uploadCancel) break;
                }
                FtpClient.Close(purpose.FtpHostAddress, purpose.FtpPassiveMode);
                ApplicationMessage.ShowInformation($"{uploadCount}件アップロードしました");
            }
            catch (Exception ex)
            {
                ApplicationMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                // Set in finally so the dialog closes after every run, including one that ended in
                // an error.
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool uploadFile(string fileName)
        {
            string file = Path.Combine(purpose.OutputFolder, fileName);
            if (!File.Exists(file))
            {
                ApplicationMessage.ShowErrorMessage($"{fileName}は存在しません");
                return false;
            }
            // Example: FtpRemoteFolder /www/ with img\a.png gives www/img/a.png. Trimming the
            // slashes leaves exactly one separator between the two parts.
            string remoteFile = purpose.FtpRemoteFolder.Trim('/') + "/" + fileName.Replace("\\", "/");
            try
            {
                if (purpose.FtpHostAddress == string.Empty)
                {
                    ApplicationMessage.ShowErrorMessage("FTPの設定がされていません");
                    return false;
                }
                DateTime localWriteDateTime = File.GetLastWriteTime(file);
                DateTime serverWriteDateTime = FtpClient.GetDateTimestamp(purpose.FtpHostAddress, remoteFile, purpose.FtpPassiveMode);
                // With the checkbox cleared, every file is sent; otherwise only files whose local
                // write time is later than the server's timestamp.
                if (!newFileCheckBox.Checked || localWriteDateTime > serverWriteDateTime)
                {
                    // GetDirectoryName turns www/img/a.png into www\img on Windows, hence the
                    // conversion back to slashes. A file at the remote root gives "/", which is
                    // skipped.
                    string folderName = Path.GetDirectoryName(remoteFile).Replace("\\", "/");
                    if (folderName != "/" && folderList.IndexOf(folderName) < 0)
                    {
                        FtpClient.MakeDirectory(purpose.FtpHostAddress, folderName, purpose.FtpPassiveMode);
                        folderList.Add(folderName);
                    }
                    FtpClient.UploadFile(purpose.FtpHostAddress, remoteFile, file, purpose.FtpPassiveMode);
                    uploadCount++;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Wraps any FTP error with the file name. The catch in okButton_Click shows this
                // message and ends the run.
                throw new Exception(fileName + "のアップロードに失敗しました。\r\n" + ex.Message);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // During an upload, Cancel only sets the flag, so the current file still completes.
            // Before OK is pressed, it closes the dialog with Cancel.
            if (onUpload)
            {
                uploadCancel = true;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
