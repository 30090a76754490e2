// Stand-in for the IxleRia control library, which no registry serves: only the members that
// ctrlGroupByComboText uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxleRia.RwImageCombos
{
    /// <summary>
    /// A combo box of RwImageComboItem lines, each drawn with its own font, and a placeholder
    /// line (NullItem) shown while nothing is selected.
    /// </summary>
    public class RwImageCombo : ComboBox
    {
        private readonly RwImageComboItemCollection items;
        private RwImageComboItem nullItem;
        /// <summary>
        /// True while an insert moves the selection along with its item; no event is raised then.
        /// </summary>
        private bool shifting = false;

        public RwImageCombo()
        {
            items = new RwImageComboItemCollection(this, base.Items);
        }

        public new RwImageComboItemCollection Items
        {
            get { return items; }
        }

        public new RwImageComboItem SelectedItem
        {
            get { return (RwImageComboItem)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        public new string SelectedText
        {
            get { return SelectedItem == null ? "" : SelectedItem.Text; }
        }

        /// <summary>
        /// The selected item, or null when nothing is selected.
        /// </summary>
        public new object SelectedValue
        {
            get { return SelectedItem; }
        }

        /// <summary>
        /// Shown in the edit area while nothing is selected.
        /// </summary>
        public RwImageComboItem NullItem
        {
            get { return nullItem; }
            set
            {
                nullItem = value;
                Invalidate();
            }
        }

        public bool AutoFitImages { get; set; }
        public string ImageIndexMember { get; set; }
        public ImageList ImageList { get; set; }
        public int ImagePadding { get; set; }
        public bool IndexMode { get; set; }
        public string KeyPrefix { get; set; }
        public string KeyPrefixMember { get; set; }
        public string KeyPrefixNot { get; set; }
        public string KeySuffix { get; set; }
        public string KeySuffixMember { get; set; }
        public string KeySuffixNot { get; set; }
        public int RowMargin { get; set; }

        internal void MoveSelection(int index)
        {
            shifting = true;
            try
            {
                SelectedIndex = index;
            }
            finally
            {
                shifting = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!shifting)
                base.OnSelectedIndexChanged(e);
        }

        private RwImageComboItem ItemAt(int index)
        {
            return index >= 0 && index < items.Count ? items[index] : nullItem;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            var item = ItemAt(e.Index);
            e.ItemHeight = Math.Max(ItemHeight, (item?.Font ?? Font).Height);
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            var item = ItemAt(e.Index);
            if (item != null)
            {
                TextRenderer.DrawText(e.Graphics, item.Text, item.Font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// The lines of an RwImageCombo, held in the combo box's own list.
    /// </summary>
    public class RwImageComboItemCollection
    {
        private readonly RwImageCombo owner;
        private readonly ComboBox.ObjectCollection list;

        internal RwImageComboItemCollection(RwImageCombo owner, ComboBox.ObjectCollection list)
        {
            this.owner = owner;
            this.list = list;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public RwImageComboItem this[int index]
        {
            get { return (RwImageComboItem)list[index]; }
        }

        public RwImageComboItem Add(string text)
        {
            var item = new RwImageComboItem(text);
            list.Add(item);
            return item;
        }

        /// <summary>
        /// An insert at or before the selected item keeps that item selected.
        /// </summary>
        public void Insert(int index, RwImageComboItem item)
        {
            var selected = owner.SelectedItem;
            list.Insert(index, item);
            if (selected != null)
                owner.MoveSelection(list.IndexOf(selected));
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// Index of the first item with this text, or -1.
        /// </summary>
        public int FindText(string text)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (this[i].Text == text)
                    return i;
            }
            return -1;
        }
    }
}
