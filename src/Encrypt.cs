// PLACEHOLDER (issue 5): to be written.
namespace Ikaru
{
    public static class Encrypt
    {
        public static string EncryptString(string text, string key) { throw new System.NotImplementedException(); }
        public static string DecryptString(string text, string key) { throw new System.NotImplementedException(); }
    }
}
