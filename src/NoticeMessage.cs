// PLACEHOLDER (issue 3): to be written.
namespace Ikaru
{
    public class NoticeMessage : System.Windows.Forms.UserControl
    {
        public void SetVisible(string message) { throw new System.NotImplementedException(); }
    }
}
