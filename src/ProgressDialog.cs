// PLACEHOLDER (issue 7): to be written.
namespace Ikaru
{
    public class ProgressDialog : System.Windows.Forms.Form
    {
        public ProgressDialog(string title, int minimum, int maximum) { }
        public string UpperMessage { set { } }
        public bool CancelButtonEnabled { set { } }
        public void Start() { }
        public int Value { get; set; }
        public bool CancelButtonClicked { get { return false; } }
        public void WaitClose() { }
    }
}
