using System;
using System.Linq;
using System.Windows.Forms;
using MEKM3;

namespace Example
{
    /// <summary>
    /// Hosts one ctrlGroupByComboText: the first argument is its value, the rest its possible
    /// values. Each new value is shown in the label and written to standard output.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var form = new Form { Text = "ctrlGroupByComboText example", Width = 300, Height = 150 };
            var combo = new ctrlGroupByComboText { Dock = DockStyle.Top, UseCopyExtraField = true };
            combo.DefaultElements = "Black\r\nWhite";
            var extraField = new TextBox { Dock = DockStyle.Top, Text = "Yellow" };
            var label = new Label { Dock = DockStyle.Top };
            combo.SelectedIndexChanged += (sender, e) =>
            {
                label.Text = "Value: " + combo.SelectedValue;
                Console.WriteLine(combo.SelectedValue);
            };
            combo.CopyFromExtraField += (sender, e) => combo.SelectedValue = extraField.Text;
            // Docked at the top in reverse order: the combo, then the extra field, then the label.
            form.Controls.Add(label);
            form.Controls.Add(extraField);
            form.Controls.Add(combo);
            combo.SetValue(args.Length > 0 ? args[0] : "", args.Skip(1).ToList());
            Application.Run(form);
        }
    }
}
