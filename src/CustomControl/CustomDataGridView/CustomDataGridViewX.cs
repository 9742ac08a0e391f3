/*
 * Data grid that keeps Back, Delete and the arrow keys out of its own key handling while its
 * InEditMode flag is set from outside. It also passes each WM_MOUSEWHEEL message to
 * OnMouseWheelEvent subscribers before the normal handling.
 */
using System.Windows.Forms;

namespace Keysight.Wfe.Common.CustomControl.CustomDataGridView
{
    public class CustomDataGridViewX : DevComponents.DotNetBar.Controls.DataGridViewX
    {
        public event delOnMouseWheel OnMouseWheelEvent;

        public delegate void delOnMouseWheel(Message oMsg);

        private bool _bInEditMode;
        public bool InEditMode
        {
            get
            {
                return _bInEditMode;
            }
            set
            {
                _bInEditMode = value;
            }
        }

        /// <summary>
        /// Preventing row from deletion 
        /// when user is in editing mode and trying to delete chars
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Returning false reports the key as not processed at grid level, so the grid takes no
            // action of its own for it; other keys, and every key outside edit mode, go to the
            // base.
            if (InEditMode && (ShouldHandle(e.KeyCode)))
            {
                return false;
            }
            return base.ProcessDataGridViewKey(e);

        }
        private bool ShouldHandle(Keys key)
        {
            bool bHandle = false;
            switch (key)
            {
                case Keys.Back:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Delete:
                    bHandle = true;
                    break;
            }
            return bHandle;
        }
        protected override void WndProc(ref Message m)
        {
            Msg Msg = (Msg)m.Msg;
            switch (Msg)
            {
                case Msg.WM_MOUSEWHEEL:
                    if (OnMouseWheelEvent != null )
                        OnMouseWheelEvent(m);
                    break;
                default:
                    break;
            }
            // The base call runs for every message, so subscribers see the wheel message first but
            // cannot stop the grid's own handling of it.
            base.WndProc(ref m);
        }
    }
}
