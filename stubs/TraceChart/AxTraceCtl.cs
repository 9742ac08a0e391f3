// Stand-in for the chart ActiveX control (namespace AxKeysightTrace), which is the chart maker's
// renderer and cannot be had here. It keeps what it is handed (see TraceThread), raises its
// events from the like mouse and key input on itself, and paints its data as a line with its
// visible markers. DrawToDc and DrawToDcEx draw nothing: on 64-bit Mono the int device context
// that callers pass cannot reach their bitmap.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KeysightTrace;

namespace AxKeysightTrace
{
    /// <summary>
    /// Derives from Control, not from AxHost as an imported ActiveX wrapper does. No ActiveX object
    /// is ever created, and OcxState is only stored, never applied to a control.
    /// </summary>
    public class AxTraceCtl : Control, ISupportInitialize
    {
        private const int MARKER_HIT_PIXELS = 4;

        private Point _pressPoint;
        private Point _lastPoint;
        private bool _pressed;
        private short _dragMarker = -1;
        private int _changedFrom;
        private int _changedTo;

        public event _ITraceEvents_SelectionChangedEventHandler SelectionChanged;
        public event _ITraceEvents_MarkerMovedEventHandler MarkerMoved;
        public event _ITraceEvents_MouseDownEventHandler MouseDownEvent;
        public event _ITraceEvents_AfterMouseDownEventHandler AfterMouseDown;
        public event _ITraceEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _ITraceEvents_AfterMouseMoveEventHandler AfterMouseMove;
        public event _ITraceEvents_MouseUpEventHandler MouseUpEvent;
        public event _ITraceEvents_MouseWheelEventHandler MouseWheelEvent;
        public event _ITraceEvents_DataChangedEventHandler DataChanged;
        public event _ITraceEvents_ZoomBoxReleasedEventHandler ZoomBoxReleased;
        public event _ITraceEvents_KeyDownEventHandler KeyDownEvent;
        public event EventHandler DblClick;

        public AxTraceCtl()
        {
            Markers = new Markers();
            TraceThread = new TraceThread(this, Markers);
            DrawColor = Color.Yellow;
            GridColor = Color.Gray;
            GridBackColor = Color.Black;
            DrawLineWidth = 1;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
        }

        public TraceThread TraceThread { get; }
        public Markers Markers { get; }

        public TraceAnnotation Annotation
        {
            get { return TraceThread.Annotation; }
        }

        public AxHost.State OcxState { get; set; }
        public Color DrawColor { get; set; }
        public Color GridColor { get; set; }
        public Color GridBackColor { get; set; }
        public float DrawLineWidth { get; set; }
        public bool GridVisible { get; set; }
        public TrcGraphType DrawGraphType { get; set; }
        public short GridXTicks { get; set; }
        public short GridYTicks { get; set; }
        public bool AnnXVisible { get; set; }
        public bool AnnYVisible { get; set; }

        public bool IsRefreshOnChanged
        {
            get { return TraceThread.IsRefreshOnChanged; }
            set { TraceThread.IsRefreshOnChanged = value; }
        }

        public double SclYMin
        {
            get { return TraceThread.Scale.YMin; }
        }

        public double SclYMax
        {
            get { return TraceThread.Scale.YMax; }
        }

        public void DrawToDc(int hdc, int x, int y, int width, int height, double scale)
        {
        }

        public void DrawToDcEx(int hdc, int x, int y, int width, int height, double scale, bool preview)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static short ButtonCode(MouseButtons buttons)
        {
            short code = 0;
            if ((buttons & MouseButtons.Left) != 0) code |= 1;
            if ((buttons & MouseButtons.Right) != 0) code |= 2;
            if ((buttons & MouseButtons.Middle) != 0) code |= 4;
            return code;
        }

        private static short ShiftCode(Keys modifiers)
        {
            short code = 0;
            if ((modifiers & Keys.Shift) != 0) code |= 1;
            if ((modifiers & Keys.Control) != 0) code |= 2;
            if ((modifiers & Keys.Alt) != 0) code |= 4;
            return code;
        }

        /// <summary>
        /// Markers 0 and 1 are X markers, caught by their column; markers 2 and 3 are Y markers,
        /// caught by their row.
        /// </summary>
        private short MarkerAt(Point point)
        {
            ScaleConvert convert = TraceThread.ScaleConvert;
            foreach (var entry in Markers.All)
            {
                if (!entry.Value.Visible) continue;
                int distance = entry.Key <= 1
                    ? Math.Abs(point.X - convert.PixAtIndex(entry.Value.Position))
                    : Math.Abs(point.Y - convert.PixAtY(entry.Value.Y, true));
                if (distance <= MARKER_HIT_PIXELS) return entry.Key;
            }
            return -1;
        }

