// PLACEHOLDER (issue 5): to be written.
using System.Collections.Generic;
namespace Ikaru
{
    public class VariableEditor : System.Windows.Forms.UserControl
    {
        public void SetVariableList(List<Variable> variableList) { }
        public List<Variable> GetVariableList() { throw new System.NotImplementedException(); }
    }
}
