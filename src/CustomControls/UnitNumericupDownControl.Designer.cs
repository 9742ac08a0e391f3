using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Keysight.Wfe.Common.CustomControls {
    public partial class UnitNumericupDown {
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Methods
        /// <summary>
        /// Shares the width of the control between the spinner and the units label
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            //Decide the ratio allocating the size to CustomSpinner and Units label
            using (Graphics oGraphics = Graphics.FromHwnd(Handle)) {
                // Resize our of textbox and labels
                SizeF sizeMySF = oGraphics.MeasureString("8", Font);
                float fMyWidth = sizeMySF.Width;
                _unitLabel.Width = (int)(fMyWidth * 4);
                _numericUpDown.Width = Width - _unitLabel.Width;
            }
        }

        private void InitializeComponent() {
            this._unitLabel = new DevComponents.DotNetBar.LabelX();
            this._numericUpDown = new Keysight.Wfe.Common.CustomControls.CustomSpinner();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _unitLabel
            // 
            // 
            // 
            // 
            this._unitLabel.BackgroundStyle.Class = "";
            this._unitLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._unitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this._unitLabel.Location = new System.Drawing.Point(107, 0);
            this._unitLabel.Name = "_unitLabel";
            this._unitLabel.PaddingLeft = 5;
            this._unitLabel.Size = new System.Drawing.Size(33, 21);
            this._unitLabel.TabIndex = 1;
            this._unitLabel.Text = "labelX1";
            // 
            // _numericUpDown
            // 
            this._numericUpDown.Dock = System.Windows.Forms.DockStyle.Left;
            this._numericUpDown.InnerValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._numericUpDown.Location = new System.Drawing.Point(0, 0);
            this._numericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this._numericUpDown.MaximumResolution = -2147483648;
            this._numericUpDown.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this._numericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this._numericUpDown.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this._numericUpDown.Name = "_numericUpDown";
            this._numericUpDown.Size = new System.Drawing.Size(140, 20);
            this._numericUpDown.TabIndex = 0;
            this._numericUpDown.ThousandsSeparator = true;
            this._numericUpDown.Unit = "";
            this._numericUpDown.UnitType = Keysight.Wfe.Common.CustomControls.enumUnitType.eNotDefined;
            // 
            // UnitNumericupDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._unitLabel);
            this.Controls.Add(this._numericUpDown);
            this.Name = "UnitNumericupDown";
            this.Size = new System.Drawing.Size(140, 21);
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// How to let a textbox fire key press event occured in UC.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            _numericUpDown.TransferKeyPress(e);
        }

        /// <summary>
        /// Transfer the keypress event to this
        /// application
        /// </summary>
        /// <param name="e"></param>
        public void TransferKeyPress(KeyPressEventArgs e) {
            OnKeyPress(e);
        }
        #endregion

        #region private properties
        private DevComponents.DotNetBar.LabelX _unitLabel;
        private CustomSpinner _numericUpDown;
        #endregion
    }
}
