// Stand-in for the chart ActiveX's trace object (namespace KeysightTrace): it keeps the data,
// scales, selection and control points that it is handed, and maps pixels of its control's client
// area linearly to data values.
using System;
using System.Windows.Forms;

namespace KeysightTrace
{
    public class TraceThread
    {
        private readonly Control _owner;
        private readonly Markers _markers;
        private readonly DataPoints _controlPoints = new DataPoints();

        internal TraceThread(Control owner, Markers markers)
        {
            _owner = owner;
            _markers = markers;
            Scale = new TraceScale();
            Data = new TraceData(Scale);
            Grid = new TraceGrid();
            AxisX = new TraceAxis();
            Annotation = new TraceAnnotation();
            ScaleConvert = new ScaleConvert(owner, Data, Scale);
        }

        public TraceData Data { get; }
        public TraceScale Scale { get; }
        public TraceGrid Grid { get; }
        public TraceAxis AxisX { get; }
        public TraceAnnotation Annotation { get; }
        public ScaleConvert ScaleConvert { get; }

        public bool IsRefreshOnChanged { get; set; }
        public bool DrawEnable { get; set; }
        public bool SimulateAutoScale { get; set; }
        public bool IsAllowToCaptureMouse { get; set; }
        public double MaxInstLimit { get; set; }
        public double MinInstLimit { get; set; }
        public TrcMouseMode MouseMode { get; set; }
        public bool TimeScale { get; set; }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        public void SetSelectionIndex(int start, int end)
        {
            SelectionStart = start;
            SelectionEnd = end;
        }

        public void AddControlPoints(int x, double y)
        {
            _controlPoints.Add(new DataPoint(x, y));
        }

        public DataPoints GetAllControlPoints()
        {
            return _controlPoints;
        }

        public void ClearAllControlPoints()
        {
            _controlPoints.Clear();
        }

        public void GetChartingSize(ref int width, ref int height)
        {
            width = _owner.ClientSize.Width;
            height = _owner.ClientSize.Height;
        }

        /// <summary>
        /// The pixels of markers 0 and 1 (X1, X2) and of markers 2 and 3 (Y1, Y2).
        /// </summary>
        public void GetCursorPosition(ref short left, ref short right, ref short top, ref short bottom)
        {
            left = (short)ScaleConvert.PixAtIndex(_markers[0].Position);
            right = (short)ScaleConvert.PixAtIndex(_markers[1].Position);
            top = (short)ScaleConvert.PixAtY(_markers[2].Y, true);
            bottom = (short)ScaleConvert.PixAtY(_markers[3].Y, true);
        }

        public short TraceInGrid(int xPix, int yPix)
        {
            return (short)(_owner.ClientRectangle.Contains(xPix, yPix) ? 1 : 0);
        }

        public void Refresh(TrcRefreshType type)
        {
            _owner.Invalidate();
        }
    }

    /// <summary>
    /// X runs from Data.XFirst at the left across the data count times XDelta; Y runs from
    /// Scale.YMax at the top to Scale.YMin at the bottom.
    /// </summary>
    public class ScaleConvert
    {
        private readonly Control _owner;
        private readonly TraceData _data;
        private readonly TraceScale _scale;

        internal ScaleConvert(Control owner, TraceData data, TraceScale scale)
        {
            _owner = owner;
            _data = data;
            _scale = scale;
        }

        private double Width
        {
            get { return Math.Max(1, _owner.ClientSize.Width); }
        }

        private double Height
        {
            get { return Math.Max(1, _owner.ClientSize.Height); }
        }

        private double YSpan
        {
            get { return _scale.YMax == _scale.YMin ? 1 : _scale.YMax - _scale.YMin; }
        }

        public double XAtPix(int xPix)
        {
            return _data.XFirst + xPix * _data.Values.Length * _data.XDelta / Width;
        }

        public double YAtPix(int yPix)
        {
            return _scale.YMax - yPix * YSpan / Height;
        }

        public int PixAtY(double y, bool clip)
        {
            return (int)Math.Round((_scale.YMax - y) * Height / YSpan);
        }

        internal int IndexAtPix(int xPix)
        {
            int index = (int)Math.Floor(xPix * _data.Values.Length / Width);
            return Math.Max(0, Math.Min(_data.Values.Length - 1, index));
        }

        internal int PixAtIndex(int index)
        {
            return _data.Values.Length == 0 ? 0 : (int)Math.Round(index * Width / _data.Values.Length);
        }
    }
}
