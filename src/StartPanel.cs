// PLACEHOLDER (issue 4): to be written.
using System;
namespace Ikaru
{
    public class StartPanel : System.Windows.Forms.UserControl
    {
        public event EventHandler CommandClicked;
        public bool OpenStartPage { get; set; }
        public void SetRecentFiles() { }
        public void ShowStartPage() { }
    }
}
