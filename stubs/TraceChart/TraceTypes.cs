// Stand-in for the chart ActiveX's type library (namespace KeysightTrace), which is the chart
// maker's renderer and cannot be had here. It keeps every value that the library hands it and
// gives it back; the pixel mapping, events and painting live in AxTraceCtl.
using System;
using System.Collections.Generic;

namespace KeysightTrace
{
    public enum TrcMouseMode
    {
        eTrcMouseMode_BoxZoom,
        eTrcMouseMode_ZoomArea,
        eTrcMouseMode_ZoomXAxis,
        eTrcMouseMode_ZoomYAxis,
        eTrcMouseMode_FHD,
        eTrcMouseMode_Line,
        eTrcMouseMode_CtrlPointInterpLinear,
        eTrcMouseMode_CtrlPointInterpSmooth,
        eTrcMouseMode_CtrlPointInterpStep
    }

    public enum TrcMkrShape
    {
        eTrcMkrShape_TriangleDown,
        eTrcMkrShape_TriangleLeft,
        eTrcMkrShape_DiamondDown,
        eTrcMkrShape_DiamondLeft
    }

    public enum TrcYAxisStyle
    {
        eTrcYAxisStyle_Dynamic,
        eTrcYAxisStyle_Fixed,
        VERTTICKS
    }

    public enum TrcXDivType
    {
        eTrcXDivType_Seconds
    }

    public enum TrcRefreshType
    {
        eTrcRefreshType_Draw,
        eTrcRefreshType_Scale
    }

    public enum TrcGraphType
    {
    }

    public enum TrcXAxisPosition
    {
    }

    public class TraceData
    {
        private readonly TraceScale _scale;

        internal TraceData(TraceScale scale)
        {
            _scale = scale;
            XDelta = 1;
            Values = new float[0];
        }

        public double XDelta { get; set; }
        public double XFirst { get; set; }
        public string XUnit { get; set; }
        public string YUnit { get; set; }
        public double DecimationRatio { get; set; }
        public int[] DispRgnArr { get; set; }

        /// <summary>
        /// The samples last handed to DataSet.
        /// </summary>
        public float[] Values { get; private set; }

        /// <summary>
        /// Keeps count samples of data from offset on. In the Dynamic Y style the Y scale is set to
        /// their range.
        /// </summary>
        public void DataSet(float[] data, bool reserved1, bool reserved2, int count, int offset)
        {
            float[] values = new float[count];
            Array.Copy(data, offset, values, 0, count);
            Values = values;
            if (_scale.YStyle == TrcYAxisStyle.eTrcYAxisStyle_Dynamic && count > 0)
            {
                float min = float.MaxValue, max = float.MinValue;
                foreach (float value in values)
                {
                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }
                _scale.YMin = min;
                _scale.YMax = max;
            }
        }

        public void Clear()
        {
            Values = new float[0];
        }
    }

    public class TraceScale
    {
        public TrcYAxisStyle YStyle { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
        public double XMin { get; set; }
        public double XMax { get; set; }
    }

    public class TraceGrid
    {
        public TrcXDivType XTicksType { get; set; }
        public double XPerTick { get; set; }
    }

    public class TraceAxis
    {
        public TrcXAxisPosition AxisPosition { get; set; }
    }

    public class TraceAnnotation
    {
        public uint Color { get; set; }
        public uint BackColor { get; set; }
        public int ColsLeft { get; set; }
        public int ColsRight { get; set; }
        public int LinesTop { get; set; }
        public int LinesBottom { get; set; }
        public string XSampleScaleTitle { get; set; }
        public string XTimeScaleTitle { get; set; }
        public string Title { get; set; }
    }

    public class Marker
    {
        public string Text { get; set; }
        public int Position { get; set; }
        public double Y { get; set; }
        public uint Color { get; set; }
        public bool IsOnDataPoint { get; set; }
        public TrcMkrShape ShapeType { get; set; }
        public bool Visible { get; set; }
    }

    public class Markers
    {
        private readonly Dictionary<short, Marker> _markers = new Dictionary<short, Marker>();

        public bool IsAnnotVisible { get; set; }
        public float LineWidth { get; set; }

        /// <summary>
        /// A marker is made the first time its index is used.
        /// </summary>
        public Marker this[short index]
        {
            get
            {
                Marker marker;
                if (!_markers.TryGetValue(index, out marker))
                {
                    marker = new Marker();
                    _markers.Add(index, marker);
                }
                return marker;
            }
        }

        internal IEnumerable<KeyValuePair<short, Marker>> All
        {
            get { return _markers; }
        }
    }

    public class DataPoint
    {
        public DataPoint(int x, double y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public double Y { get; }
    }

    public class DataPoints
    {
        private readonly List<DataPoint> _points = new List<DataPoint>();

        public int Count
        {
            get { return _points.Count; }
        }

        public DataPoint this[int index]
        {
            get { return _points[index]; }
        }

