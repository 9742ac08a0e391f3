using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace Keysight.Wfe.Common.CustomControls
{
    internal class CustomSpinner : CustomNemericUpDown 
    {
        #region Members
        /// <summary>
        /// This is a public delegate field, not an event. Assigning to it with = replaces any
        /// earlier handler.
        /// </summary>
        public ValueChanged OnMyValueChanged;
        public event UnitChanged OnUnitChanged;

        private enumUnitType _unitType;

        private string _unit;

        private CustomListBox _unitSelectionBox;

        private decimal _min;
        private decimal _max;
        private string _defUnitString;

        private int _maxResolution;
        private decimal _value;

        enumChangedBy _changeReason;
        #endregion

        #region EventHandlers
        private void CallOnUnitChanged(string newunit)
        {
            if (OnUnitChanged != null)
                OnUnitChanged(newunit);
        }

        private void CallOnMyValueChanged()
        {
            if (OnMyValueChanged != null)
            {
                OnMyValueChanged(this, _changeReason);
            }
        }
        #endregion

        #region PrivateProperties
        bool IsUnitSelectionIsVisible
        {
            get
            {
                return _unitSelectionBox != null && _unitSelectionBox.Visible;
            }
        }
        #endregion

        #region Construction
        public CustomSpinner()
        {
            InitializeComponent();

            ThousandsSeparator = true;

            //These get overrwritted right after creation by the user
            _max = Decimal.MaxValue;
            // The full decimal range means Constrain limits nothing until MinimumValue and
            // MaximumValue are set.
            _min = Decimal.MinValue;

            // This value is passed unchanged to GetRightPrecision until MaximumResolution is set.
            _maxResolution = int.MinValue;

            //The control shows the increments and decrements behind the scene
            //This really does not make sense to me. I am setting them to the same values
            //as the min and max
            //in order to alleviate user confusion
            this.Maximum = Decimal.MaxValue;
            this.Minimum = Decimal.MinValue;
        }
        #endregion

        #region PrivateMethods
        private bool ShouldShowUnit(KeyEventArgs e)
        {
            //let's be permissive
            return  ((e.KeyData >= Keys.D0 && e.KeyData <= Keys.Z) //Anywhere from 0 to z
                     || (e.KeyData >= Keys.NumPad0 && e.KeyData <= Keys.NumPad9) //Numpad
                     || (e.KeyData == Keys.Delete)
                     || (e.KeyData == Keys.Back));
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Let non-number keys thru to the spinner. Note that
            //numeric key ranges are from D0-D9
            //Numpad keys from N0 -N9
            //we don't need to filter out numbers here because
            //HandleArrowAndTextBoxInputKeys takes care of this for us

            //Handle paste/cut to determine the correct value before the user
            //committs to it

            //When the unit selection box is shown, no more actions on this control
            //are allowed. Let the actions trickle down to the unit box

            if (IsUnitSelectionIsVisible == false)
            {
                switch (keyData)
                {
                    case Keys.Insert | Keys.Shift:
                    case Keys.Delete | Keys.Shift:
                    // Paste and cut open the unit list so the pasted text can be read in a chosen
                    // unit before it is committed.
                    case Keys.V | Keys.Control:
                    case Keys.X | Keys.Control:
                        ShowUnitChoices();
                        break;
                    case Keys.W | Keys.Control:
                        //ctrl+w is the autocorrect feature, we need to turn it off since the
                        //control already holds a value the user is typing just pressing control
                        //has not effect since it is not exposed as a property
                        break;
                    default:
                        //Do nothing
                        break;
                }
            }

            // The key still reaches the base control in every case, including Ctrl+W.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        void ChangeReason(enumChangedBy eReason)
        {
            _changeReason = eReason;
        }

        void ResetChangeReason()
        {
            _changeReason = enumChangedBy.eNotDefined;
        }

        void ShowUnitChoices()
        {
            // Only one list exists at a time. Calls made while it is open do nothing.
            if (_unitSelectionBox == null)
            {
                CustomListBox unitBox = this.GetUnitSelectionBox();
                // FindForm returns null when the control is not on a form, and then adding the
                // list throws.
                Form owningForm = this.FindForm();
                owningForm.Controls.Add(unitBox);

                //Do we know our size at this point e.g., after the point it gets added
                //to another panel, etc.

                unitBox.BringToFront();

                // Places the list at this control's right edge, less one scroll bar width, level
                // with the parent's top. It maps through Parent.Parent's screen coordinates, so
                // the control must sit at least two container levels below its form.
                Point ptLocation = new Point(this.Parent.Location.X + this.Width - SystemInformation.VerticalScrollBarWidth, this.Parent.Location.Y);
                unitBox.Location = owningForm.PointToClient(this.Parent.Parent.PointToScreen(ptLocation));
                _unitSelectionBox = unitBox;
            }
        }

        CustomListBox GetUnitSelectionBox()
        {
            CustomListBox cb = new CustomListBox(this, Utility.GetUnitStringsForUnit(_unitType).ToArray());
            cb.SelectedItem = this.Unit;
            return cb;
        }
        #endregion

        #region SpinnerOverrides
        public override void UpButton()
        {
            if (IsUnitSelectionIsVisible == false)
            {
                try
                {
                    ChangeReason(enumChangedBy.eNumberUP);
                    //Calling the Add function might throw an overflow exception
                    decimal value = Value + Increment;
                    //the math functions convert values that are uniformly in a single unit
                    decimal dnewval = GetValueinUnit(this.UnitType,
                                                        value,
                                                        this.Unit,
                                                        this._defUnitString);

                    if (dnewval > this._max)
                    {
                        // The InnerValue setter clamps again, reformats and notifies listeners
                        // while _changeReason still holds eNumberUP. The reason must therefore be
                        // set before this and reset only afterwards.
                        InnerValue = this._max;
                    }
                    else
                    {
                        InnerValue = dnewval;
                    }
                }
                catch (System.OverflowException )
                {
                    InnerValue = this._max;
                }
                finally
                {
                    // Resets in every case, so changes from other paths report eNotDefined.
                    ResetChangeReason();
                }
            }
        }

        public override void DownButton()
        {
            if (IsUnitSelectionIsVisible == false)
            {
                try
                {
                    ChangeReason(enumChangedBy.eNumberDown);
                    decimal value = Value - Increment;
                    decimal dnewval = GetValueinUnit(this.UnitType,
                                                     value,
                                                     this.Unit,
                                                     this._defUnitString);

                    // _min is in the default unit, the same unit as dnewval.
                    if (dnewval < this._min)
                    {
                        InnerValue = _min;
                    }
                    else
                    {
                        InnerValue = dnewval;
                    }
                }
                catch (System.OverflowException )
                {
                    // An overflow while stepping down clamps to the minimum.
                    InnerValue = _min;
                }
                finally
                {
                    ResetChangeReason();
                }
            }
        }
        #endregion
        
        #region Methods
        public void TransferKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        public string GetSelectedUnitFromList
        {
            get
            {
                // Valid only while the list exists, that is while ISUnitsVisible is true.
                // Otherwise _unitSelectionBox is null.
                return _unitSelectionBox.SelectedItem.ToString();
            }
        }

        public bool ISUnitsVisible
        {
            get
            {
                return _unitSelectionBox != null;
            }
        }

        public void HideUnitChoices()
        {
            if (_unitSelectionBox != null)
            {
                _unitSelectionBox.Hide();
                Form ownf = this.FindForm();
                if (ownf != null)
                    ownf.Controls.Remove(_unitSelectionBox);

                // Clearing the field lets the next ShowUnitChoices build a fresh list with the
                // current unit selected.
                _unitSelectionBox = null;
            }
        }
        
        private void UpdateValues()
        {
            try
            {
                string sNewUnit = _unit;
                // Parses the typed text first: under Mono, Value can miss text typed after the control
                // last reformatted its own text.
                ValidateEditText();
                if (IsUnitSelectionIsVisible)
                    sNewUnit = _unitSelectionBox.SelectedItem.ToString();

                
                // The shown number is read in the unit picked in the list, or in the current unit,
                // and converted to the default unit.
                decimal dnewval = GetValueinUnit(this.UnitType,
                                            this.Value,
                                            sNewUnit,
                                            this._defUnitString);
                //Have we changed our minds?
                if (sNewUnit == this._unit && dnewval == this._value)

                {
                    HideUnitChoices();
                    return;
                }
                ConstraintSetValue(dnewval);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on every path, including the early return and a rethrown exception, so the
                // list never stays open after an update.
                HideUnitChoices();
            }
        }

        private void ConstraintSetValue(decimal dnewval)
        {
            // Clamps in the default unit before a display unit is chosen. Precision depends on the
            // chosen unit, so DecimalPlaces must follow Unit. Listeners are called last so they
            // see the final value, unit and precision.
            _value = Constrain(dnewval);
            string sdefaultunit = "";
            decimal ret = Utility.GetRightValueandUnit(out sdefaultunit,
                                                     _value,
                                                     this._defUnitString,
                                                     _unitType);

            // The base Maximum and Minimum are set to the full decimal range, so this assignment
            // is never clamped by the base control. Limits are applied only by Constrain, in the
            // default unit.
            Value = ret;
            Unit = sdefaultunit;
            DecimalPlaces = Utility.GetRightPrecision(Unit, UnitType, _maxResolution);
            CallOnMyValueChanged();
        }


        private decimal GetValueinUnit(enumUnitType oUnit, decimal value, string curUnit, string DesiredUnit)
        {
            try
            {
                return Utility.GetValueinUnit(oUnit, value, curUnit, DesiredUnit);
            }
            catch(System.OverflowException )
            {
                // On overflow the result is the maximum, converted from the default unit into
                // DesiredUnit, so callers get a clamped value instead of an exception.
                return Utility.GetValueinUnit(oUnit, _max, _defUnitString, DesiredUnit);
            }
        }

        public void UnitSelected()
        {
            UpdateValues();
        }

        /// <summary>
        /// Triggers the call to the notification function of the calling parent to let
        /// it know that the unit has changed. We do this so we keet all updates to the values
        /// (counter and edit box) in a single place
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set 
            {
                _unit = value;
                CallOnUnitChanged(_unit);
            }
        }

        /// <summary>
        /// Whenver the unit type changes we need to update the unit string to match
        /// </summary>
        public enumUnitType UnitType
        {
            get { return _unitType; }
            set 
            { 
                _unitType = value;
                // The Unit setter raises OnUnitChanged before _defUnitString is updated. Changing
                // the type always resets the unit to that type's default.
                Unit = Utility.GetDefaultUnitstringForUnit(value);
                _defUnitString = Unit;
            }
        }

        protected override void OnTextBoxLostFocus(object source, EventArgs e)
        {
            HideUnitChoices();
            base.OnTextBoxLostFocus(source, e);
        }
        #endregion

        #region ControlOverrides
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the list is open, keys go to it instead of the edit box.
            if (IsUnitSelectionIsVisible)
                _unitSelectionBox.TransferKeyPress(e);
            else if (ShouldShowUnit(e))
                ShowUnitChoices();
            
            //There is bleeding between windows here. If the user presses enter, and the unit selection box is
            //visible, the parent form is getting the event eventually resulting in incorrect
            //results (it closes the parent window).
            if ( (e.KeyData != Keys.Escape ) && (e.KeyData != Keys.Return ))
                base.OnKeyDown(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            //We can be in two cases
            //1. The use selects a unit in the Unit box. In this case the change should reflect the new unit
            //   We should also do this re-calculation first so the edit box contains the right amount
            //2. The uses modifies the value on the edit box while the UnitBox is visible, in which case we
            //   we need only change the edit box
            if (_unitSelectionBox != null
                && _unitSelectionBox._mouseClicked )
            {
                _unitSelectionBox._mouseClicked = false;
                UnitSelected();
            }
            else 
            { 
                UnitSelected();
            }

            base.OnLostFocus(e);
        }
        #endregion

        #region ImplementationSpecific
        public decimal MinimumValue
        {    
            get 
            {
                return _min;
            }

            set
            {
                _min = value;
            }
        }


        public decimal MaximumValue
        {
            get
            {
                return _max;
            }

            set
            {
                _max = value;
            }
        }

        public string DefUnit
        {
            get
            {
                return _defUnitString;
            }
        }

        public int MaximumResolution
        {
            get
            {
                return this._maxResolution;
            }

            set
            {
                _maxResolution = value;
            }
        }

        public void HandleValueChange(decimal newVal)
        {
            _value = newVal;
            // With no unit, only the stored value changes. The displayed text, unit and precision
            // stay as they are, and no listener is called.
            if (string.IsNullOrEmpty(this.Unit))
            {
                //Do nothing if the unit string is invalid. Show the current value and reset
                //everything else
            }
            else
            {
                Value = _value;
                //Even though this is user supplied information update to the right values
                ConstraintSetValue(_value);
            }
        }

        private void UpdateDisplayFromCurrentValue()
        {
            string sdefaultunit = "";
            decimal ret = Utility.GetRightValueandUnit(out sdefaultunit,
                                        _value,
                                        Unit,
                                        _unitType);
        }

        public decimal InnerValue
        {
            get
            {
                return _value;
            }
            set
            {
                HandleValueChange(value);
            }
        }

        public void ShowUnit(char dValue)
        {
            this.Text = dValue.ToString();
            // Puts the caret after the typed character so further typing continues from it.
            this.Select(1, 0);
            ShowUnitChoices();
        }

        /// <summary>
        /// The base ValueChanged is never raised. Listeners must use OnMyValueChanged, which fires
        /// only from ConstraintSetValue.
        /// </summary>
        protected override void OnValueChanged(System.EventArgs e)
        {
            // Don't bubble up implementation specific value changed events
        }

        protected override void ValidateEditText()
        {
            //let the control do its thing
            base.ValidateEditText();
        }
        
        private decimal Constrain(decimal value)
        {
            // Debug.Assert runs only in debug builds. If _min exceeds _max, the checks below leave
            // every value at _max.
            Debug.Assert(_min <= _max, "minimum > maximum");
            if (value < _min)
            {
                value = _min;
            }
            if (value > _max)
            {
                value = _max;
            }
            return value;
        }
        #endregion

        #region InitalizeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region Designer Members
        // Used for designtime view
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
