using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Keysight.Wfe.Common.CustomControls
{
    public partial class UnitNumericupDown : UserControl, IUnitNumericupDown
    {
        #region Constructor
        /// <summary>
        /// The spinner events are wired once for the control's lifetime, right after the child
        /// controls exist.
        /// </summary>
        public UnitNumericupDown() {
            InitializeComponent();
            // On a unit change the label is refreshed from the spinner's Unit property, and the
            // string argument is not used.
            _numericUpDown.OnUnitChanged += new UnitChanged(DoneSelection);
            // The spinner's change reason is passed on through ValueChanged inside a
            // NumericUpDownEventArgs.
            _numericUpDown.OnMyValueChanged += new ValueChanged(_numericUpDown_ValueChanged);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or Sets the  uinittype property of the control.
        /// Type of unit which is contained in the control
        /// This can be ORed to  set multiple units 
        /// e.g ukVolt | ukPercent 
        /// </summary>
        public enumUnitType UnitType {
            get { return _numericUpDown.UnitType; }
            set {
                // The spinner's type is set before the label is read, so the label shows the Unit
                // for the new type.
                _numericUpDown.UnitType = value;
                // Show the first/main unit type
                _unitLabel.Text = _numericUpDown.Unit;
            }
        }
        /// <summary>
        /// This corresponds to the text in the text
        /// box (as that part is not supported in base class
        /// </summary>
        public decimal Value {
            get { return _numericUpDown.InnerValue; }
            set { _numericUpDown.InnerValue = value; }
        }
        public string FormettedValue {
            get {
                // The format gets one "0" per digit of MaximumResolution, so the value is rounded
                // to that many places. For example, 3 gives "0.000", and 1.23456 shows as "1.235".
                string resFormat = "0.";
                // When MaximumResolution is zero or negative the loop adds nothing, and the format
                // stays "0.".
                for (int n = 0; n < _numericUpDown.MaximumResolution; n++) {
                    resFormat += "0";
                }
                return _numericUpDown.InnerValue.ToString(resFormat);

            }
        }
        /// <summary>
        /// Property to get/set minimum limit of numericupdown
        /// </summary>
        public decimal MinimumValue {
            get { return _numericUpDown.MinimumValue; }
            set { _numericUpDown.MinimumValue = value; }
        }

        /// <summary>
        /// Property to get/set maximum limit of numericupdown
        /// </summary>
        public decimal MaximumValue {
            get { return _numericUpDown.MaximumValue; }
            set { _numericUpDown.MaximumValue = value; }
        }
        /// <summary>
        /// Gets/Sets the Maximum Resolution used to print on the textbox of numericupdown
        /// </summary>
        public int MaximumResolution {
            set { _numericUpDown.MaximumResolution = value; }
            get { return _numericUpDown.MaximumResolution; }
        }
        /// <summary>
        /// Gets/Sets the Increment 
        /// </summary>
        public decimal Increment {
            get { return _numericUpDown.Increment; }
            set { _numericUpDown.Increment = value; }
        }
        #endregion

        #region Public Methods
        public void ShowUnit(char dValue) {

            _numericUpDown.ShowUnit(dValue);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Fires the valuechange event from the local private Methods
        /// </summary>
        private void _numericUpDown_ValueChanged(object sender, enumChangedBy echange) {
            // With no subscriber, a change is dropped silently.
            if (ValueChanged != null) {
                // Subscribers can cast e to NumericUpDownEventArgs to tell user edits from changes
                // made in code.
                ValueChanged(this, new NumericUpDownEventArgs(echange));
            }
        }
        /// <summary>
        /// Updates the selected unit
        /// </summary>
        /// <param name="UnitChanged">the unit selected</param>
        private void DoneSelection(string UnitChanged) {
            _unitLabel.Text = _numericUpDown.Unit;
        }
        #endregion

    }
}
