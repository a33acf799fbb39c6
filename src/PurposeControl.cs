// PLACEHOLDER (issue 5): to be written.
using System;
namespace Ikaru
{
    public class PurposeControl : System.Windows.Forms.UserControl
    {
        public event EventHandler PurposeNameChanged;
        public event EventHandler PurposeRemove;
        public event EventHandler RequiredItemValueChanged;
        public Book Book { set { } }
        public Purpose Purpose { get; set; }
        public bool CanRemovePurpose { set { } }
        public bool RequiredItemFilled { get { throw new NotImplementedException(); } }
    }
}
