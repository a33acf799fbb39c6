// PLACEHOLDER (issue 7): to be written.
using System;
namespace Ikaru
{
    public static class FtpClient
    {
        public static void Open(string userName, string password) { throw new NotImplementedException(); }
        public static void UploadFile(string hostAddress, string remotePath, string localFileName, bool passive) { throw new NotImplementedException(); }
        public static DateTime GetDateTimestamp(string hostAddress, string remotePath, bool passive) { throw new NotImplementedException(); }
        public static void MakeDirectory(string hostAddress, string folder, bool passive) { throw new NotImplementedException(); }
        public static void Close(string hostAddress, bool passive) { throw new NotImplementedException(); }
    }
}
