/*
 * Edits the defaults held in SystemSetting. On load the dialog copies six system-variable names
 * and the font size into its controls. Every edit re-runs one shared check that decides whether
 * saving is allowed. The save click writes the trimmed values back and flags the settings as
 * modified. The save button starts disabled, so the load handler's text assignments are what first
 * enable it, through that change handler. A panel subclass with double-buffered painting follows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ikaru
{
    public partial class SystemSettingDialog : Form
    {
        public SystemSettingDialog()
        {
            InitializeComponent();
        }

        private void SystemSettingDialog_Load(object sender, EventArgs e)
        {
            this.bookTitleVariableNameTextBox.Text = SystemSetting.BookTitleVariableName;
            this.pageTitleVariableNameTextBox.Text = SystemSetting.PageTitleVariableName;
            this.contentsVariableNameTextBox.Text = SystemSetting.ContentsVariableName;
            this.bookIndexVariableNameTextBox.Text = SystemSetting.BookIndexVariableName;
            this.partialIndexVariableNameTextBox.Text = SystemSetting.PartialIndexVariableName;
            this.pageIndexVariableNameTextBox.Text = SystemSetting.PageIndexVariableName;
            // The cast value must lie within the up-down's 9 to 20 range, or this assignment
            // throws.
            this.fontSizeNumericUpDown.Value = (decimal)SystemSetting.FontSize;
        }

        /// <summary>
        /// Shared by all six text boxes and the font-size up-down. Names are trimmed first, so a
        /// whitespace-only entry such as "  " becomes "" and disables saving.
        /// </summary>
        private void variableNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // システム変数名を保存するボタンの有効・無効
            string bookTitleVariableName = this.bookTitleVariableNameTextBox.Text.Trim();
            string pageTitleVariableName = this.pageTitleVariableNameTextBox.Text.Trim();
            string contentsVariableName = this.contentsVariableNameTextBox.Text.Trim();
            string bookIndexVariableName = this.bookIndexVariableNameTextBox.Text.Trim();
            string partialIndexVariableName = this.partialIndexVariableNameTextBox.Text.Trim();
            string pageIndexVariableName = this.pageIndexVariableNameTextBox.Text.Trim();
            this.saveButton.Enabled = bookTitleVariableName != "" && pageTitleVariableName != "" && contentsVariableName != ""
                                       && bookIndexVariableName != "" && partialIndexVariableName != "" && pageIndexVariableName != "";
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes with OK after this runs. Modified
        /// is set to true on every save, even when no value changed.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            SystemSetting.BookTitleVariableName = this.bookTitleVariableNameTextBox.Text.Trim();
            SystemSetting.PageTitleVariableName = this.pageTitleVariableNameTextBox.Text.Trim();
            SystemSetting.ContentsVariableName = this.contentsVariableNameTextBox.Text.Trim();
            SystemSetting.BookIndexVariableName = this.bookIndexVariableNameTextBox.Text.Trim();
            SystemSetting.PartialIndexVariableName = this.partialIndexVariableNameTextBox.Text.Trim();
            SystemSetting.PageIndexVariableName = this.pageIndexVariableNameTextBox.Text.Trim();
            SystemSetting.FontSize = (float)this.fontSizeNumericUpDown.Value;
            SystemSetting.Modified = true;
        }
    }

    /// <summary>
    /// Paints through an off-screen buffer. UserPaint with AllPaintingInWmPaint makes the control
    /// draw everything in WM_PAINT without a separate background erase, which reduces flicker.
    /// </summary>
    public class DoubleBufferPanel : System.Windows.Forms.Panel
    {
        private System.ComponentModel.IContainer components;

        public DoubleBufferPanel()
        {
            InitializeComponent();
            // DoubleBufferを有効にする
            this.SetStyle(ControlStyles.DoubleBuffer
                          | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the panel itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