        internal void Add(DataPoint point)
        {
            _points.Add(point);
        }

        internal void Clear()
        {
            _points.Clear();
        }
    }

    public class _ITraceEvents_SelectionChangedEvent
    {
        public int selStart;
        public int selEnd;

        public _ITraceEvents_SelectionChangedEvent(int selStart, int selEnd)
        {
            this.selStart = selStart;
            this.selEnd = selEnd;
        }
    }

    public class _ITraceEvents_MarkerMovedEvent
    {
        public short activeMkr;

        public _ITraceEvents_MarkerMovedEvent(short activeMkr)
        {
            this.activeMkr = activeMkr;
        }
    }

    /// <summary>
    /// Mouse button event: button 1 left, 2 right, 4 middle; shift 1 Shift, 2 Ctrl, 4 Alt.
    /// </summary>
    public class _ITraceEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int xPix;
        public int yPix;

        public _ITraceEvents_MouseDownEvent(short button, short shift, int xPix, int yPix)
        {
            this.button = button;
            this.shift = shift;
            this.xPix = xPix;
            this.yPix = yPix;
        }
    }

    public class _ITraceEvents_AfterMouseDownEvent : _ITraceEvents_MouseDownEvent
    {
        public _ITraceEvents_AfterMouseDownEvent(short button, short shift, int xPix, int yPix)
            : base(button, shift, xPix, yPix)
        {
        }
    }

    public class _ITraceEvents_MouseMoveEvent : _ITraceEvents_MouseDownEvent
    {
        public _ITraceEvents_MouseMoveEvent(short button, short shift, int xPix, int yPix)
            : base(button, shift, xPix, yPix)
        {
        }
    }

    public class _ITraceEvents_AfterMouseMoveEvent : _ITraceEvents_MouseDownEvent
    {
        public _ITraceEvents_AfterMouseMoveEvent(short button, short shift, int xPix, int yPix)
            : base(button, shift, xPix, yPix)
        {
        }
    }

    public class _ITraceEvents_MouseUpEvent : _ITraceEvents_MouseDownEvent
    {
        public _ITraceEvents_MouseUpEvent(short button, short shift, int xPix, int yPix)
            : base(button, shift, xPix, yPix)
        {
        }
    }

    /// <summary>
    /// The wheel's pixels are in screen coordinates.
    /// </summary>
    public class _ITraceEvents_MouseWheelEvent : _ITraceEvents_MouseDownEvent
    {
        public int delta;

        public _ITraceEvents_MouseWheelEvent(short button, short shift, int delta, int xPix, int yPix)
            : base(button, shift, xPix, yPix)
        {
            this.delta = delta;
        }
    }

    public class _ITraceEvents_DataChangedEvent
    {
        public int startIndex;
        public int endIndex;
        public float[] dataPtr;

        public _ITraceEvents_DataChangedEvent(int startIndex, int endIndex, float[] dataPtr)
        {
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.dataPtr = dataPtr;
        }
    }

    public class _ITraceEvents_ZoomBoxReleasedEvent
    {
        public double x1;
        public double x2;
        public double y1;
        public double y2;

        public _ITraceEvents_ZoomBoxReleasedEvent(double x1, double x2, double y1, double y2)
        {
            this.x1 = x1;
            this.x2 = x2;
            this.y1 = y1;
            this.y2 = y2;
        }
    }

    public class _ITraceEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;

        public _ITraceEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public delegate void _ITraceEvents_SelectionChangedEventHandler(object sender, _ITraceEvents_SelectionChangedEvent e);
    public delegate void _ITraceEvents_MarkerMovedEventHandler(object sender, _ITraceEvents_MarkerMovedEvent e);
    public delegate void _ITraceEvents_MouseDownEventHandler(object sender, _ITraceEvents_MouseDownEvent e);
    public delegate void _ITraceEvents_AfterMouseDownEventHandler(object sender, _ITraceEvents_AfterMouseDownEvent e);
    public delegate void _ITraceEvents_MouseMoveEventHandler(object sender, _ITraceEvents_MouseMoveEvent e);
    public delegate void _ITraceEvents_AfterMouseMoveEventHandler(object sender, _ITraceEvents_AfterMouseMoveEvent e);
    public delegate void _ITraceEvents_MouseUpEventHandler(object sender, _ITraceEvents_MouseUpEvent e);
    public delegate void _ITraceEvents_MouseWheelEventHandler(object sender, _ITraceEvents_MouseWheelEvent e);
    public delegate void _ITraceEvents_DataChangedEventHandler(object sender, _ITraceEvents_DataChangedEvent e);
    public delegate void _ITraceEvents_ZoomBoxReleasedEventHandler(object sender, _ITraceEvents_ZoomBoxReleasedEvent e);
    public delegate void _ITraceEvents_KeyDownEventHandler(object sender, _ITraceEvents_KeyDownEvent e);
}
