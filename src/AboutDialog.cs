// PLACEHOLDER (issue 3): to be written.
namespace Ikaru
{
    public class AboutDialog : System.Windows.Forms.Form
    {
    }
}
