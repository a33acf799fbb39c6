// PLACEHOLDER (issue 6): to be written.
namespace Ikaru
{
    public class InsertExternalLinkDialog : System.Windows.Forms.Form
    {
        public string LinkTag { get { throw new System.NotImplementedException(); } }
    }
}