        /// <summary>
        /// Sets the samples between two points along the straight line that joins them.
        /// </summary>
        private void DrawData(Point from, Point to)
        {
            float[] values = TraceThread.Data.Values;
            if (values.Length == 0) return;
            ScaleConvert convert = TraceThread.ScaleConvert;
            int i1 = convert.IndexAtPix(from.X), i2 = convert.IndexAtPix(to.X);
            double y1 = convert.YAtPix(from.Y), y2 = convert.YAtPix(to.Y);
            for (int i = Math.Min(i1, i2); i <= Math.Max(i1, i2); i++)
                values[i] = (float)(i1 == i2 ? y2 : y1 + (y2 - y1) * (i - i1) / (i2 - i1));
            _changedFrom = Math.Min(_changedFrom, Math.Min(i1, i2));
            _changedTo = Math.Max(_changedTo, Math.Max(i1, i2));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            short button = ButtonCode(e.Button), shift = ShiftCode(ModifierKeys);
            MouseDownEvent?.Invoke(this, new _ITraceEvents_MouseDownEvent(button, shift, e.X, e.Y));
            AfterMouseDown?.Invoke(this, new _ITraceEvents_AfterMouseDownEvent(button, shift, e.X, e.Y));
            _pressed = true;
            _pressPoint = _lastPoint = e.Location;
            _dragMarker = MarkerAt(e.Location);
            _changedFrom = int.MaxValue;
            _changedTo = int.MinValue;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            short button = ButtonCode(e.Button), shift = ShiftCode(ModifierKeys);
            MouseMoveEvent?.Invoke(this, new _ITraceEvents_MouseMoveEvent(button, shift, e.X, e.Y));
            AfterMouseMove?.Invoke(this, new _ITraceEvents_AfterMouseMoveEvent(button, shift, e.X, e.Y));
            if (_pressed && _dragMarker < 0 && TraceThread.MouseMode == TrcMouseMode.eTrcMouseMode_FHD)
            {
                DrawData(_lastPoint, e.Location);
                _lastPoint = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseUpEvent?.Invoke(this, new _ITraceEvents_MouseUpEvent(ButtonCode(e.Button), ShiftCode(ModifierKeys), e.X, e.Y));
            if (!_pressed) return;
            _pressed = false;
            ScaleConvert convert = TraceThread.ScaleConvert;
            if (_dragMarker >= 0)
            {
                Marker marker = Markers[_dragMarker];
                if (_dragMarker <= 1)
                {
                    marker.Position = convert.IndexAtPix(e.X);
                    if (marker.Position < TraceThread.Data.Values.Length)
                        marker.Y = TraceThread.Data.Values[marker.Position];
                }
                else
                {
                    marker.Y = convert.YAtPix(e.Y);
                }
                Invalidate();
                MarkerMoved?.Invoke(this, new _ITraceEvents_MarkerMovedEvent(_dragMarker));
                return;
            }
            switch (TraceThread.MouseMode)
            {
                case TrcMouseMode.eTrcMouseMode_BoxZoom:
                    int start = convert.IndexAtPix(_pressPoint.X), end = convert.IndexAtPix(e.X);
                    TraceThread.SetSelectionIndex(Math.Min(start, end), Math.Max(start, end));
                    SelectionChanged?.Invoke(this, new _ITraceEvents_SelectionChangedEvent(Math.Min(start, end), Math.Max(start, end)));
                    break;
                case TrcMouseMode.eTrcMouseMode_ZoomArea:
                case TrcMouseMode.eTrcMouseMode_ZoomXAxis:
                case TrcMouseMode.eTrcMouseMode_ZoomYAxis:
                    ZoomBoxReleased?.Invoke(this, new _ITraceEvents_ZoomBoxReleasedEvent(
                        convert.XAtPix(_pressPoint.X), convert.XAtPix(e.X), convert.YAtPix(_pressPoint.Y), convert.YAtPix(e.Y)));
                    break;
                case TrcMouseMode.eTrcMouseMode_FHD:
                case TrcMouseMode.eTrcMouseMode_Line:
                    if (TraceThread.Data.Values.Length == 0) break;
                    DrawData(TraceThread.MouseMode == TrcMouseMode.eTrcMouseMode_FHD ? _lastPoint : _pressPoint, e.Location);
                    Invalidate();
                    DataChanged?.Invoke(this, new _ITraceEvents_DataChangedEvent(_changedFrom, _changedTo, TraceThread.Data.Values));
                    break;
                default:
                    TraceThread.AddControlPoints(convert.IndexAtPix(e.X), convert.YAtPix(e.Y));
                    Invalidate();
                    break;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Point screen = PointToScreen(e.Location);
            MouseWheelEvent?.Invoke(this, new _ITraceEvents_MouseWheelEvent(ButtonCode(e.Button), ShiftCode(ModifierKeys), e.Delta, screen.X, screen.Y));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            DblClick?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDownEvent?.Invoke(this, new _ITraceEvents_KeyDownEvent((short)e.KeyCode, ShiftCode(e.Modifiers)));
        }

        private static Color ToColor(uint packed)
        {
            return Color.FromArgb((int)(packed & 0xFF), (int)((packed >> 8) & 0xFF), (int)((packed >> 16) & 0xFF));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(GridBackColor);
            ScaleConvert convert = TraceThread.ScaleConvert;
            float[] values = TraceThread.Data.Values;
            if (values.Length > 1)
            {
                PointF[] points = new PointF[values.Length];
                for (int i = 0; i < values.Length; i++)
                    points[i] = new PointF((float)i * ClientSize.Width / values.Length, convert.PixAtY(values[i], true));
                using (Pen pen = new Pen(DrawColor, Math.Max(1, DrawLineWidth)))
                    g.DrawLines(pen, points);
            }
            foreach (var entry in Markers.All)
            {
                if (!entry.Value.Visible) continue;
                using (Pen pen = new Pen(ToColor(entry.Value.Color)))
                {
                    if (entry.Key <= 1)
                    {
                        int x = convert.PixAtIndex(entry.Value.Position);
                        g.DrawLine(pen, x, 0, x, ClientSize.Height);
                    }
                    else
                    {
                        int y = convert.PixAtY(entry.Value.Y, true);
                        g.DrawLine(pen, 0, y, ClientSize.Width, y);
                    }
                }
            }
        }
    }
}
