/*
 * Drives ctrlGroupByComboText through its inner RwImageCombo and RwTextBox, the way a user would.
 * xUnit creates a new instance for each test, so every test gets its own shown form, fresh
 * counters and fresh handlers, and Dispose closes the form afterwards. Open rebuilds the list and
 * resets the change count, Pick selects an entry by its text, and Type fills the box and sends one
 * key. The tests then check SelectedValue, the listed texts, which child is visible, and how often
 * each event fired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxleRia.RwForms;
using IxleRia.RwImageCombos;
using MEKM3;
using MekmTranslator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The control hosted in a shown form; the inner combo and text box stand in for a user's
    /// picks and keys.
    /// </summary>
    public class ControlTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly ctrlGroupByComboText ctrl = new ctrlGroupByComboText();
        /// <summary>
        /// Counters bumped by the handlers attached in the constructor: changed for
        /// SelectedIndexChanged and copied for CopyFromExtraField.
        /// </summary>
        private int changed, copied;

        public ControlTests()
        {
            form.Controls.Add(ctrl);
            ctrl.SelectedIndexChanged += (s, e) => changed++;
            ctrl.CopyFromExtraField += (s, e) => copied++;
            // Showing the form and pumping messages lets the control's load handling run before
            // any test; the height test depends on it.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private RwImageCombo Combo
        {
            // Single throws unless exactly one combo is a child, so a change in the control's
            // layout fails every test loudly.
            get { return ctrl.Controls.OfType<RwImageCombo>().Single(); }
        }

        private RwTextBox Box
        {
            get { return ctrl.Controls.OfType<RwTextBox>().Single(); }
        }

        /// <summary>
        /// Opens and closes the drop-down as a click on the arrow does; gives the listed texts and
        /// counts SelectedIndexChanged anew from there.
        /// </summary>
        private string[] Open()
        {
            // Opening the drop-down is what makes the control rebuild its items, as
            // OpeningRebuildsTheList checks.
            Combo.DroppedDown = true;
            Combo.DroppedDown = false;
            // Reset after the rebuild, so a later count covers only the step under test.
            changed = 0;
            return Enumerable.Range(0, Combo.Items.Count).Select(i => Combo.Items[i].Text).ToArray();
        }

        private void Pick(string text)
        {
            Combo.SelectedIndex = Combo.Items.FindText(text);
        }

        private void Type(string text, Keys key)
        {
            Box.Text = text;
            // OnKeyDown is protected on Control, so reflection calls it on the box; it raises
            // KeyDown as a real Enter or Escape would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Box, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void SetValueSelectsAValueAndAppendsOneNotListed()
        {
            ctrl.SetValue("Blue", new List<string> { "Red", "Blue" });
            Assert.Equal("Blue", ctrl.SelectedValue);
            // Green is not among the given values, so the control appends it as the last item and
            // selects that item.
            ctrl.SelectedValue = "Green";
            Assert.Equal("Green", ctrl.SelectedValue);
            Assert.Equal("Green", Combo.Items[Combo.Items.Count - 1].Text);
            Assert.Same(Combo.Items[Combo.Items.Count - 1], Combo.SelectedItem);
        }

        [Fact]
        public void EmptyAndNullShowTheirPlaceholders()
        {
            ctrl.SelectedValue = "Red";
            // An empty value shows an empty placeholder, while null shows the bold italic
            // DifferentSettings text.
            ctrl.SelectedValue = "";
            Assert.Equal(-1, Combo.SelectedIndex);
            Assert.Equal("", ctrl.SelectedValue);
            Assert.Equal("", Combo.NullItem.Text);
            ctrl.SelectedValue = null;
            Assert.Equal(-1, Combo.SelectedIndex);
            Assert.Null(ctrl.SelectedValue);
            Assert.Equal(CommonTranslations.DifferentSettings, Combo.NullItem.Text);
            Assert.True(Combo.NullItem.Font.Bold && Combo.NullItem.Font.Italic);
        }

        [Fact]
        public void OpeningRebuildsTheList()
        {
            ctrl.SelectedValue = "Blue";
            // The commands come first, then the values: AddElement, SelectNothing and, with the
            // option on, CopyFromExtraField.
            Assert.Equal(new[] { CommonTranslations.AddElement, CommonTranslations.SelectNothing, "Blue" }, Open());
            Assert.Equal("Blue", ctrl.SelectedValue);
            ctrl.UseCopyExtraField = true;
            // The blank line is dropped and Red is not repeated. The values Green, Purple (the
            // selection) and Red come out sorted, and the defaults White and Black follow in their
            // own order.
            ctrl.DefaultElements = "White\r\n\nBlack\nRed";
            ctrl.SetValue("Purple", new List<string> { "Red", "Green" });
            Assert.Equal(new[] { CommonTranslations.AddElement, CommonTranslations.SelectNothing,
                CommonTranslations.CopyFromExtraField, "Green", "Purple", "Red", "White", "Black" }, Open());
            Assert.Equal("Purple", ctrl.SelectedValue);
            Assert.Equal("Purple", Combo.SelectedItem.Text);
        }

        [Fact]
        public void SelectNothingIsListedOnlyForAValueWhereAllowed()
        {
            ctrl.SetValue("", new List<string> { "Red", "Green" });
            // With an empty value there is nothing to clear, so SelectNothing is not offered.
            Assert.DoesNotContain(CommonTranslations.SelectNothing, Open());
            ctrl.SelectedValue = null;
            // For null it is offered, at index 1 right after AddElement.
            Assert.Equal(CommonTranslations.SelectNothing, Open()[1]);
            Assert.Null(ctrl.SelectedValue);
            // Once AllowSelectNothing is false the command never appears, even after a real value
            // is picked.
            ctrl.AllowSelectNothing = false;
            ctrl.SelectedValue = "Red";
            Assert.Equal(new[] { CommonTranslations.AddElement, "Green", "Red" }, Open());
            Pick("Green");
            Assert.Equal(-1, Combo.Items.FindText(CommonTranslations.SelectNothing));
        }

        [Fact]
        public void PickingAValueRaisesOnceAndPutsSelectNothingAtIndexOne()
        {
            ctrl.SetValue("", new List<string> { "Red", "Green" });
            Open();
            Pick("Green");
            // One user pick raises SelectedIndexChanged exactly once, and SelectNothing then
            // appears at index 1 because a value now exists.
            Assert.Equal(1, changed);
            Assert.Equal("Green", ctrl.SelectedValue);
            Assert.Equal(CommonTranslations.SelectNothing, Combo.Items[1].Text);
        }

        [Fact]
        public void AddingANewValueThroughTheTextBox()
        {
            ctrl.MaxLength = 6;
            ctrl.SetValue("Red", new List<string> { "Red" });
            Open();
            Pick(CommonTranslations.AddElement);
            Assert.True(Box.Visible);
            Assert.False(Combo.Visible);
            // MaxLength is passed on to the text box when it opens for a new entry.
            Assert.Equal(6, Box.MaxLength);
            // Enter commits the typed text as the value, raises once, and swaps the text box back
            // for the combo.
            Type("Purple", Keys.Enter);
            Assert.Equal(1, changed);
            Assert.Equal("Purple", ctrl.SelectedValue);
            Assert.True(Combo.Visible);
            Assert.False(Box.Visible);
        }

        [Fact]
        public void EscapeRestoresAndEmptyEnterClears()
        {
            ctrl.SetValue("Red", new List<string> { "Red" });
            Open();
            Pick(CommonTranslations.AddElement);
            // Escape discards the typed text, keeps Red and raises nothing.
            Type("Purple", Keys.Escape);
            Assert.Equal(0, changed);
            Assert.Equal("Red", ctrl.SelectedValue);
            Assert.True(Combo.Visible);
            Open();
            Pick(CommonTranslations.AddElement);
            // Entering only a blank commits an empty value and raises once.
            Type(" ", Keys.Enter);
            Assert.Equal(1, changed);
            Assert.Equal("", ctrl.SelectedValue);
        }

        [Fact]
        public void SelectNothingClearsTheChoice()
        {
            ctrl.SetValue("Red", new List<string> { "Red", "Green" });
            Open();
            Pick(CommonTranslations.SelectNothing);
            Assert.Equal(1, changed);
            Assert.Equal("", ctrl.SelectedValue);
            // After the value is cleared the command disappears, matching the empty-value rule
            // above.
            Assert.Equal(-1, Combo.Items.FindText(CommonTranslations.SelectNothing));
        }

        [Fact]
        public void CopyFromExtraFieldRestoresTheSelectionAndRaisesItsEvent()
        {
            ctrl.UseCopyExtraField = true;
            ctrl.SetValue("Red", new List<string> { "Red", "Green" });
            Open();
            Pick(CommonTranslations.CopyFromExtraField);
            Assert.Equal(1, copied);
            // The copy command raises only its own event, not SelectedIndexChanged, and the
            // selection returns to Red.
            Assert.Equal(0, changed);
            Assert.Equal("Red", ctrl.SelectedValue);
        }

        [Fact]
        public void ClearEmptiesListAndSelection()
        {
            ctrl.SetValue("Red", new List<string> { "Red" });
            ctrl.Clear();
            // Clear removes every item as well as the selection.
            Assert.Equal(0, Combo.Items.Count);
            Assert.Equal(-1, Combo.SelectedIndex);
            Assert.Equal("", ctrl.SelectedValue);
        }

        [Fact]
        public void CommandTextsReplaceTheDefaults()
        {
            ctrl.AddText = "New";
            ctrl.RemoveText = "None";
            ctrl.CopyExtraFieldText = "Copy";
            ctrl.UseCopyExtraField = true;
            ctrl.SetValue("Red", new List<string>());
            // The custom texts take the command slots in the same order; Red is the only value.
            Assert.Equal(new[] { "New", "None", "Copy", "Red" }, Open());
        }

        [Fact]
        public void LoadFixesOneHeightKeptOutOfSerialization()
        {
            // The text box's margins make up what it lacks of the combo's height.
            Assert.Equal(Combo.Height, Box.Height + Box.Margin.Vertical);
            // Equal minimum and maximum heights pin the control to the combo's height.
            Assert.Equal(Combo.Height, ctrl.MinimumSize.Height);
            Assert.Equal(Combo.Height, ctrl.MaximumSize.Height);
            var properties = TypeDescriptor.GetProperties(ctrl);
            // Both sizes are hidden from serialization, so the designer writes no fixed size into
            // a form and the height set at load applies.
            Assert.Equal(DesignerSerializationVisibility.Hidden, properties["MinimumSize"].SerializationVisibility);
            Assert.Equal(DesignerSerializationVisibility.Hidden, properties["MaximumSize"].SerializationVisibility);
        }
    }
}
