#region Using directives
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
#endregion

namespace Keysight.Wfe.Common.CustomControls {
    /// <summary>
    /// This is a help class with added CHANGE_REASON
    /// which indicates whether the change was by 
    /// user or code.
    /// Modification Notice:
    /// This handles the events fired from Numeric updown.
    /// These events take care of LimitValueChanged in either
    /// user or in code.
    /// Reason: We need to make some operations
    /// when yhe change is made by the user, we 
    /// do not want to do the same while the change is made 
    /// in our code. To get the reason we need to derive a class
    /// from EventArgs
    /// </summary>
    public class NumericUpDownEventArgs : EventArgs {
        #region constructor
        /// <summary>
        /// Default Contructor
        /// </summary>
        /// <param name="reason">changereason</param>
        public NumericUpDownEventArgs(enumChangedBy reason) {
            // The reason is fixed here, so handlers cannot change it after the event is raised.
            ChangeReason = reason;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the value that specifies whether the change was done
        /// in code/by user
        /// </summary>
        private enumChangedBy changeReason;

        /// <summary>
        /// The setter is private, so only the constructor assigns it and each event args object
        /// keeps one reason.
        /// </summary>
        public enumChangedBy ChangeReason {
            get => changeReason;
            private set => changeReason = value;
        }
        #endregion
    }
}
