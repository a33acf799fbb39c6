/*
 * Sends files over FTP with FtpWebRequest, using one user name and password kept in a static field
 * from Open until Close, so every call in between shares them and a second Open replaces them.
 * Each operation builds its own request through CreateRequest on a kept-alive connection, and
 * Close ends that session and drops the credentials. A 550 reply becomes a normal result: a
 * missing file's timestamp is DateTime.MinValue, and MakeDirectory ignores it.
 */
using System;
using System.IO;
using System.Net;

namespace Ikaru
{
    /// <summary>
    /// FTPでファイルを送ります。Openで渡したユーザー名とパスワードを、Closeまでの呼び出しで使います。
    /// </summary>
    /// <remarks>
    /// hostAddress は "host" または "host:port"。リモートのパスはログインしたフォルダからの相対で
    /// 扱い、先頭の "/" は取り除きます。
    /// </remarks>
    public static class FtpClient
    {
        /// <summary>
        /// Read by every request CreateRequest builds; null before Open and after Close.
        /// </summary>
        private static NetworkCredential credential;

        /// <summary>以降の呼び出しで使う認証情報を保持します。</summary>
        public static void Open(string userName, string password)
        {
            credential = new NetworkCredential(userName, password);
        }

        /// <summary>ローカルのファイルをリモートのパスに送ります。</summary>
        public static void UploadFile(string hostAddress, string remotePath, string localFileName, bool passive)
        {
            var request = CreateRequest(hostAddress, remotePath, WebRequestMethods.Ftp.UploadFile, passive);
            using (var stream = request.GetRequestStream())
            using (var file = File.OpenRead(localFileName))
            {
                file.CopyTo(stream);
            }
            // Any failure reply from the server surfaces here as a WebException; closing the
            // response releases it while the connection stays open for the next call.
            request.GetResponse().Close();
        }

        /// <summary>
        /// サーバー上のファイルの更新日時（ローカル時刻）を返します。ファイルが無いときは
        /// DateTime.MinValue を返します。
        /// </summary>
        public static DateTime GetDateTimestamp(string hostAddress, string remotePath, bool passive)
        {
            var request = CreateRequest(hostAddress, remotePath, WebRequestMethods.Ftp.GetDateTimestamp, passive);
            try
            {
                // MDTM の時刻（UTC）を、フレームワークがローカル時刻にして返します。
                using (var response = (FtpWebResponse)request.GetResponse())
                {
                    return response.LastModified;
                }
            }
            catch (WebException ex) when (IsUnavailable(ex))
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// フォルダを、無い親フォルダも含めて作成します。既にあるフォルダはそのままにします。
        /// </summary>
        public static void MakeDirectory(string hostAddress, string folder, bool passive)
        {
            var path = "";
            // Each pass asks for one more level, so "a/b/c" makes "a/", then "a/b/", then
            // "a/b/c/", and parents exist before children; empty names from leading or doubled
            // slashes are dropped.
            foreach (var name in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += name + "/";
                var request = CreateRequest(hostAddress, path, WebRequestMethods.Ftp.MakeDirectory, passive);
                try
                {
                    request.GetResponse().Close();
                }
                catch (WebException ex) when (IsUnavailable(ex))
                {
                    // 既にあるフォルダ
                }
            }
        }

        /// <summary>ホストとのセッションを終え、認証情報を破棄します。</summary>
        public static void Close(string hostAddress, bool passive)
        {
            var request = CreateRequest(hostAddress, "", WebRequestMethods.Ftp.PrintWorkingDirectory, passive);
            // KeepAlive を切った要求で、使い回していた接続を閉じます。
            request.KeepAlive = false;
            try
            {
                request.GetResponse().Close();
            }
            finally
            {
                // Runs in finally, so the credentials are dropped even when the closing request
                // fails, and a later upload needs a new Open.
                credential = null;
            }
        }

        private static FtpWebRequest CreateRequest(string hostAddress, string remotePath, string method, bool passive)
        {
            // Each name is escaped, so "#", "%" and spaces reach the server as they are.
            var path = string.Join("/", Array.ConvertAll(remotePath.TrimStart('/').Split('/'), Uri.EscapeDataString));
            var request = (FtpWebRequest)WebRequest.Create("ftp://" + hostAddress + "/" + path);
            request.Method = method;
            request.Credentials = credential;
            request.UsePassive = passive;
            request.UseBinary = true;
            // Requests share one connection while this is true, until Close sends one with it
            // turned off.
            request.KeepAlive = true;
            return request;
        }

        /// <summary>550（ファイルやフォルダが無い、または既にある）の応答かどうか。</summary>
        private static bool IsUnavailable(WebException ex)
        {
            var response = ex.Response as FtpWebResponse;
            // Only a 550 reply counts; a timeout or an error with no FTP response gives false, so
            // the callers' exception filters let it propagate.
            return response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable;
        }
    }
}
