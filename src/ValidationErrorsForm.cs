using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OSControl.Editor
{
    /// <summary>
    /// A dialog that lists the errors found in a file
    /// </summary>
    class ValidationErrorsForm : Form
    {
        private Label LblDescription = new Label();
        private ListBox LstErrors = new ListBox();
        private System.Windows.Forms.Button BtnOk = new System.Windows.Forms.Button();

        public ValidationErrorsForm()
        {
            LblDescription.Dock = DockStyle.Top;
            LstErrors.Dock = DockStyle.Fill;
            LstErrors.HorizontalScrollbar = true;
            BtnOk.Text = "OK";
            BtnOk.Dock = DockStyle.Bottom;
            BtnOk.DialogResult = DialogResult.OK;
            AcceptButton = BtnOk;
            Controls.Add(LstErrors);
            Controls.Add(LblDescription);
            Controls.Add(BtnOk);
            Size = new Size(600, 300);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The dialog's caption
        /// </summary>
        public string Title
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// The line shown above the list of errors
        /// </summary>
        public string Description
        {
            get
            {
                return LblDescription.Text;
            }
            set
            {
                LblDescription.Text = value;
            }
        }

        /// <summary>
        /// Lists the errors, one line each
        /// </summary>
        /// <param name="errors">the errors</param>
        public void SetErrors(IEnumerable<string> errors)
        {
            LstErrors.Items.Clear();
            foreach (string error in errors)
            {
                LstErrors.Items.Add(error);
            }
        }
    }
}
