/*
 * Shows a drop-down of text values whose first entries are commands: add new, select nothing, and
 * optionally copy from extra field. Picking add new swaps in a text box for typing a new value.
 * SetValue supplies a value and a shared list, and icmb_DropDown rebuilds all items from that list
 * each time the drop-down opens. icmb_SelectedIndexChanged handles command picks itself and passes
 * ordinary picks to OnSelectedIndexChanged, which raises SelectedIndexChanged. The updating flag
 * is set while the control changes its own selection, so those changes do not run the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxleRia.RwImageCombos;
using MekmTranslator;
using System.Diagnostics;

namespace MEKM3
{
    public partial class ctrlGroupByComboText  :  
        UserControl
    {
        #region Fields (6) 

        /// <summary>
        /// While true, icmb_SelectedIndexChanged and txt_EditEnd skip their work, so selections the
        /// control makes itself raise no events and run no commands.
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// Index of the current value in the combo, or -1; txt_ExitEdit restores it when the text
        /// box closes.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Selection captured when the list is last rebuilt; the copy-from-extra-field command
        /// reverts to it.
        /// </summary>
        private int lastSelectedIndex = -1;
        /// <summary>
        /// Holds the caller's list by reference, so values icmb_DropDown adds to it also appear in
        /// the caller's list.
        /// </summary>
        private List<string> PossibleValues = null;
        /// <summary>
        /// Placeholder items shown when nothing is selected: the empty one means no value, and
        /// DiffItem means differing settings (a null SelectedValue).
        /// </summary>
        private RwImageComboItem NullItem = new RwImageComboItem("");
        private RwImageComboItem DiffItem = new RwImageComboItem(CommonTranslations.DifferentSettings);
        #endregion Fields 


        private string addText = CommonTranslations.AddElement;
        private string removeText = CommonTranslations.SelectNothing;
        private bool useCopyExtraField = false;
        private string copyExtraFieldText = CommonTranslations.CopyFromExtraField;
        private bool allowSelectNothing = true;
        /// <summary>
        /// Newline-separated extra values; icmb_DropDown trims each line, including a trailing
        /// '\r', and skips blank ones.
        /// </summary>
        private string defaultElements = "";

        #region Delegates 

    /// <summary>
    /// Raised after the copy command has put the previous selection back.
    /// </summary>
    public event EventHandler CopyFromExtraField;
        /// <summary>
        /// Raised after the user picks a value, clears the selection, or finishes typing a new
        /// value.
        /// </summary>
        public event EventHandler SelectedIndexChanged;


        #endregion Delegates 
        public string AddText
        {
            get
            {
                return addText;
            }
            set
            {
                addText = value;
            }
        }

        public string RemoveText
        {
            get
            {
                return removeText;
            }
            set
            {
                removeText = value;
            }
        }

        public bool UseCopyExtraField
        {
            get
            {
                return useCopyExtraField;
            }
            set
            {
                useCopyExtraField = value;
            }
        }

        public string CopyExtraFieldText
        {
            get
            {
                return copyExtraFieldText;
            }
            set
            {
                copyExtraFieldText = value;
            }
        }

        public bool AllowSelectNothing
        {
            get
            {
                return allowSelectNothing;
            }
            set
            {
                allowSelectNothing = value;
            }
        }

        public string DefaultElements
        {
            get
            {
                return defaultElements;
            }
            set
            {
                defaultElements = value;
            }
        }

        /// <summary>
        /// Stores the list for the next drop-down, then selects the value, appending it to the
        /// current items if it is not there.
        /// </summary>
        public void SetValue(string value, List<string> possibleValues)
        {
            PossibleValues = possibleValues;
            SelectedValue = value;
        }

        #region Properties (1) 

        /// <summary>
        /// Three states: null for differing settings (DiffItem placeholder), "" for no value (empty
        /// placeholder), otherwise the selected item's text.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                if (icmb.SelectedValue == null)
                {
                    if (icmb.NullItem == DiffItem)
                        return null;
                    else
                        return "";
                }
                return icmb.SelectedText;
            }
            set
            {
                // Under a debugger, shows a warning in lblError when no SelectedIndexChanged
                // handler is attached.
                if (Debugger.IsAttached)
                {
                    if (SelectedIndexChanged == null)
                    {
                        lblError.Text = "Warning: " + icmb.Name + ".SelectedIndexChanged not assigned!";
                        lblError.Visible = true;
                    } else
                    {
                        lblError.Visible = false;
                    }
                }
                if (value == null)
                {
                    icmb.NullItem = DiffItem;
                    icmb.SelectedIndex = -1;
                }
                else if (value == "")
                {
                    icmb.NullItem = NullItem;
                    icmb.SelectedIndex = -1;
                }
                else
                {
                    // A value not yet in the items is appended, and the new last index is
                    // selected.
                    int idx = icmb.Items.FindText(value);
                    if (idx == -1)
                    {
                        icmb.Items.Add(value);
                        idx = icmb.Items.Count - 1;
                    }
                    icmb.SelectedIndex = idx;
                }
            }
        }

        #endregion Properties 

        #region Methods (6) 

        // Public Methods (2) 
        public void Clear()
        {
            // Leaves PossibleValues as it is, so the next drop-down rebuilds the items from it
            // again.
            icmb.SelectedIndex = -1;
            icmb.Items.Clear();
        }

        /// <summary>
        /// Limits the length of a value typed through the add-new command.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return txt.MaxLength;
            }
            set
            {
                txt.MaxLength = value;
            }
        }

        // Private Methods (4) 

        public ctrlGroupByComboText()
        {
            InitializeComponent();
            // The text box stays hidden until the add-new command is picked.
            txt.Visible = false;
            // Draws the differing-settings placeholder in bold italic, based on the combo's font.
            DiffItem.Font = new Font(icmb.Font, FontStyle.Italic | FontStyle.Bold);
        }

        /// <summary>
        /// Makes the text box and the combo one height so swapping them does not move the layout.
        /// If the text box is 20 and the combo 19, the combo's ItemHeight grows by 1. If the combo
        /// is 23 and the text box 20, d is 3, so the margins become 2 on top and 1 below.
        /// </summary>
        private void ctrlGroupByComboText_Load(object sender, EventArgs e)
        {
            int height;
            if (txt.Height > icmb.Height)
            {
                height = txt.Height;
                int d = txt.Height - icmb.Height;
                icmb.ItemHeight += d;
            }
            else
            {
                height = icmb.Height;
                int d = icmb.Height - txt.Height;
                if (d%2 == 1)
                {
                    d -= 1;
                    txt.Margin = new Padding(0, d/2 + 1, 0, d/2);
                }
                else
                {
                    txt.Margin = new Padding(0, d / 2, 0, d / 2);
                }
            }
            // Equal minimum and maximum heights fix the height; a width of 0 leaves the width
            // free.
            MinimumSize = new Size(0, height);
            MaximumSize = new Size(0, height);
        }

        #region Replace for removing varying size

    /// <summary>
    /// These overrides are hidden from the designer, so the limits set in Load are not saved with a
    /// form.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                base.MinimumSize = value;
            }
        }

        #endregion

        private void OnSelectedIndexChanged()
        {
            // With nothing selected, the select-nothing command at index 1 is dropped; otherwise
            // it is put there if missing and allowed.
            if (icmb.SelectedIndex == -1)
            {
                if (icmb.Items.Count > 1 && icmb.Items[1].Tag != null && (cmbEnums)(icmb.Items[1].Tag) == cmbEnums.selectnothing)
                {
                    icmb.Items.RemoveAt(1);
                }
            } else if (AllowSelectNothing && (icmb.Items.Count <= 1 || icmb.Items[1].Tag == null ||  (cmbEnums)(icmb.Items[1].Tag) != cmbEnums.selectnothing))
            {
                // Inserting at index 1 keeps the add-new command first; the font is one point
                // smaller, bold and italic, like the other commands.
                icmb.Items.Insert(1, new RwImageComboItem(removeText));
                var selectNothingItem = icmb.Items[1];
                selectNothingItem.Tag = cmbEnums.selectnothing;
                selectNothingItem.Font = new Font(icmb.Font.FontFamily, icmb.Font.SizeInPoints - 1, FontStyle.Bold | FontStyle.Italic);
            }
            // Read after any insertion, so it holds the selection's current position; txt_ExitEdit
            // restores this index.
            selectedIndex = icmb.SelectedIndex;
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void OnCopyFromExtraField()
        {
            if (CopyFromExtraField != null)
                CopyFromExtraField(this, EventArgs.Empty);
        }
        /// <summary>
        /// Rebuilds every item each time the list opens: add new at 0; select nothing only when it
        /// is allowed and the value is null or not blank; the copy command if enabled; then the
        /// non-blank values. With list A, C, current value B and DefaultElements "Z\r\nA", the list
        /// becomes A, B, C, Z and B is selected at index 3.
        /// </summary>
        private void icmb_DropDown(object sender, System.EventArgs e)
        {
            updating = true;
            try
            {
                // Read before the items are cleared, because clearing loses the selection.
                string currentValue = SelectedValue;
                selectedIndex = -1;
                icmb.Items.Clear();
                var addNewItem = icmb.Items.Add(AddText);
                addNewItem.Tag = cmbEnums.addnew;
                addNewItem.Font = new Font(icmb.Font.FontFamily, icmb.Font.SizeInPoints - 1, FontStyle.Bold | FontStyle.Italic);
                
                if (AllowSelectNothing && (currentValue == null || !currentValue.Trim().Equals("")))
                {
                    var selectNothingItem = icmb.Items.Add(removeText);
                    selectNothingItem.Tag = cmbEnums.selectnothing;
                    selectNothingItem.Font = new Font(icmb.Font.FontFamily, icmb.Font.SizeInPoints - 1, FontStyle.Bold | FontStyle.Italic);
                }
                if (UseCopyExtraField)
                {
                    var copyItem = icmb.Items.Add(CopyExtraFieldText);
                    copyItem.Tag = cmbEnums.copyfromextrafield;
                    copyItem.Font = new Font(icmb.Font.FontFamily, icmb.Font.SizeInPoints - 1, FontStyle.Bold | FontStyle.Italic);
                }

                // Without a list from SetValue one is started here, so the current value is kept.
                if (PossibleValues == null)
                {
                    PossibleValues = new List<string>();
                }
                if (PossibleValues != null)
                {
                    // The current value is added and the list re-sorted only when it is missing;
                    // default elements added next stay unsorted at the end.
                    if (!PossibleValues.Contains(currentValue))
                    {
                        PossibleValues.Add(currentValue);
                        PossibleValues.Sort();
                    }
                    foreach (var defaultElement in DefaultElements.Split('\n'))
                    {
                        try
                        {
                            var element = defaultElement.Trim().Trim('\r');
                            if (element != "" && !PossibleValues.Contains(element))
                            {
                                PossibleValues.Add(element);
                            }
                        } catch (ArgumentException)
                        {
                            //Skip argument exception
                        }
                    }
                    foreach (var value in PossibleValues)
                    {
                        // Null or blank entries, such as an added empty current value, get no
                        // item.
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            icmb.Items.Add(value);
                            if (value == currentValue)
                            {
                                selectedIndex = icmb.Items.Count - 1;
                            }
                        }
                    }
                }
                this.lastSelectedIndex = selectedIndex;
                // Set under the updating flag, so rebuilding raises no event.
                icmb.SelectedIndex = selectedIndex;
            }
            finally
            {
                updating = false;
            }
}

    /// <summary>
    /// Command items carry a cmbEnums Tag; ordinary values have none and go straight to
    /// OnSelectedIndexChanged.
    /// </summary>
    private void icmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!updating)
            {
                if (icmb.SelectedItem != null && icmb.SelectedItem.Tag != null)
                {
                    switch ((cmbEnums)(icmb.SelectedItem.Tag))
                    {
                        case cmbEnums.selectnothing:
                            // Setting index -1 runs this handler again with no item selected,
                            // which raises the event once; the return stops a second event. If the
                            // index is already -1, the event is raised below.
                            icmb.NullItem = NullItem;
                            if (icmb.SelectedIndex != -1)
                            {
                                icmb.SelectedIndex = -1;
                                return;
                            }
                            break;
                        case cmbEnums.addnew:
                            // No event is raised here; txt_EditEnd raises it once the typed text
                            // is accepted.
                            icmb.Visible = false;
                            txt.Text = "";
                            txt.Visible = true;
                            txt.Focus();
                            txt.StartEdit();
                            return;
                        case cmbEnums.copyfromextrafield:
                            updating = true;
                            // Puts the previous selection back without raising an event, so the
                            // command item never stays selected.
                            icmb.SelectedIndex = lastSelectedIndex;
                            updating = false;
                            OnCopyFromExtraField();
                            return;
                    }
                }
                OnSelectedIndexChanged();
            }

        }

        /// <summary>
        /// Non-empty trimmed text is appended and selected; empty text clears to the no-value
        /// placeholder. Then the event is raised and the editor closes.
        /// </summary>
        private void txt_EditEnd(object sender, CancelEventArgs e)
        {
            if (!updating)
            {
                try
                {
                    updating = true;
                    var newText = txt.Text.Trim();
                    if (newText.Length > 0)
                    {
                        icmb.SelectedItem = icmb.Items.Add(newText);
                    }
                    else
                    {
                        icmb.NullItem = NullItem;
                        icmb.SelectedIndex = -1;
                    }
                }
                finally
                {
                    updating = false;
                }
                // Updates selectedIndex to the new item, so txt_ExitEdit keeps it selected.
                OnSelectedIndexChanged();
            }
            txt_ExitEdit(null, null);
        }

        /// <summary>
        /// Also runs alone when editing is left without confirming; selectedIndex still holds the
        /// selection from before add new was picked, so that value comes back.
        /// </summary>
        private void txt_ExitEdit(object sender, EventArgs e)
        {
            icmb.Visible = true;
            // Focus moves to the combo before the text box is hidden, but only if the text box had
            // it.
            if (txt.Focused)
            {
                icmb.Focus();
            }
            txt.Visible = false;
            try
            {
                updating = true;
                icmb.SelectedIndex = selectedIndex;
            }
            finally
            {
                updating = false;
            }
        }

        #endregion Methods 


        private Label lblError;
    }
}
