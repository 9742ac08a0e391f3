using System;
using System.Windows.Forms;
using System.Drawing;

namespace Keysight.Wfe.Common.CustomControls
{
    /// <summary>
    /// Control which used internally by CustomSpinner control
    /// to show units list.
    /// </summary>
    class CustomListBox : ListBox
    {
        #region private variables

        // private variables to store sizes of list
        private float _height, _width;

        /// <summary>
        /// customSpinner instance which is associated with
        /// this control.
        /// </summary>
        CustomSpinner _cSpinner;
       
        /// <summary>
        /// Boolean flag to indicate wether it is mouse click 
        /// or keyboard
        /// </summary>
       public bool _mouseClicked =false;
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="cs">customSpinner instance 
        /// on which this list will be shown</param>
        /// <param name="strArr">list of items to show in list</param>
        public CustomListBox(CustomSpinner cs, String[] strArr)
        {
            _cSpinner = cs;

            // add all strings in list
            Items.AddRange(strArr);

            // Attach value changed event
            Click += new EventHandler(CustomListBox_Click);

            // get longest string from list
            String strLong = "";
            foreach (String str in strArr)
            {
                if (str.Length > strLong.Length)
                    strLong = str;
            }

            // get current graphics object of parent control.
            Graphics graphics = Graphics.FromHwnd(_cSpinner.Handle);

            try
            {

                // measure string to set width and height.
                SizeF oSize = graphics.MeasureString(strLong, this.Font);

                // The height allows one row per entry plus 13 percent spacing, and never less than
                // the spinner's height.
                _height = oSize.Height * strArr.Length;

                // add some extra gap between strings
                _height += (_height * 13) / 100;

                SizeF oMinSize = graphics.MeasureString("KKKK", this.Font);

                // The width is twice the longest entry but at least as wide as "KKKK", so very
                // short unit names stay readable.
                _width = oSize.Width * 2;

                if (_width < oMinSize.Width)
                    _width = oMinSize.Width;

                if (_height < _cSpinner.Height)
                    _height = _cSpinner.Height;

            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
            }


        }

        /// <summary>
        ///  Attach event to CustomSpinner
        /// </summary>
        void CustomListBox_Click(object sender, EventArgs e)
        {
            _cSpinner.UnitSelected();
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// To handle navigational arrow keys
        /// </summary>
        /// <param name="e"></param>
        bool HandleKeyDown(KeyEventArgs e)
        {
            bool bHandled = false;
            // Only paging, Home, End and arrow keys get here; Return and Escape are dealt with in
            // TransferKeyPress, so the Escape case below never runs.
            if(     (e.KeyData == Keys.Prior)||
                    (e.KeyData == Keys.Next)||
                    (e.KeyData == Keys.Home)||
                    (e.KeyData == Keys.End)||
                    (e.KeyData == Keys.Down)||
                    (e.KeyData == Keys.Up))
                {
                    bHandled = true;
                    switch (e.KeyData)
                    {
                        case Keys.Escape:
                            {
                                _cSpinner.HideUnitChoices();
                                break;
                            }
                        case Keys.Prior:
                        case Keys.Home:
                            {
                                SelectedIndex = 0;
                                break;
                            }
                        case Keys.Next:
                        case Keys.End:
                            {
                                // Moves to the last entry; with an empty list this would be -1,
                                // which clears the selection.
                                SelectedIndex = ((Items.Count) - 1);
                                break;
                            }
                        case Keys.Down:
                            {
                                // Increment by one if not the last element
                                if (SelectedIndex < ((Items.Count) - 1))
                                    SelectedIndex += 1;
                                break;
                            }
                        case Keys.Up:
                            {
                                // Decrement by one if not the first element
                                if (SelectedIndex > 0)
                                    SelectedIndex -= 1;
                                break;
                            }
                        default:
                            {
                                bHandled = false;
                                break;
                            }
        
                     }
                }
            return bHandled;
        }

        #endregion

        /// <summary>
        /// Transfer key press to appropriate control.
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        public void TransferKeyPress(KeyEventArgs e)
        {
            // Defaults to handled, so keys that close or confirm the list are not passed on any
            // further.
            e.Handled = true;
            if (e.KeyData == Keys.Return)
            {
                _cSpinner.UnitSelected();
            }
            else if (e.KeyData == Keys.Escape)
            {
                _cSpinner.HideUnitChoices();
            }
            else
            {
                e.Handled = HandleKeyDown(e);
            }
         }

        /// <summary>
        /// On mouse down event 
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Base mouse handling is skipped, so any press in the list selects a unit at once.
            _cSpinner.UnitSelected();
        }

        /// <summary>
        /// OnResize to resize list
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnResize(EventArgs e)
        {
            this.Height = (int)_height;
            this.Width = (int)_width;
            base.OnResize(e);
        }

        /// <summary>
        /// To grab mouse left down, not letting it propogate
        /// to parent control.
        /// </summary>
        /// <param name="m">Messages</param>
        protected override void WndProc(ref Message m)
        {
            Msg wm= (Msg)m.Msg;
            switch (wm)
            {
                case Msg.WM_LBUTTONDOWN:
                    {
                        // ITS VERY IMPORTANT TO SET SELECTED INDEX TO POINTED STRING
                        // BECAUSE OF SOME MESSAGE WE LOST WHILE WE DISPLAY THIS 
                        // CONTROL. SO AS WORKAROUND WE WILL DO THIS.
                        int lParam = (int)m.LParam;
                        // The low 16 bits of lParam hold the client X coordinate and the high 16
                        // bits hold Y.
                        int nX = (lParam& 0xFFFF);
                        int nY = (lParam >> 16);
                        int nInd = IndexFromPoint(nX, nY);
                        // IF YOU CLICKED ON LAST ITEM
                        if (nInd == -1)
                            nInd = Items.Count - 1;
                        SelectedItem = Items[nInd];
                        // OK CHANGES DONE TILL HERE
                        _mouseClicked = true;
                        break;
                    }
             }
            base.WndProc(ref m);
        }
    }
}
