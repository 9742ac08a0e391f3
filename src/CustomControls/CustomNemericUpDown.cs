using System;
using System.Windows.Forms;
using System.Globalization;

namespace Keysight.Wfe.Common.CustomControls
{
    /// <summary>
    /// NumericUpDown control overrides OnMouseWheel to provide customization
    /// </summary>
    public class CustomNemericUpDown : NumericUpDown
    {
        /// <summary>
        ///Constructor
        /// </summary>
        public CustomNemericUpDown()
        {

        }

        /// <summary>
        /// Override OnMouseWheel to prevent number increase or decrease  when mouse wheel event occurs
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            //do nothing
        }

        /// <summary>
        /// Modify OnTextBoxTextChanged to make negative sign as being first
        /// character only if it present in Text
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected override void OnTextBoxTextChanged(object source, EventArgs e)
        {
            //for making -ve sign as being first character only
            NumberFormatInfo info = CultureInfo.CurrentCulture.NumberFormat;
            string sign = info.NegativeSign;

            string text = this.Text;
            // A sign found after the first character is cut off together with everything after it,
            // so the sign can only lead the text.
            int nIndex = text.LastIndexOf(sign);

            //remove all other -ve sign
            if (nIndex > 0)
            {
                // remove -ve sign and copy rest part of text 
                this.Text = (text.Remove(nIndex));
                source = this.Text;
            }

            base.OnTextBoxTextChanged(source, e);
        }

        /// <summary>
        /// Override OnTextBoxKeyPress to prevent unwanted character entry in Text
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            //to stop entry of unwanted character in Text
            NumberFormatInfo info = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSep = info.NumberDecimalSeparator;//Example '.'
            string numGroupSep = info.NumberGroupSeparator;
            string sign = info.NegativeSign;

            string ch = e.KeyChar.ToString();
            bool bSkip = false;
            //This case is with decimalSep
            if (ch.Equals(decimalSep))
            {
                //if any decimal separator already present then skip,
                //do not allow more than one decimal separator per text
                if (this.Text.Contains(decimalSep))
                    bSkip = true;
            }
                //This case is for number group separator
            else if (ch.Equals(numGroupSep))
            {
                //skip if NumberGroupSeparator is last char
                if (this.Text.LastIndexOf(numGroupSep) == (this.Text.Length - 1))
                    bSkip = true;
            }
                //This case is for '-' negative sign.
            else if (ch.Equals(sign))
            {
                //if -ve sign is already present then skip
                if (this.Text.Contains(sign))
                {
                    TextBox tb = source as TextBox;
                    // A second sign is allowed only when the whole text is selected, because
                    // typing replaces it.
                    if (tb != null && string.Equals(tb.SelectedText, this.Text))
                    {
                        bSkip = false;
                    }
                    else
                        bSkip = true;
                }
            }

            e.Handled = bSkip;

            base.OnTextBoxKeyPress(source, e);

        }

        /// <summary>
        /// Override OnLostFocus to clean up displayed Text
        /// if user left text box without completing input
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            //case when Text is left as empty or nd char in Text is only -ve
            if (string.IsNullOrEmpty(this.Text) || (this.Text.Length == 1) && (this.Text == "-"))
            {
                // Empty text or a lone minus sign is reset to the last valid value instead of
                // being parsed.
                Value = Value;
                this.Text = Value.ToString();
            }
            base.OnLostFocus(e);
        }

        /// <summary>
        /// This enable CTRL + A to Select All function in TextBox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Ctrl+A arrives as character code 1.
            if (e.KeyChar == Convert.ToChar(1)) // Ctrl+A
            {
                Select(0, Text.Length);
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
