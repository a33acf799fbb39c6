/*
 * Uploads files over FTP to a local pyftpdlib process and compares what lands in the server's
 * folder with the output folder. The constructor finds a free port, starts the server, waits until
 * it accepts connections and points the new document's selected purpose at it; Dispose stops the
 * server and deletes both folders. Tests click the editor's upload handlers and answer the dialogs
 * and message boxes they open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    /// <summary>
    /// Uploads through BookEditor and UploadDialog to a pyftpdlib server that each test starts on
    /// 127.0.0.1. The password goes into the purpose encrypted, as the book file keeps it.
    /// </summary>
    public class FtpUploadTest : IDisposable
    {
        readonly string serverFolder = TestUtil.NewFolder();
        readonly string outputFolder = TestUtil.NewFolder();
        readonly Process server;
        readonly MainForm form;
        readonly BookEditor editor;
        readonly Purpose purpose;

        public FtpUploadTest()
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped again so
            // the server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {port} -u user -P secret -d {serverFolder} -w")
            { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is redirected and read into an empty handler, so the server's log
            // output cannot fill the pipe and stall the process.
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            // Polls up to 100 times, 100 ms apart; once i reaches 100 the filter no longer
            // matches, and the SocketException ends the constructor.
            for (var i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }

            form = TestUtil.ShowMainForm();
            editor = TestUtil.Get<BookEditor>(form, "bookEditor");
            purpose = editor.Book.SelectedPurpose;
            // No trailing separator, as NewFileDialog's folder picker gives it.
            purpose.OutputFolder = outputFolder;
            purpose.Extention = "html";
            purpose.FtpHostAddress = "127.0.0.1:" + port;
            purpose.FtpRemoteFolder = "/www/";
            purpose.FtpUserName = "user";
            purpose.FtpPassword = Encrypt.EncryptString("secret", "YOUR_ENCRYPTION_KEY");
        }

        public void Dispose()
        {
            TestUtil.CloseMainForm(form);
            server.Kill();
            server.WaitForExit();
            Directory.Delete(serverFolder, true);
            Directory.Delete(outputFolder, true);
        }

        string[] RemoteFiles()
        {
            // Paths are made relative by cutting off the server folder and its separator, and they
            // are sorted ordinally so they compare with the expected list.
            return Directory.GetFiles(serverFolder, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(serverFolder.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void UploadingAGeneratedPagePutsItInTheRemoteFolder()
        {
            Directory.CreateDirectory(Path.Combine(serverFolder, "www"));
            var node = TestUtil.Get<TreeView>(editor, "treeView").Nodes[0].Nodes[0];
            ((Page)node.Tag).OutputFileName = "index";
            // CreateHtml writes index.html into the output folder, with the extension taken from
            // the purpose.
            Assert.True((bool)TestUtil.Call(editor, "CreateHtml", node));

            var seen = TestUtil.Answer(() => TestUtil.Click(editor, "uploadOneHtmlMenuItem_Click"), f => DialogResult.OK);

            // The only box shown is the success message, and the uploaded bytes match the
            // generated file.
            Assert.Equal(new[] { "イカル|index.htmlをWEBにアップロードしました" }, seen);
            Assert.Equal(File.ReadAllBytes(Path.Combine(outputFolder, "index.html")),
                File.ReadAllBytes(Path.Combine(serverFolder, "www", "index.html")));
        }

        /// <summary>Runs 実行 in UploadDialog for every file of the output folder; returns the boxes shown.</summary>
        List<string> UploadAllFiles()
        {
            // The group upload acts on the selected node, here the book node.
            TestUtil.Get<TreeView>(editor, "treeView").SelectedNode = TestUtil.Get<TreeView>(editor, "treeView").Nodes[0];
            List<string> seen = null;
            // The boxes open inside the dialog's click, so a second Answer takes them.
            TestUtil.Answer(() => TestUtil.Click(editor, "uploadGroupHtmlMenuItem_Click"), f =>
            {
                seen = TestUtil.Answer(() => TestUtil.Get<Button>(f, "okButton").PerformClick(), g => DialogResult.OK);
                return DialogResult.OK;
            });
            return seen;
        }

        [Fact]
        public void AllFilesGoAtTheirRelativePathsAndOnlyNewerOnesGoAgain()
        {
            purpose.FtpPassiveMode = true;
            // The names have a space, non-ASCII letters, a # and a literal %41, plus a nested
            // folder; all must arrive unchanged, so %41 must not be percent-decoded.
            var files = new[] { "a b.txt", "C#入門.html", "%41.txt", "index.html", Path.Combine("img", "sub", "c.css") };
            foreach (var file in files)
            {
                var local = Path.Combine(outputFolder, file);
                Directory.CreateDirectory(Path.GetDirectoryName(local));
                File.WriteAllText(local, file);
                // Generated a while before the upload: the server keeps whole seconds.
                File.SetLastWriteTime(local, DateTime.Now.AddMinutes(-1));
            }

            // www, img and sub do not exist on the server beforehand, so the upload creates the
            // remote folders itself.
            Assert.Equal(new[] { "イカル|5件アップロードしました" }, UploadAllFiles());
            Assert.Equal(files.Select(f => Path.Combine("www", f)).OrderBy(f => f, StringComparer.Ordinal), RemoteFiles());

            // On the second run no file is newer than its remote copy, so none is sent.
            Assert.Equal(new[] { "イカル|0件アップロードしました" }, UploadAllFiles());
        }

        [Fact]
        public void AWrongPasswordEndsInTheErrorAndUploadsNothing()
        {
            // The key is the same but the password differs, so the login fails.
            purpose.FtpPassword = Encrypt.EncryptString("wrong", "YOUR_ENCRYPTION_KEY");
            File.WriteAllText(Path.Combine(outputFolder, "index.html"), "x");

            var seen = UploadAllFiles();

            // The single box is the failure message for index.html, with the error details after
            // the line break.
            Assert.StartsWith("イカル|index.htmlのアップロードに失敗しました。\r\n", Assert.Single(seen));
            Assert.Empty(RemoteFiles());
        }
    }
}
