// Stand-in for the IxleRia control library, which no registry serves: only the members that
// ctrlGroupByComboText uses.
using System.Drawing;

namespace IxleRia.RwImageCombos
{
    /// <summary>
    /// One line of an RwImageCombo.
    /// </summary>
    public class RwImageComboItem
    {
        public RwImageComboItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// Font of this line; null draws it with the combo's font.
        /// </summary>
        public Font Font { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
