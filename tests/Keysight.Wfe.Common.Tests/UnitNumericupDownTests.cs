/*
 * xUnit tests for the unit-aware numeric entry, its inner numeric box and the custom grid. Each
 * test gets a fresh entry hosted on a shown form by Ui.Show. A ValueChanged handler records every
 * change reason in order, so tests can check which input caused each change. Tests then drive
 * buttons, keys and window messages through Ui and check the shown unit, the spinner value and the
 * base-unit Value.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Keysight.Wfe.Common.CustomControl.CustomDataGridView;
using Keysight.Wfe.Common.CustomControls;
using Xunit;

namespace Keysight.Wfe.Common.Tests
{
    public class UnitNumericupDownTests
    {
        private readonly UnitNumericupDown _entry = new UnitNumericupDown();
        private readonly Form _form;
        /// <summary>
        /// Holds each ValueChanged reason in the order it was raised; tests clear it or check its
        /// tail.
        /// </summary>
        private readonly List<enumChangedBy> _reasons = new List<enumChangedBy>();

        public UnitNumericupDownTests()
        {
            _form = Ui.Show(_entry);
            // The cast expects every ValueChanged to carry NumericUpDownEventArgs; any other event
            // args would throw here.
            _entry.ValueChanged += (sender, e) => _reasons.Add(((NumericUpDownEventArgs)e).ChangeReason);
        }

        private NumericUpDown Spinner
        {
            // Single throws if the entry holds no NumericUpDown child or more than one, so this
            // also checks the layout.
            get { return _entry.Controls.OfType<NumericUpDown>().Single(); }
        }

        private string Label
        {
            get { return _entry.Controls.OfType<Label>().Single().Text; }
        }

        private ListBox UnitList
        {
            // The unit list lives on the form, not in the entry, and is gone while closed;
            // SingleOrDefault then returns null, which tests use to check that the list closed.
            get { return _form.Controls.OfType<ListBox>().SingleOrDefault(); }
        }

        private void Frequency(decimal value)
        {
            // Limits are in base-unit Hz, while the 0.5 increment applies in the shown unit, as
            // the button test shows.
            _entry.UnitType = enumUnitType.eFrequecyUnitType;
            _entry.MinimumValue = 1000;
            _entry.MaximumValue = 3200000;
            _entry.MaximumResolution = 3;
            _entry.Increment = 0.5m;
            _entry.Value = value;
        }

        [Fact]
        public void ShowsTheValueInTheFittingUnitAndReadsItBackInTheBaseUnit()
        {
            Frequency(2500000);

            // 2500000 Hz shows as 2.5 MHz; keeping a 0.001 Hz resolution at MHz scale needs 6 + 3
            // = 9 decimal places, while FormettedValue keeps the 3 places in Hz.
            Assert.Equal(2.5m, Spinner.Value);
            Assert.Equal("MHz", Label);
            Assert.Equal(9, Spinner.DecimalPlaces);
            Assert.Equal(2500000m, _entry.Value);
            Assert.Equal("2500000.000", _entry.FormettedValue);
            // Frequency sets several properties, yet only the Value change is reported, once, as
            // eNotDefined.
            Assert.Equal(new[] { enumChangedBy.eNotDefined }, _reasons.ToArray());
        }

        [Theory]
        [InlineData(enumUnitType.eFrequecyUnitType, "0.0000005", "µHz", "0.5")]
        [InlineData(enumUnitType.eFrequecyUnitType, "0.5", "mHz", "500")]
        [InlineData(enumUnitType.eFrequecyUnitType, "0", "Hz", "0")]
        [InlineData(enumUnitType.eFrequecyUnitType, "999.999", "Hz", "999.999")]
        [InlineData(enumUnitType.eFrequecyUnitType, "999.9991", "kHz", "0.9999991")]
        [InlineData(enumUnitType.eFrequecyUnitType, "999999.1", "MHz", "0.9999991")]
        [InlineData(enumUnitType.eFrequecyUnitType, "2000000000", "GHz", "2")]
        [InlineData(enumUnitType.eFrequecyUnitType, "0.00099999905", "Hz", "0.00099999905")]
        [InlineData(enumUnitType.eFrequecyUnitType, "-5000", "Hz", "-5000")]
        [InlineData(enumUnitType.eTimeUnitType, "0.000000999999", "ns", "999.999")]
        [InlineData(enumUnitType.eTimeUnitType, "0.000001", "µs", "1")]
        [InlineData(enumUnitType.eTimeUnitType, "0.25", "ms", "250")]
        [InlineData(enumUnitType.eTimeUnitType, "0", "s", "0")]
        [InlineData(enumUnitType.eTimeUnitType, "5000000", "ks", "5000")]
        [InlineData(enumUnitType.eTimeUnitType, "-2", "s", "-2")]
        [InlineData(enumUnitType.eVoltageUnitType, "-0.5", "mV", "-500")]
        [InlineData(enumUnitType.eVoltageUnitType, "-2", "V", "-2")]
        [InlineData(enumUnitType.eVoltageUnitType, "0", "V", "0")]
        [InlineData(enumUnitType.eVoltageUnitType, "1000", "V", "1000")]
        [InlineData(enumUnitType.eAmplitudeVpp, "0.25", "mVpp", "250")]
        [InlineData(enumUnitType.eAmplitudeVpp, "2", "Vpp", "2")]
        [InlineData(enumUnitType.eSampleRate, "0", "Sa/s", "0")]
        [InlineData(enumUnitType.eSampleRate, "0.002", "mSa/s", "2")]
        [InlineData(enumUnitType.eSampleRate, "2500", "kSa/s", "2.5")]
        [InlineData(enumUnitType.eSampleRate, "999999999.1", "GSa/s", "0.9999999991")]
        [InlineData(enumUnitType.eSamples, "0", "Sa", "0")]
        [InlineData(enumUnitType.eSamples, "1500", "kSa", "1.5")]
        [InlineData(enumUnitType.eSamples, "8000000", "MSa", "8")]
        [InlineData(enumUnitType.ePhase, "-45", "°", "-45")]
        [InlineData(enumUnitType.ePercentage, "50", "%", "50")]
        public void PicksTheUnitBandOfEachUnitType(enumUnitType type, string value, string unit, string shown)
        {
            // The rows fix the band edges: 999.999 Hz stays in Hz but 999.9991 Hz shows as
            // 0.9999991 kHz, 0.00099999905 Hz stays in Hz, -5000 Hz is not moved to kHz, and -0.5
            // V shows as -500 mV.
            _entry.UnitType = type;
            _entry.Value = decimal.Parse(value, CultureInfo.InvariantCulture);

            Assert.Equal(unit, Label);
            Assert.Equal(decimal.Parse(shown, CultureInfo.InvariantCulture), Spinner.Value);
            // Value reads back exactly what was set, so the scaling to the shown unit loses no
            // digits.
            Assert.Equal(decimal.Parse(value, CultureInfo.InvariantCulture), _entry.Value);
        }

        [Fact]
        public void ButtonsStepInTheShownUnitClampAtTheLimitsAndGiveTheirReason()
        {
            Frequency(2500000);
            _reasons.Clear();

            // One step adds 0.5 in MHz, from 2.5 to 3.0 MHz, which is 3000000 Hz; the next step
            // would give 3.5 MHz but is clamped to the 3200000 maximum.
            Spinner.UpButton();
            Assert.Equal(3000000m, _entry.Value);
            Spinner.UpButton();
            Assert.Equal(3200000m, _entry.Value);
            // TrimEnd drops the trailing zeros of the spinner's nine decimal places.
            Assert.Equal("3.2", Spinner.Value.ToString(CultureInfo.InvariantCulture).TrimEnd('0'));

            // 1200 Hz shows as 1.2 kHz; a down step to 0.7 kHz falls below the 1000 minimum and is
            // clamped, and the second down step leaves 1000 yet still raises a change.
            _entry.Value = 1200;
            Assert.Equal("kHz", Label);
            Spinner.DownButton();
            Assert.Equal(1000m, _entry.Value);
            Spinner.DownButton();
            Assert.Equal(1000m, _entry.Value);

            Assert.Equal(new[] { enumChangedBy.eNumberUP, enumChangedBy.eNumberUP, enumChangedBy.eNotDefined,
                                 enumChangedBy.eNumberDown, enumChangedBy.eNumberDown }, _reasons.ToArray());
        }

        [Fact]
        public void TypingOpensTheUnitListAndTheNumberIsReadInTheUnitPickedWithTheKeys()
        {
            Frequency(2500000);
            Spinner.UpButton();

            // A digit key opens the unit list with the current unit, MHz, selected; the digit
            // itself is written into the text box directly.
            Ui.Key(Spinner, Keys.D2);
            Spinner.Controls.OfType<TextBox>().Single().Text = "2";
            Assert.Equal("MHz", UnitList.SelectedItem);
            // Home and End jump to the first and last unit, Next and Prior page to the ends, and
            // Up or Down stops at either end; from GHz two Up presses reach kHz.
            Ui.Key(Spinner, Keys.Home);
            Assert.Equal("µHz", UnitList.SelectedItem);
            Ui.Key(Spinner, Keys.Next);
            Assert.Equal("GHz", UnitList.SelectedItem);
            Ui.Key(Spinner, Keys.Down);
            Assert.Equal("GHz", UnitList.SelectedItem);
            Ui.Key(Spinner, Keys.Prior);
            Ui.Key(Spinner, Keys.Up);
            Assert.Equal("µHz", UnitList.SelectedItem);
            Ui.Key(Spinner, Keys.End);
            Ui.Key(Spinner, Keys.Up);
            Ui.Key(Spinner, Keys.Up);
            Assert.Equal("kHz", UnitList.SelectedItem);
            // Return closes the list and reads the typed 2 in kHz, giving 2000 Hz, reported as
            // eNotDefined.
            Ui.Key(Spinner, Keys.Return);

            Assert.Null(UnitList);
            Assert.Equal(2000m, _entry.Value);
            Assert.Equal("kHz", Label);
            Assert.Equal(enumChangedBy.eNotDefined, _reasons.Last());
        }

        [Fact]
        public void ReadsTheTypedNumberInTheUnitClickedAndEscapeClosesTheList()
        {
            Frequency(2500000);

            // ShowUnit opens the list with this character as the typed text; Escape closes it and
            // leaves Value unchanged.
            _entry.ShowUnit('3');
            Ui.Key(Spinner, Keys.Escape);
            Assert.Null(UnitList);
            Assert.Equal(2500000m, _entry.Value);

            _entry.ShowUnit('3');
            ListBox list = UnitList;
            int row = list.Items.IndexOf("kHz");
            // lParam packs the click position with y in the high word and x in the low word; y
            // lies two pixels inside the kHz row, so the typed 3 is read as 3000 Hz.
            Ui.Send(list, (int)Msg.WM_LBUTTONDOWN, (row * list.ItemHeight + 2) << 16 | 5);

            Assert.Null(UnitList);
            Assert.Equal(3000m, _entry.Value);
            Assert.Equal("kHz", Label);
        }

        [Fact]
        public void NumericBoxKeepsOneSeparatorALeadingMinusAndItsLastValue()
        {
            CustomNemericUpDown box = new CustomNemericUpDown { DecimalPlaces = 1, Minimum = -100, Maximum = 100, Value = 7 };
            Ui.Show(box);
            TextBox text = box.Controls.OfType<TextBox>().Single();

            // A wheel notch leaves the value at 7.
            Ui.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 1, 1, 120));
            Assert.Equal(7m, box.Value);

            // Empty text, or a lone minus, on losing focus brings back the last value, shown with
            // one decimal place.
            text.Text = "";
            Ui.Call(box, "OnLostFocus", System.EventArgs.Empty);
            Assert.Equal(7m, box.Value);
            Assert.Equal("7.0", box.Text);
            text.Text = "-";
            Ui.Call(box, "OnLostFocus", System.EventArgs.Empty);
            Assert.Equal("7.0", box.Text);

            // With 1.5 already holding a separator, a second dot is swallowed.
            box.Text = "1.5";
            KeyPressEventArgs dot = new KeyPressEventArgs('.');
            Ui.Call(box, "OnTextBoxKeyPress", text, dot);
            Assert.True(dot.Handled);

            // Text with a minus past the start is cut back to -12; another minus is refused unless
            // the whole text is selected and would be replaced.
            text.Text = "-12-3";
            Assert.Equal("-12", box.Text);
            KeyPressEventArgs minus = new KeyPressEventArgs('-');
            Ui.Call(box, "OnTextBoxKeyPress", text, minus);
            Assert.True(minus.Handled);
            text.SelectAll();
            minus = new KeyPressEventArgs('-');
            Ui.Call(box, "OnTextBoxKeyPress", text, minus);
            Assert.False(minus.Handled);

            text.Select(0, 0);
            // Character 1 is Ctrl+A, which selects the whole text.
            Ui.Call(box, "OnKeyPress", new KeyPressEventArgs((char)1));
            Assert.Equal(text.Text.Length, text.SelectionLength);
        }

        [Fact]
        public void GridLeavesEditingKeysToTheEditorAndReportsTheWheel()
        {
            CustomDataGridViewX grid = new CustomDataGridViewX { Dock = DockStyle.Fill };
            grid.Columns.Add("value", "value");
            grid.Rows.Add(3);
            Ui.Show(grid);
            List<int> wheel = new List<int>();
            grid.OnMouseWheelEvent += m => wheel.Add(m.Msg);

            grid.CurrentCell = grid[0, 0];
            // In edit mode Down and Delete are left unhandled for the editor and the current cell
            // stays put; outside edit mode Down moves to row 1.
            grid.InEditMode = true;
            Assert.False((bool)Ui.Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Down)));
            Assert.False((bool)Ui.Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete)));
            Assert.Equal(0, grid.CurrentCell.RowIndex);
            grid.InEditMode = false;
            Assert.True((bool)Ui.Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Down)));
            Assert.Equal(1, grid.CurrentCell.RowIndex);

            // Only the wheel message reaches OnMouseWheelEvent; a left-button message is not
            // reported.
            Ui.Send(grid, (int)Msg.WM_MOUSEWHEEL, 0);
            Ui.Send(grid, (int)Msg.WM_LBUTTONDOWN, 0);
            Assert.Equal(new[] { (int)Msg.WM_MOUSEWHEEL }, wheel);
        }
    }
}
