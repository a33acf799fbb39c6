// PLACEHOLDER (issue 6): to be written.
using System.Windows.Forms;
namespace Ikaru
{
    public class InsertVariableDialog : Form
    {
        public InsertVariableDialog(Book book, TreeNode pageNode) { }
        public string VariableName { get { throw new System.NotImplementedException(); } }
    }
}
