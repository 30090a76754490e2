// Stand-in for the IxleRia control library, which no registry serves: only the members that
// ctrlGroupByComboText uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxleRia.RwForms
{
    /// <summary>
    /// A text box with an edit session: StartEdit opens it, Enter ends it (EditEnd), Escape or
    /// leaving the box drops it (ExitEdit).
    /// </summary>
    public class RwTextBox : TextBox
    {
        private bool editing = false;

        public Color BackColorHighlite { get; set; }
        public Color BackColorNormal { get; set; }

        /// <summary>
        /// Raised on Enter; Cancel keeps the session open.
        /// </summary>
        public event CancelEventHandler EditEnd;
        public event EventHandler ExitEdit;

        public void StartEdit()
        {
            editing = true;
            BackColor = BackColorHighlite;
        }

        /// <summary>
        /// Closes the session before its event is raised, so the handlers may move the focus.
        /// </summary>
        private void CloseEdit()
        {
            editing = false;
            BackColor = BackColorNormal;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (editing && e.KeyCode == Keys.Enter)
            {
                e.Handled = e.SuppressKeyPress = true;
                CloseEdit();
                var args = new CancelEventArgs();
                EditEnd?.Invoke(this, args);
                if (args.Cancel)
                    StartEdit();
            }
            else if (editing && e.KeyCode == Keys.Escape)
            {
                e.Handled = e.SuppressKeyPress = true;
                CloseEdit();
                ExitEdit?.Invoke(this, EventArgs.Empty);
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (editing)
            {
                CloseEdit();
                ExitEdit?.Invoke(this, EventArgs.Empty);
            }
            base.OnLeave(e);
        }
    }
}
