// PLACEHOLDER (issue 3): to be written.
namespace Ikaru
{
    public class TransparentLabel : System.Windows.Forms.Label
    {
    }
}
