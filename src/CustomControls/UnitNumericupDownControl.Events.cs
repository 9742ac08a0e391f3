using System;

namespace Keysight.Wfe.Common.CustomControls {
    /// <summary>
    /// User control which contains a CUSTOM Numericupdown
    /// and a label.   
    /// The label can show all possible units
    /// </summary>
    public partial class UnitNumericupDown {
        #region Events
        /// <summary>
        /// Fires when the value has changed 
        /// - Either through user or code
        /// Either on textchangedevent or arrow pressed
        /// This fires in combination call of unit changed, 
        /// where you get the value (scaled if required by conrtol)
        /// </summary>
        public event EventHandler ValueChanged;
        #endregion
    }
}
