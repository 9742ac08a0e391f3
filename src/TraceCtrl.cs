/*
 * Wraps a hosted ActiveX trace chart in a WinForms user control for one channel: it exposes the
 * chart's drawing, grid, scale, annotation and marker settings and turns the chart's native events
 * into events tagged with the channel. Data arrives through PopulateChart as a decimated request.
 * The stored request's beginIdx and DecimationFactor then convert, in both directions, between the
 * sample indices callers use and the trace point indices the chart uses. Selection and marker
 * positions are kept in sample space, in fields and in a WfeMarker list, and are projected onto
 * the chart again whenever data, selection or markers change. The chart event handlers pass any
 * exception to TraceExceptionEvent instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KeysightTrace;
using AxKeysightTrace;

namespace Keysight.Wfe.Common
{
    /// <summary>
    /// Each instance is bound to the channel given at construction, and that channel is placed in
    /// the arguments of every event it raises.
    /// </summary>
    public class TraceCtrl : UserControl, ITraceCtrl
    {
        public event TraceDoubleClickEventHandler TraceDoubleClickEvent;
        public event TraceMouseDownEventHandler TraceMouseDownEvent;
        public event TraceAfterMouseDownEventHandler TraceAfterMouseDownEvent;
        public event TraceMarkerMovedEventHandler TraceMarkerMovedEvent;
        public event TraceSelectionChangedEventHandler TraceSelectionChangedEvent;
        public event TraceDataChangedEventHandler TraceDataChangedEvent;
        public event TraceMouseWheelEventHandler TraceMouseWheelEvent;
        public event TraceZoomBoxReleasedEventHandler TraceZoomBoxReleasedEvent;
        public event TraceMouseMoveEventHandler TraceMouseMoveEvent;
        public event TraceAfterMouseMoveEventHandler TraceAfterMouseMoveEvent;
        public event TraceMouseUpEventHandler TraceMouseUpEvent;
        public event TraceKeyDownEventHandler TraceKeyDownEvent;
        /// <summary>
        /// Receives any exception caught inside the chart event handlers below; when nothing is
        /// subscribed, the exception is dropped.
        /// </summary>
        public event TraceExceptionEventHandler TraceExceptionEvent;

        /// <summary>
        /// The last request passed to PopulateChart, with its Data possibly replaced by
        /// ApplyMinimumDataConstraint. It stays null until the first PopulateChart call, and the
        /// index conversions either skip their work or fall back while it is null.
        /// </summary>
        private DecimatedDataRequest _DecimatedDataRequest;
        /// <summary>
        /// The selection in caller sample indices, as last set by SetSelection or derived from a
        /// chart selection.
        /// </summary>
        private int _nStartSelectionIndex = 0;
        private int _nEndSelectionIndex = 0;
        /// <summary>
        /// The same selection in chart trace indices, where trace index = (sample - beginIdx) /
        /// DecimationFactor. SelectionChangedHandler compares against these to tell which end of a
        /// range moved.
        /// </summary>
        private int _nTraceStartSelectionIndex = 0;
        private int _nTraceEndSelectionIndex = 0;
        private bool _bTimeScale;
        private enumChannelID _Channel;
        private string _TimeScaleUnit;
        private List<IWfeMarker> _WfeMarkers = null;
        /// <summary>
        /// The displayed region as two trace indices, first and last, rebuilt by PopulateChart.
        /// SelectionChangedHandler clamps chart selections to element 1.
        /// </summary>
        private int[] _arrDispRgn = new int[2];
        private double _dAmplitude;
        private bool _bAutoScale;

        /// <summary>
        /// Holds up to this many recent mouse-move Y pixels, which GetMouseMovement uses to judge
        /// the drag direction.
        /// </summary>
        private const int MOUSE_TRACK_QUEUE_SIZE = 4;
        private Queue<int> _mouseTrackingQueue;

        private AxKeysightTrace.AxTraceCtl _oAxTrace;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters here. InitializeComponent creates _oAxTrace, which the marker setup
        /// and every subscription below then use. Drawing starts disabled and the X axis starts in
        /// sample mode rather than time mode.
        /// </summary>
        public TraceCtrl(enumChannelID oChannel)
        {
            _Channel = oChannel;
            _bAutoScale = true;
            _mouseTrackingQueue = new Queue<int>(MOUSE_TRACK_QUEUE_SIZE);
            InitializeComponent();
            // This runs before any data exists, so SetMkrXPos writes marker X positions to the
            // chart unconverted.
            InitializeWfeMarker();
            _oAxTrace.SelectionChanged += SelectionChangedHandler;
            _oAxTrace.MarkerMoved += MarkerMovedHandler;
            _oAxTrace.MouseDownEvent += MouseDownEventHandler;
            _oAxTrace.AfterMouseDown += AfterMouseDownEventHandler;
            _oAxTrace.DblClick += SegmentDoubleClickHandler;
            _oAxTrace.DataChanged += GraphicsDataChangedHandler;
            _oAxTrace.MouseWheelEvent += MouseWheelEventHandler;
            _oAxTrace.ZoomBoxReleased += TraceZoomBoxReleasedEventHandler;
            _oAxTrace.MouseUpEvent += MouseUpEventHandler;
            _oAxTrace.MouseMoveEvent += MouseMoveEventHandler;
            _oAxTrace.AfterMouseMove += AfterMouseMoveEventHandler;
            _oAxTrace.KeyDownEvent += KeyDownEventHandler;
            _oAxTrace.Annotation.XSampleScaleTitle = "Samples";
            _oAxTrace.Annotation.XTimeScaleTitle = "Time";
            // Drawing stays off until DrawingEnable is set, which also switches the border layout
            // in TraceCtrl_Resize.
            _oAxTrace.TraceThread.DrawEnable = false;
            _bTimeScale = false;
        }

        /// <summary>
        /// The finalizer only drops the reference to the hosted chart and performs no other
        /// cleanup.
        /// </summary>
        ~TraceCtrl()
        {
            if (_oAxTrace != null)
            {
                _oAxTrace = null;
            }
        }

        /// <summary>
        /// Creates the four fixed markers in order: slots 0 and 1 are X1 and X2, slots 2 and 3 are
        /// Y1 and Y2. MarkerMovedHandler and both visibility checks use these slot numbers
        /// directly. ConfigureMarker leaves each marker hidden at position 0.
        /// </summary>
        private void InitializeWfeMarker()
        {
            _WfeMarkers = new List<IWfeMarker>();
            int nMkrIndex = CreateMarker(enumMarkerType.eXMarker);
            ConfigureMarker(nMkrIndex);
            _oAxTrace.Markers[(short)nMkrIndex].Text = "X1";

            nMkrIndex = CreateMarker(enumMarkerType.eXMarker);
            ConfigureMarker(nMkrIndex);
            _oAxTrace.Markers[(short)nMkrIndex].Text = "X2";

            nMkrIndex = CreateMarker(enumMarkerType.eYMarker);
            ConfigureMarker(nMkrIndex);
            _oAxTrace.Markers[(short)nMkrIndex].Text = "Y1";

            nMkrIndex = CreateMarker(enumMarkerType.eYMarker);
            ConfigureMarker(nMkrIndex);
            _oAxTrace.Markers[(short)nMkrIndex].Text = "Y2";
        }

        #region Chart Drawing and Grid Attributes

        public Color DrawColor
        {
            get
            {
                return _oAxTrace.DrawColor;
            }
            set
            {
                _oAxTrace.DrawColor = value;
            }
        }

        public Color GridColor
        {
            get
            {
                return _oAxTrace.GridColor;
            }
            set
            {
                _oAxTrace.GridColor = value;
            }
        }

        public float DrawLineWidth
        {
            get
            {
                return _oAxTrace.DrawLineWidth;
            }
            set
            {
                _oAxTrace.DrawLineWidth = value;
            }
        }

        public bool GridVisible
        {
            get
            {
                return _oAxTrace.GridVisible;
            }
            set
            {
                _oAxTrace.GridVisible = value;
            }
        }

        public TrcGraphType DrawGraphType
        {
            get
            {
                return _oAxTrace.DrawGraphType;
            }
            set
            {
                _oAxTrace.DrawGraphType = value;
            }
        }

        /// <summary>
        /// The getter reads the flag from TraceThread, while the setter writes it on the control
        /// itself. PopulateChart and the MouseMode setter write the TraceThread flag directly.
        /// </summary>
        public bool RefreshOnChanged
        {
            get
            {
                return _oAxTrace.TraceThread.IsRefreshOnChanged;
            }
            set
            {
                _oAxTrace.IsRefreshOnChanged = value;
            }
        }

        public TrcXDivType GridXTicksType
        {
            get
            {
                return _oAxTrace.TraceThread.Grid.XTicksType;
            }
            set
            {
                _oAxTrace.TraceThread.Grid.XTicksType = value;
            }
        }

        public double GridXPerTick
        {
            get
            {
                return _oAxTrace.TraceThread.Grid.XPerTick;
            }
            set
            {
                _oAxTrace.TraceThread.Grid.XPerTick = value;
            }
        }

        public short GridXTicks
        {
            get
            {
                return _oAxTrace.GridXTicks;
            }
            set
            {
                _oAxTrace.GridXTicks = value;
            }
        }

        public short GridYTicks
        {
            get
            {
                return _oAxTrace.GridYTicks;
            }
            set
            {
                _oAxTrace.GridYTicks = value;
            }
        }

        public TrcXAxisPosition XAxisPosition
        {
            get
            {
                return _oAxTrace.TraceThread.AxisX.AxisPosition;
            }
            set
            {
                _oAxTrace.TraceThread.AxisX.AxisPosition = value;
            }
        }

        /// <summary>
        /// Kept only in this class. The MouseMode setter reads it to choose a Dynamic or Fixed Y
        /// axis style, so a new value takes effect on the next mode change.
        /// </summary>
        public bool AutoScale
        {
            get
            {
                return _bAutoScale;
            }
            set
            {
                _bAutoScale = value;
            }
        }
        /// <summary>
        /// SimulateAutoScale does not perform an autoscale.
        /// Instead, it allows the Trace plotter to use the scale values
        /// supplied from Set(YMin, YMax, XMin, XMax) and draw the data to scale.
        /// 
        /// If false, then the individual axes auto-adjust to the data within.
        /// Thus for a chart, where X is +-30KHz, and Y is +.01 to -.01,
        /// X autoscales to the data at +-30KHz, and Y autoscales to the data at .01 to -.01.
        /// 
        /// If true, then a chart where X is +-30KHz and Y is +.01 to -.01 will have its axes
        /// always set according to those definitions regardless of the data within.
        /// </summary>
        public bool SimulateAutoScale
        {
            get
            {
                return _oAxTrace.TraceThread.SimulateAutoScale;
            }
            set
            {
                _oAxTrace.TraceThread.SimulateAutoScale = value;
            }
        }

        public bool IsAllowToCaptureMouse
        {
            get
            {
                return _oAxTrace.TraceThread.IsAllowToCaptureMouse;
            }
            set
            {
                _oAxTrace.TraceThread.IsAllowToCaptureMouse = value;
            }
        }

        /// <summary>
        /// This method should be when user don't wish to have control on Trace.
        /// Tis method disables the UI opertions on TraceControl.
        ///  
        /// </summary>
        public bool DrawingEnable
        {
            get
            {
                return _oAxTrace.TraceThread.DrawEnable;
            }
            set
            {
                _oAxTrace.TraceThread.DrawEnable = value;
                // Re-lays out the control at once, so the highlight frame appears or disappears
                // with the new drawing state instead of waiting for a real resize.
                TraceCtrl_Resize(null, null);
            }
        }

        public double MaxInstLimit
        {
            get
            {
                return _oAxTrace.TraceThread.MaxInstLimit;
            }
            set
            {
                _oAxTrace.TraceThread.MaxInstLimit = value;
            }
        }
        public double MinInstLimit
        {
            get
            {
                return _oAxTrace.TraceThread.MinInstLimit;
            }
            set
            {
                _oAxTrace.TraceThread.MinInstLimit = value;
            }
        }
        #endregion

        #region Selection Accessors
        //Get/Set Selection
        public void GetSelection(out int nStartIndex, out int nEndIndex)
        {
            // Both values are in sample space, not trace space.
            nStartIndex = _nStartSelectionIndex;
            nEndIndex = _nEndSelectionIndex;
        }

        /// <summary>
        /// Takes sample indices. Before the first PopulateChart there is no request to convert
        /// with, so the call does nothing at all and raises no event.
        /// </summary>
        public void SetSelection(int nStartIndex, int nEndIndex)
        {
            if (_DecimatedDataRequest == null) return;
            bool bRaiseEvent = false;
            if ((nStartIndex != _nStartSelectionIndex) || (_nEndSelectionIndex != nEndIndex))
            {
                int nTraceStart, nTraceEnd;
                // Start rounds down and end rounds up, so the chart selection covers every
                // decimated point the sample range touches. With beginIdx 1000 and factor 4,
                // samples 1010 to 1021 give floor(10/4)=2 and ceil(21/4)=6.
                nTraceStart = (int)Math.Floor((decimal)(nStartIndex - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);
                nTraceEnd = (int)Math.Ceiling((decimal)(nEndIndex - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);

                // A sample before beginIdx gives a negative trace index, for example floor(-10/4)
                // = -3, which is clamped to the first point.
                if (nTraceStart < 0) nTraceStart = 0;
                if (nTraceEnd < 0) nTraceEnd = 0;
                _oAxTrace.TraceThread.SetSelectionIndex(nTraceStart, nTraceEnd);

                _nTraceStartSelectionIndex = nTraceStart;
                _nTraceEndSelectionIndex = nTraceEnd;

                // The caller's sample indices are stored unclamped, so GetSelection returns
                // exactly what was set, even where the chart shows a clamped range.
                _nStartSelectionIndex = nStartIndex;
                _nEndSelectionIndex = nEndIndex;
                bRaiseEvent = true;
            }
            else
            {
                if ((nStartIndex == 0) && (nEndIndex == 0))
                {
                    //special case for Reset Zero
                    _oAxTrace.TraceThread.SetSelectionIndex(0, 0);
                    _nTraceStartSelectionIndex = 0;
                    _nTraceEndSelectionIndex = 0;
                    bRaiseEvent = true;
                }
            }

            // The flag is set on any real change as well as on a zero reset. When neither
            // happened, no event is raised.
            if ((TraceSelectionChangedEvent != null) && bRaiseEvent)
            {
                TraceSelectionChangedEventArg eArg = new TraceSelectionChangedEventArg(_Channel, _nStartSelectionIndex, _nEndSelectionIndex);
                TraceSelectionChangedEvent(this, eArg);
            }
        }
        #endregion

        #region Mouse Modes Attribute
        /// <summary>
        /// Maps the chart's mouse mode to the caller's enum. All three control-point interpolation
        /// modes report ePointDraw, and BoxZoom or any unlisted mode reports eSelectMode.
        /// </summary>
        public enumMouseMode MouseMode
        {
            get
            {
                enumMouseMode oRet = enumMouseMode.eSelectMode;
                switch (_oAxTrace.TraceThread.MouseMode)
                {
                    case TrcMouseMode.eTrcMouseMode_FHD:
                        oRet = enumMouseMode.eFreeHandDraw;
                        break;
                    case TrcMouseMode.eTrcMouseMode_Line:
                        oRet = enumMouseMode.eLineDraw;
                        break;
                    case TrcMouseMode.eTrcMouseMode_ZoomArea:
                        oRet = enumMouseMode.eZoomArea;
                        break;
                    case TrcMouseMode.eTrcMouseMode_ZoomXAxis:
                        oRet = enumMouseMode.eZoomXAxis;
                        break;
                    case TrcMouseMode.eTrcMouseMode_ZoomYAxis:
                        oRet = enumMouseMode.eZoomYAxis;
                        break;
                    case TrcMouseMode.eTrcMouseMode_CtrlPointInterpLinear:
                        oRet = enumMouseMode.ePointDraw;
                        break;
                    case TrcMouseMode.eTrcMouseMode_CtrlPointInterpSmooth:
                        oRet = enumMouseMode.ePointDraw;
                        break;
                    case TrcMouseMode.eTrcMouseMode_CtrlPointInterpStep:
                        oRet = enumMouseMode.ePointDraw;
                        break;
                    case TrcMouseMode.eTrcMouseMode_BoxZoom:
                        oRet = enumMouseMode.eSelectMode;
                        break;
                    default:
                        break;
                }

                return oRet;
            }
            set
            {
                enumMouseMode Mode = value;
                // Setting the mode that is already active acts as a toggle back to select mode.
                // eZoomOut is exempt because it always ends in select mode anyway.
                if ((MouseMode == Mode) && (Mode != enumMouseMode.eZoomOut))
                    Mode = enumMouseMode.eSelectMode;// back to select mode if click is pressed twice

                // The Y style is reset from AutoScale on every mode change. LineDraw and PointDraw
                // then override it with Fixed below.
                if (AutoScale)
                    _oAxTrace.TraceThread.Scale.YStyle = TrcYAxisStyle.eTrcYAxisStyle_Dynamic;
                else
                    _oAxTrace.TraceThread.Scale.YStyle = TrcYAxisStyle.eTrcYAxisStyle_Fixed;

                if (Mode == enumMouseMode.eSelectMode)
                {
                    // Select mode uses the chart's BoxZoom mode, and leaving a drawing mode this
                    // way clears any control points already placed.
                    _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_BoxZoom;
                    _oAxTrace.TraceThread.ClearAllControlPoints();
                }
                else if (Mode == enumMouseMode.eZoomOut)
                {
                    _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_BoxZoom;
                    // The recursive set runs the select-mode path, which clears control points and
                    // repaints. Because the getter now reports eSelectMode for BoxZoom, the toggle
                    // check keeps select mode.
                    MouseMode = enumMouseMode.eSelectMode;
                }
                else
                {
                    // Every tool mode other than select collapses the current selection to a
                    // single point at its start, or to trace index 0 before any data.
                    int StartX = 0;
                    // Rounds to the nearest point, not down as SetSelection does. With beginIdx
                    // 1000 and factor 4, a start of 1010 gives 2.5, which decimal rounding to even
                    // makes 2.
                    if (_DecimatedDataRequest != null)
                        StartX = (int)Math.Round((decimal)(_nStartSelectionIndex - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);
                    // clean up old selection
                    _oAxTrace.TraceThread.SetSelectionIndex(StartX, StartX);                        

                    _nTraceStartSelectionIndex = StartX;
                    _nTraceEndSelectionIndex = StartX;

                    switch (Mode)
                    {
                        case (enumMouseMode.eZoomArea):
                            _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_ZoomArea;
                            break;
                        case (enumMouseMode.eZoomXAxis):
                            _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_ZoomXAxis;
                            break;
                        case (enumMouseMode.eZoomYAxis):
                            _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_ZoomYAxis;
                            break;
                        case (enumMouseMode.eFreeHandDraw):
                            _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_FHD;
                            _oAxTrace.TraceThread.IsRefreshOnChanged = true;
                            break;
                        case (enumMouseMode.eLineDraw):
                            // Line drawing works against a fixed Y range, so the axis is pinned
                            // first. If no samples are loaded, ConfigureYAxisInFixedStyle may set
                            // that range to -1..1.
                            ConfigureYAxisInFixedStyle();
                            _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_Line;
                            break;
                        case (enumMouseMode.ePointDraw):
                            ConfigureYAxisInFixedStyle();
                            _oAxTrace.TraceThread.IsRefreshOnChanged = true;
                            _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_CtrlPointInterpSmooth;
                            // Setting Interpolation writes the smooth control-point mode again and
                            // repaints, so point drawing always starts with smooth interpolation.
                            Interpolation = enumInterpolation.eSmooth;                            
                            break;
                    }
                }
                this._oAxTrace.Invalidate();
            }
        }

        /// <summary>
        /// Derived only from the chart's mouse mode, so it reads eNone outside the control-point
        /// drawing modes. The setter switches the chart into a control-point mode whatever the
        /// current mode is, and any value other than linear or smooth, including eNone, selects
        /// step.
        /// </summary>
        public enumInterpolation Interpolation
        {
            get
            {
                enumInterpolation eRet = enumInterpolation.eNone;
                switch (_oAxTrace.TraceThread.MouseMode)
                {
                    case TrcMouseMode.eTrcMouseMode_CtrlPointInterpLinear:
                        eRet = enumInterpolation.eLinear;
                        break;
                    case TrcMouseMode.eTrcMouseMode_CtrlPointInterpSmooth:
                        eRet = enumInterpolation.eSmooth;
                        break;
                    case TrcMouseMode.eTrcMouseMode_CtrlPointInterpStep:
                        eRet = enumInterpolation.eStep;
                        break;
                }
                return eRet;
            }
            set
            {
                enumInterpolation eType = value;
                if (eType == enumInterpolation.eLinear)
                    _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_CtrlPointInterpLinear;
                else if (eType == enumInterpolation.eSmooth)
                    _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_CtrlPointInterpSmooth;
                else
                    _oAxTrace.TraceThread.MouseMode = TrcMouseMode.eTrcMouseMode_CtrlPointInterpStep;
                this._oAxTrace.Invalidate();
            }
        }
        #endregion

        #region Channel, Cursor, Pixel Locations and Grid

        public enumChannelID Channel
        {
            get
            {
                return _Channel;
            }
        }

        public void GetCursorPosition(ref short left, ref short right, ref short top, ref short bottom)
        {
            _oAxTrace.TraceThread.GetCursorPosition(ref left, ref right, ref top, ref bottom);
        }

        /// <summary>
        /// The chart returns a short, and any nonzero value means the pixel lies inside the grid.
        /// </summary>
        public bool PixelInTraceGrid(int xPix, int yPix)
        {
            short retVal;
            retVal = _oAxTrace.TraceThread.TraceInGrid(xPix, yPix);

            return (retVal != 0);
        }

        public int PixAtY(double dY)
        {
            int nPixel;
            nPixel = _oAxTrace.TraceThread.ScaleConvert.PixAtY(dY, true);
            return nPixel;
        }
        #endregion

        #region Annotation Drawing Routines
        //Annotation color
        public Color AnnotationForeColor
        {
            // Colors travel through TraceUtil in both directions, because the chart stores
            // annotation colors as unsigned integers.
            get
            {
                return TraceUtil.UintToColor((int)_oAxTrace.Annotation.Color);
            }
            set
            {
                uint Col = TraceUtil.ColorToUInt(value);
                _oAxTrace.Annotation.Color = Col;
            }
        }
        //Annotation background
        public Color AnnotationBackColor
        {
            get
            {
                return TraceUtil.UintToColor((int)_oAxTrace.Annotation.BackColor);
            }
            set
            {
                uint Col = TraceUtil.ColorToUInt(value);
                _oAxTrace.Annotation.BackColor = Col;
            }
        }
        //Annotation x visible/invisible
        public bool AnnotationXVisible
        {
            get
            {
                return _oAxTrace.AnnXVisible;
            }
            set
            {
                _oAxTrace.AnnXVisible = value;
            }
        }
        //Annotation y visible/invisible
        public bool AnnotationYVisible
        {
            get
            {
                return _oAxTrace.AnnYVisible;
            }
            set
            {
                _oAxTrace.AnnYVisible = value;
            }
        }

        //Set Annotation Columns on Right
        public int AnnotationRightLines
        {
            get
            {
                return (int)_oAxTrace.Annotation.ColsRight;
            }
            set
            {
                _oAxTrace.Annotation.ColsRight = value;
            }
        }

        //Set Annotation Columns on Left
        public int AnnotationLeftLines
        {
            get
            {
                return (int)_oAxTrace.Annotation.ColsLeft;
            }
            set
            {
                _oAxTrace.Annotation.ColsLeft = value;
            }
        }

        //Set Annotation Columns on top
        public int AnnotationTopLines
        {
            get
            {
                return (int)_oAxTrace.Annotation.LinesTop;
            }
            set
            {
                _oAxTrace.Annotation.LinesTop = value;
            }
        }

        //Set Annotation Columns on Bottom
        public int AnnotationBottomLines
        {
            get
            {
                return (int)_oAxTrace.Annotation.LinesBottom;
            }
            set
            {
                _oAxTrace.Annotation.LinesBottom = value;
            }
        }

        public string AnnXTimeScaleTitle
        {
            get
            {
                return _oAxTrace.Annotation.XTimeScaleTitle;
            }
            set
            {
                _oAxTrace.Annotation.XTimeScaleTitle = value;
            }
        }

        public string AnnXSampleScaleTitle
        {
            get
            {
                return _oAxTrace.Annotation.XSampleScaleTitle;
            }
            set
            {
                _oAxTrace.Annotation.XSampleScaleTitle = value;
            }
        }

        public string ChartTitle
        {
            get
            {
                return _oAxTrace.TraceThread.Annotation.Title;
            }
            set
            {
                _oAxTrace.TraceThread.Annotation.Title = value;
            }
        }


        public string XUnit
        {
            get
            {
                return _oAxTrace.TraceThread.Data.XUnit;
            }
            set
            {
                _oAxTrace.TraceThread.Data.XUnit = value;
            }
        }

        public string YUnit
        {
            get
            {
                return _oAxTrace.TraceThread.Data.YUnit;
            }
            set
            {
                _oAxTrace.TraceThread.Data.YUnit = value;
            }
        }
        #endregion

        #region Data Attributes
        //
        //Set the X-Axis Scaling Factor
        public double XDelta
        {
            get
            {
                return _oAxTrace.TraceThread.Data.XDelta;
            }
            set
            {
                _oAxTrace.TraceThread.Data.XDelta = value;
            }
        }

        //Set the First X-Axis Position Value
        public double XFirst
        {
            get
            {
                return _oAxTrace.TraceThread.Data.XFirst;
            }
            set
            {
                _oAxTrace.TraceThread.Data.XFirst = value;
            }
        }

        //Get/Set the Data Decimation Ratio
        public double DecimationRatio
        {
            get
            {
                return _oAxTrace.TraceThread.Data.DecimationRatio;
            }
            set
            {
                _oAxTrace.TraceThread.Data.DecimationRatio = value;
            }
        }

        //Clear the Data of all traces
        public void ClearData()
        {
            _oAxTrace.TraceThread.Data.Clear();
        }
        #endregion

        #region Scaling Attributes
        //Get/Set the Y Trace Display Style
        public TrcYAxisStyle YAxisStyle
        {
            get
            {
                return _oAxTrace.TraceThread.Scale.YStyle;
            }
            set
            {
                _oAxTrace.TraceThread.Scale.YStyle = value;
            }
        }

        public double YMin
        {
            get
            {
                return _oAxTrace.TraceThread.Scale.YMin;
            }
            set
            {
                _oAxTrace.TraceThread.Scale.YMin = value;
            }
        }

        public double YMax
        {
            get
            {
                return _oAxTrace.TraceThread.Scale.YMax;
            }
            set
            {
                _oAxTrace.TraceThread.Scale.YMax = value;
            }
        }

        public double XMin
        {
            get
            {
                return _oAxTrace.TraceThread.Scale.XMin;
            }
            set
            {
                _oAxTrace.TraceThread.Scale.XMin = value;
            }
        }

        public double XMax
        {
            get
            {
                return _oAxTrace.TraceThread.Scale.XMax;
            }
            set
            {
                _oAxTrace.TraceThread.Scale.XMax = value;
            }
        }

        public double Amplitude
        {
            get
            {
                return _dAmplitude;
            }
            set
            {
                _dAmplitude = value;
            }
        }

        #endregion

        #region Marker Interface
        //Marker methods
        public enumMarkerType GetMkrType(int nMKr)
        {
            // Every marker accessor checks the index against the WfeMarker list and then uses the
            // same index in the chart's marker collection, so the two must stay aligned slot for
            // slot.
            if (nMKr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            IWfeMarker Marker = _WfeMarkers[nMKr];
            return Marker.MarkerType;
        }

        public void SetMkrXPos(int nMkr, int nPos)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            // The cached PositionX keeps the sample index, while the chart marker receives the
            // trace index.
            _WfeMarkers[nMkr].PositionX = nPos;
            // With beginIdx 1000 and factor 4, sample 1042 gives 42/4 = 10.5, and decimal rounding
            // to even places the chart marker at point 10.
            if (_DecimatedDataRequest != null)
                _oAxTrace.Markers[(short)nMkr].Position = (int)Math.Round(((decimal)nPos - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);
            else// For Test scenario
                _oAxTrace.Markers[(short)nMkr].Position = nPos;
        }

        public int GetMkrXPos(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            // For Y markers the cached X is refreshed from the chart marker's raw Position,
            // without sample conversion. X markers return the cached sample position.
            if (_WfeMarkers[nMkr].MarkerType == enumMarkerType.eYMarker)
            {
                _WfeMarkers[nMkr].PositionX = _oAxTrace.Markers[(short)nMkr].Position;
            }
            return (int)_WfeMarkers[nMkr].PositionX;
        }

        public void SetMkrYPos(int nMkr, double dPos)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            _WfeMarkers[nMkr].PositionY = dPos;
            _oAxTrace.Markers[(short)nMkr].Y = dPos;
        }

        public double GetMkrYPos(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            // X markers ride on the data, so their Y is read back from the chart and rounded to 5
            // decimals. Y markers return the cached value.
            if (_WfeMarkers[nMkr].MarkerType == enumMarkerType.eXMarker)
            {
                _WfeMarkers[nMkr].PositionY = Math.Round(_oAxTrace.Markers[(short)nMkr].Y, 5);
            }
            return _WfeMarkers[nMkr].PositionY;
        }

        public void SetMkrShape(int nMkr, TrcMkrShape oShapeType)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            //Do not set Annotation type since it messes up the internal steps.
            _WfeMarkers[nMkr].ShapeType = oShapeType;
            _oAxTrace.Markers[(short)nMkr].ShapeType = oShapeType;
        }

        public TrcMkrShape GetMkrShape(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            return _WfeMarkers[nMkr].ShapeType;
        }

        public bool MkrAnnotVisible
        {
            get
            {
                return _oAxTrace.Markers.IsAnnotVisible;
            }
            set
            {
                _oAxTrace.Markers.IsAnnotVisible = value;
            }
        }

        public float MkrLineWidth
        {
            get
            {
                return _oAxTrace.Markers.LineWidth;
            }
            set
            {
                _oAxTrace.Markers.LineWidth = value;
            }
        }

        public void SetMkrOnDatePoint(int nMkr, bool bValue)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            _WfeMarkers[nMkr].IsOnDataPoint = bValue;
            _oAxTrace.Markers[(short)nMkr].IsOnDataPoint = bValue;
        }

        public bool GetMkrOnDatePoint(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            return _WfeMarkers[nMkr].IsOnDataPoint;
        }

        public void SetMkrColor(int nMkr, uint nColor)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            // The color is stored in the cache and on the chart marker, so GetMkrColor reads only
            // the cache.
            _WfeMarkers[nMkr].Color = nColor;
            _oAxTrace.Markers[(short)nMkr].Color = nColor;
        }

        public uint GetMkrColor(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            return _WfeMarkers[nMkr].Color;
        }

        public void SetMkrVisible(int nMkr, bool bValue)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            _WfeMarkers[nMkr].Show = bValue;
            _oAxTrace.Markers[(short)nMkr].Visible = bValue;
            // Showing a marker rechecks all markers of its axis, so it stays hidden if it lies
            // outside the current view. X markers are rechecked once data is populated.
            if (bValue)
            {
                enumMarkerType MkrType = GetMkrType(nMkr);
                if (MkrType == enumMarkerType.eXMarker)
                    CheckXAxisMarkerVisibility();
                else
                    CheckYAxisMarkerVisibility();
            }
        }

        public bool GetMkrVisible(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            return _WfeMarkers[nMkr].Show;
        }

        // Check Marker existence
        public bool IsMkrExist(int nMkr)
        {
            bool retVal = true;

            if (nMkr >= _WfeMarkers.Count())
                retVal = false;

            return retVal;
        }

        /// <summary>
        /// Only adds an entry to the WfeMarker list and returns its index, which is the old count.
        /// The chart-side marker at that index is addressed later by the same number.
        /// </summary>
        public int CreateMarker(enumMarkerType oType)
        {
            IWfeMarker newMkr = new WfeMarker(oType);
            _WfeMarkers.Add(newMkr);
            return (_WfeMarkers.Count - 1);
        }

        /// <summary>
        /// The chart marker at nMkr is only hidden and is not removed. Only a marker added after
        /// X1, X2, Y1 and Y2 and last in the list leaves it; any other is hidden in its slot, so
        /// every marker keeps the chart marker of its index.
        /// </summary>
        public void RemoveMarker(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            if (nMkr > 3 && nMkr == _WfeMarkers.Count - 1)
                _WfeMarkers.RemoveAt(nMkr);
            else
                _WfeMarkers[nMkr].Show = false;
            _oAxTrace.Markers[(short)nMkr].Visible = false;
        }

        public bool IsMkrPinned(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            return _WfeMarkers[nMkr].Pinned;
        }

        public void SetMkrPinned(int nMkr, bool bPinned)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            _WfeMarkers[nMkr].Pinned = bPinned;
            // Pinned markers are drawn as diamonds and unpinned ones as triangles, pointing down
            // for X and left for Y. Only the chart shape changes, so GetMkrShape still returns the
            // last shape given to SetMkrShape.
            if (GetMkrType(nMkr) == enumMarkerType.eXMarker)
            {
                if (bPinned)
                    _oAxTrace.Markers[(short)nMkr].ShapeType = TrcMkrShape.eTrcMkrShape_DiamondDown;
                else
                    _oAxTrace.Markers[(short)nMkr].ShapeType = TrcMkrShape.eTrcMkrShape_TriangleDown;
            }
            else
            {
                if (bPinned)
                    _oAxTrace.Markers[(short)nMkr].ShapeType = TrcMkrShape.eTrcMkrShape_DiamondLeft;
                else
                    _oAxTrace.Markers[(short)nMkr].ShapeType = TrcMkrShape.eTrcMkrShape_TriangleLeft;
            }
        }

        public bool IsMkrSegmented(int nMkr)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            return _WfeMarkers[nMkr].Segmented;
        }

        public void SetMkrSegmented(int nMkr, bool bSegmented)
        {
            if (nMkr >= _WfeMarkers.Count())
                throw new IndexOutOfRangeException("Marker Index is out of Range");
            _WfeMarkers[nMkr].Segmented = bSegmented;
        }
        #endregion

        #region Draw Thread Controls
        // Draw Thread Controls
        //
        public void RefreshTrace()
        {
            // Redraws the trace first, then refreshes the scale, in the same order PopulateChart
            // uses after loading data.
            _oAxTrace.TraceThread.Refresh(TrcRefreshType.eTrcRefreshType_Draw);
            _oAxTrace.TraceThread.Refresh(TrcRefreshType.eTrcRefreshType_Scale);
        }

        // Trigger the control to redraw itself using the OnPaint
        public void InvalidateTrace()
        {
            this._oAxTrace.Invalidate();
        }
        #endregion

        #region Delegates or Event Handlers for AxTraceCtrl onn Trace

        /// <summary>
        /// Loads a new decimated request into the chart. It pads tiny requests, stores the request
        /// for every later conversion, sets the X origin and the display region, trims trailing
        /// zeros and sets the grid tick spacing. It then hands the samples to the chart, refreshes,
        /// and re-projects the selection and markers. The ref parameter lets the padding replace
        /// the caller's Data array.
        /// </summary>
        public void PopulateChart(ref DecimatedDataRequest oData)
        {
            // To avert the ArrayList is empty or contain 1 record problem
            // and prevent the chart auto collapse to single pixel, add 1 empty record to the data
            ApplyMinimumDataConstraint(ref oData);

            // Only the drawing modes keep refresh-on-change on, so edits show while drawing. Every
            // other mode turns it off for plain data loads.
            switch (MouseMode)
            {
                case enumMouseMode.eFreeHandDraw:
                case enumMouseMode.ePointDraw:
                case enumMouseMode.eLineDraw:
                    _oAxTrace.TraceThread.IsRefreshOnChanged = true;
                    break;
                default:
                    _oAxTrace.TraceThread.IsRefreshOnChanged = false;
                    break;
            }

            // Must be stored before SetXScale and the conversions below, since all of them read
            // _DecimatedDataRequest.
            _DecimatedDataRequest = oData;
            SetXScale();

            _oAxTrace.TraceThread.Data.DecimationRatio = (double)_DecimatedDataRequest.DecimationFactor;
            _arrDispRgn[0] = oData.beginIdx;
            // The last displayed sample is endIdx - 1, capped at the last available sample. With
            // endIdx 6000 and nTotalSampleAvailable 5000, it becomes 4999.
            if (oData.endIdx > oData.nTotalSampleAvailable)
                _arrDispRgn[1] = oData.nTotalSampleAvailable - 1;
            else
                _arrDispRgn[1] = oData.endIdx - 1;

            // Converts both ends to trace indices, rounding down. With beginIdx 1000, endIdx 2000
            // and factor 4, the region becomes 0 to floor(999/4) = 249. Element 0 is always 0
            // here, because it started as beginIdx.
            _arrDispRgn[0] = (int)Math.Floor((decimal)(_arrDispRgn[0] - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);
            _arrDispRgn[1] = (int)Math.Floor((decimal)(_arrDispRgn[1] - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);

            if (_arrDispRgn[0] < 0) _arrDispRgn[0] = 0;
            if (_arrDispRgn[1] < 0) _arrDispRgn[1] = 0;


            //New Check to Remove 0's from the display
            if (oData.Data[_arrDispRgn[1]] == 0)
            {
                int nVal = _arrDispRgn[1];
                int nCount = 5;

                while ((nCount > 0) &&
                    (nVal > 0) &&
                    (_DecimatedDataRequest.DecimationFactor > 1) &&
                    (oData.Data[nVal] == 0))
                {
                    nVal = nVal - 1;
                    nCount--;
                }
                _arrDispRgn[1] = nVal;
            }
            //End of the 0's check

            _oAxTrace.TraceThread.Data.DispRgnArr = _arrDispRgn;

            _oAxTrace.TraceThread.Grid.XTicksType = TrcXDivType.eTrcXDivType_Seconds;
            // Ticks are scaled by the ratio of the sample span to the points returned. With a span
            // of 1000, 10 grid ticks and 250 points returned, dTicks is 40 and XPerTick is 1000/40
            // × XDelta = 25 × XDelta. When nSamplesReturned is 0, the plain tick count is used.
            double dTicks = GridXTicks;
            if (_DecimatedDataRequest.nSamplesReturned > 0)
                dTicks = ((_DecimatedDataRequest.endIdx - _DecimatedDataRequest.beginIdx) * GridXTicks) / _DecimatedDataRequest.nSamplesReturned;
            _oAxTrace.TraceThread.Grid.XPerTick = ((_DecimatedDataRequest.endIdx - _DecimatedDataRequest.beginIdx) / dTicks) * _oAxTrace.TraceThread.Data.XDelta;

            // Passes the whole Data array, including any padding added by
            // ApplyMinimumDataConstraint; the display region set above limits what is shown.
            _oAxTrace.TraceThread.Data.DataSet(_DecimatedDataRequest.Data, false, false, _DecimatedDataRequest.Data.Length, 0);
            _oAxTrace.TraceThread.Refresh(TrcRefreshType.eTrcRefreshType_Draw);
            _oAxTrace.TraceThread.Refresh(TrcRefreshType.eTrcRefreshType_Scale);
            // Runs after the refresh so the selection and markers are projected against the new
            // beginIdx, factor and Y scale.
            ReverifyChartState();
        }

        /// <summary>
        /// Image capture is delegated to CImage, working on the hosted chart rather than on this
        /// user control.
        /// </summary>
        public Image GetImage()
        {
            CImage oImage = new CImage();
            Image image = oImage.GetImage(this._oAxTrace);
            return image;
        }

        public Image GetImageForPreview(int iWidth, int iHeight)
        {
            CImage oImage = new CImage();
            Image image = oImage.GetImageForPreview(this._oAxTrace, iWidth, iHeight);
            return image;
        }

        public void ClearAllControlPoints()
        {
            _oAxTrace.TraceThread.ClearAllControlPoints();
        }

        /// <summary>
        /// The long X value is cast to int before it reaches the chart.
        /// </summary>
        public void AddContriolPoints(long xValue, double dValue)
        {
            _oAxTrace.TraceThread.AddControlPoints((int)xValue, dValue);
        }

        public Size GetChartingSize()
        {
            int height = 0;
            int width = 0;
            _oAxTrace.TraceThread.GetChartingSize(ref width, ref height);
            Size dim = new Size(width, height);
            return dim;
        }


        /// <summary>
        /// Sets the chart's time-scale flag at once, but XUnit and XFirst follow only when
        /// SetXScale next runs from PopulateChart.
        /// </summary>
        public bool TimeScale
        {
            get
            {
                return _bTimeScale;
            }
            set
            {
                _bTimeScale = value;
                _oAxTrace.TraceThread.TimeScale = value;
            }
        }
        /// <summary>
        /// Read only by SetXScale. If it is null when the time scale is applied, it is set to "s".
        /// </summary>
        public string TimeScaleUnit
        {
            get { return _TimeScaleUnit; }
            set { _TimeScaleUnit = value; }
        }
        #endregion

        #region Other Internal Private Helper Methods

        //Private Internal Helper Methods
        //
        private void SetXScale()
        {
            // Does nothing before the first PopulateChart, so XUnit and XFirst keep whatever was
            // set directly.
            if (_DecimatedDataRequest == null) return;

            if (TimeScale)
            {
                if (_TimeScaleUnit == null) _TimeScaleUnit = "s";
                _oAxTrace.TraceThread.Data.XUnit = _TimeScaleUnit;
                // In time mode the axis starts at the first sample's time. With beginIdx 1000 and
                // XDelta 0.001, XFirst is 1.0 in the chosen unit.
                _oAxTrace.TraceThread.Data.XFirst = _DecimatedDataRequest.beginIdx * _oAxTrace.TraceThread.Data.XDelta;
            }
            else
            {
                _oAxTrace.TraceThread.Data.XUnit = "";
                // In sample mode the axis is labelled one-based, so beginIdx 1000 shows as 1001
                // with no unit.
                _oAxTrace.TraceThread.Data.XFirst = (_DecimatedDataRequest.beginIdx + 1);
            }
        }


        /// <summary>
        /// Re-projects the stored sample selection and the markers onto the current data. It reads
        /// _DecimatedDataRequest without a check, so it expects PopulateChart to have run.
        /// </summary>
        public void ReverifyChartState()
        {
            CheckXAxisMarkerVisibility();
            CheckYAxisMarkerVisibility();

            int nStart = 0, nEnd = 0;

            // Only indices past beginIdx are converted; anything at or before beginIdx maps to
            // point 0. With beginIdx 1000 and factor 4, samples 1010 to 1021 give 2 and ceil(21/4)
            // = 6.
            if (_nStartSelectionIndex > _DecimatedDataRequest.beginIdx)
                nStart = (int)Math.Floor((decimal)(_nStartSelectionIndex - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);
            if (_nEndSelectionIndex > _DecimatedDataRequest.beginIdx)
                nEnd = (int)Math.Ceiling((decimal)(_nEndSelectionIndex - _DecimatedDataRequest.beginIdx) / _DecimatedDataRequest.DecimationFactor);

            if (nStart < 0) nStart = 0;
            if (nEnd < 0) nEnd = 0;
            // A single-sample selection stays a single point. Without this, the rounding up of the
            // end could widen it to two points.
            if (_nStartSelectionIndex == _nEndSelectionIndex) nEnd = nStart; 

            _oAxTrace.TraceThread.SetSelectionIndex(nStart, nEnd);
            _nTraceStartSelectionIndex = nStart;
            _nTraceEndSelectionIndex = nEnd;

            this._oAxTrace.Invalidate();
        }

        //Verify X axis marker is in visible range or not, if not then hide that.
        private void CheckXAxisMarkerVisibility()
        {
            //Update the Updated X Marker position visibility
            if (_WfeMarkers != null && _DecimatedDataRequest != null)
            {
                // Slots 0 and 1 are hard-coded as the X markers. This relies on
                // InitializeWfeMarker creating X1 and X2 first and on RemoveMarker keeping them in
                // their slots.
                for (int i = 0; i <= 1; i++)
                {
                    if (_WfeMarkers[i].Show)
                    {
                        int MarkerPosition = (int)_WfeMarkers[i].PositionX;
                        // Both range ends are inclusive, including endIdx itself.
                        if ((MarkerPosition >= _DecimatedDataRequest.beginIdx) &&
                            (MarkerPosition <= _DecimatedDataRequest.endIdx))
                        {
                            // Uses double division with round-half-to-even. With beginIdx 1000 and
                            // factor 4, sample 1042 lands on point 10.
                            _oAxTrace.Markers[(short)i].Position = (int)Math.Round((_WfeMarkers[i].PositionX - _DecimatedDataRequest.beginIdx) / (double)_DecimatedDataRequest.DecimationFactor);
                            _oAxTrace.Markers[(short)i].Visible = true;
                        }
                        else//Hide the X-Axix marker if out of view area.
                        {
                            _oAxTrace.Markers[(short)i].Visible = false;
                        }
                    }
                }
            }
        }

        //Verify 'Y' axis marker is in visible range or not, if not then hide that.
        private void CheckYAxisMarkerVisibility()
        {
            //Update the Updated Y Marker position visibility
            for (int i = 2; i <= 3; i++)
            {
                if (_WfeMarkers[i].Show)
                {
                    double MarkerPosition = _WfeMarkers[i].PositionY;
                    if ((MarkerPosition >= _oAxTrace.SclYMin) && (MarkerPosition < _oAxTrace.SclYMax))
                    {
                        _oAxTrace.Markers[(short)i].Y = MarkerPosition;
                        _oAxTrace.Markers[(short)i].Visible = true;
                    }
                    else//Hide the Y-Axis marker if out of view area.
                    {
                        _oAxTrace.Markers[(short)i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gives X markers the X cursor color, a downward triangle and snapping to data points; Y
        /// markers get the Y cursor color, a left triangle and free placement. Every marker is then
        /// hidden at position 0. Visibility is set before the positions, so SetMkrVisible performs
        /// no range check here.
        /// </summary>
        private void ConfigureMarker(int nMkr)
        {
            enumMarkerType MkrType = GetMkrType(nMkr);
            if (MkrType == enumMarkerType.eXMarker) // X Marker, Magenta Triangle down for X
            {
                SetMkrColor(nMkr, Constants.gcDefaultXCursorColor);
                SetMkrShape(nMkr, TrcMkrShape.eTrcMkrShape_TriangleDown);
                SetMkrOnDatePoint(nMkr, true);
            }
            else// Y Marker, Green Triangle Left for Y
            {

                SetMkrColor(nMkr, Constants.gcDefaultYCursorColor);
                SetMkrShape(nMkr, TrcMkrShape.eTrcMkrShape_TriangleLeft);
                SetMkrOnDatePoint(nMkr, false);
            }
            // Hiding is done through SetMkrVisible(false), which skips the visibility checks that
            // read marker slots not yet created.
            SetMkrVisible(nMkr, false);
            SetMkrXPos(nMkr, 0);
            SetMkrYPos(nMkr, 0);
        }

        /// <summary>
        /// Requests with zero or one sample are replaced by a two-point array, because the chart
        /// does not set itself up with fewer points. One real sample is kept at index 0 and index 1
        /// stays 0; with no samples both points are 0.
        /// </summary>
        private void ApplyMinimumDataConstraint(ref DecimatedDataRequest oData)
        {
            //If no data on reset. The trace structure will not initialized proper and will not show any trace.
            //So, NOT keeping empty check - != null - for all data fields
            if (oData.nSamplesReturned <= 1)
            {
                oData.nMaxSamplePossible = 2;

                float[] TrcData = new float[2];
                if (oData.nSamplesReturned == 1)
                    TrcData[0] = oData.Data[0];
                oData.Data = TrcData;
                oData.nTotalSampleAvailable = 2;
            }
        }

        private void ConfigureYAxisInFixedStyle()
        {
            // Sets -1..1 only when a request exists with a Data array, no samples available and a
            // Y style that is not already Fixed. In every case the style ends up Fixed.
            if (_DecimatedDataRequest != null)
            {
                if (_DecimatedDataRequest.Data != null)
                    if (_DecimatedDataRequest.nTotalSampleAvailable == 0)
                    {
                        // For the idle state(nil with no data).
                        if (_oAxTrace.TraceThread.Scale.YStyle != TrcYAxisStyle.eTrcYAxisStyle_Fixed)
                        {
                            _oAxTrace.TraceThread.Scale.YMin = -1.0;
                            _oAxTrace.TraceThread.Scale.YMax = 1.0;
                        }
                    }
            }
            _oAxTrace.TraceThread.Scale.YStyle = TrcYAxisStyle.eTrcYAxisStyle_Fixed;
        }

        /// <summary>
        /// Returns the chart's control points keyed by X in ascending order. Outside a drawing mode
        /// it returns an empty dictionary without asking the chart, and when two points share an X
        /// the later one wins.
        /// </summary>
        public IDictionary<long, double> GetControlPointsState()
        {
            IDictionary<long, double> controlPoints = new SortedDictionary<long, double>();
            //Early bail out if the user isn't letting us draw by design.
            if (!(MouseMode.IsDrawMode()))
                return controlPoints;

            DataPoints controlPointsAxData = _oAxTrace.TraceThread.GetAllControlPoints();

            // low end absence of data granularity edge case.
            if (controlPointsAxData != null)
            {
                for (Int16 i = 0; i < controlPointsAxData.Count; i++)
                {
                    DataPoint point = controlPointsAxData[i];
                    controlPoints[point.X] = point.Y;
                }
            }

            return controlPoints;
        }


        #endregion



        #region Delegates or Event Handlers for AxTraceCtrl on Behaviors

        /// <summary>
        /// The double-click reports the start of the current selection, in sample space, rather
        /// than the clicked position.
        /// </summary>
        private void SegmentDoubleClickHandler(Object sender, EventArgs e)
        {
            try
            {
                if (TraceDoubleClickEvent != null)
                {
                    TraceDoubleClickEventArgs eArgs = new TraceDoubleClickEventArgs(_Channel, _nStartSelectionIndex);
                    TraceDoubleClickEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// Converts the chart's trace-index selection back to sample indices with sample = trace ×
        /// factor + beginIdx, updates both index pairs and raises TraceSelectionChangedEvent. It
        /// reads _DecimatedDataRequest directly, so a selection before any data ends in the
        /// exception handler.
        /// </summary>
        private void SelectionChangedHandler(Object sender, _ITraceEvents_SelectionChangedEvent e)
        {
            try
            {
                Debug.WriteLine("Start Index =  " + e.selStart.ToString() + " EndIndex ' " + e.selEnd.ToString());
                int nStart = e.selStart; // Starting trace index
                int nEnd = e.selEnd;     // Ending trace index

                // Normalize the nStart and nEnd indices
                if (nStart > _arrDispRgn[1]) nStart = _arrDispRgn[1];
                if (nEnd > _arrDispRgn[1]) nEnd = _arrDispRgn[1];

                // Single point selection or ZeroReset selection
                if (nStart == nEnd)
                {
                    // If right most point is selected change the window by 1 sample
                    if (nEnd == _arrDispRgn[1])
                    {
                        _nStartSelectionIndex = (int)((decimal)(nStart + 1) * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                        _nEndSelectionIndex = (int)((decimal)(nEnd + 1) * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                    }
                    else
                    {
                        _nStartSelectionIndex = (int)((decimal)(nStart) * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                        _nEndSelectionIndex = (int)((decimal)(nEnd) * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                    }

                    _nTraceStartSelectionIndex = nStart;
                    _nTraceEndSelectionIndex = nEnd;
                }
                else
                {
                    // For a range only the ends that differ from the stored trace indices are
                    // recomputed, so an unchanged end keeps its exact sample value rather than a
                    // rounded one.
                    if (nStart != _nTraceStartSelectionIndex)
                    {
                        _nStartSelectionIndex = (int)((decimal)nStart * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                        _nTraceStartSelectionIndex = nStart;
                    }

                    if (nEnd != _nTraceEndSelectionIndex)
                    {
                        // When the end reaches the last displayed point, it is pushed one
                        // decimated step further, the same way as in the single-point case above.
                        if (nEnd == _arrDispRgn[1])
                            _nEndSelectionIndex = (int)((decimal)(nEnd + 1) * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                        else
                            _nEndSelectionIndex = (int)((decimal)nEnd * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);

                        _nTraceEndSelectionIndex = nEnd;
                    }
                }

                if (TraceSelectionChangedEvent != null)
                {
                    TraceSelectionChangedEventArg eArg = new TraceSelectionChangedEventArg(_Channel, _nStartSelectionIndex, _nEndSelectionIndex);
                    TraceSelectionChangedEvent(this, eArg);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void MouseDownEventHandler(Object sender, _ITraceEvents_MouseDownEvent e)
        {
            try
            {
                // Mouse down, mouse up and after mouse down pass raw pixel coordinates with no
                // conversion to data values.
                if (TraceMouseDownEvent != null)
                {
                    TraceMouseDownEventArgs eArgs = new TraceMouseDownEventArgs(_Channel, e.button, e.shift, e.xPix, e.yPix);
                    TraceMouseDownEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void AfterMouseDownEventHandler(Object sender, _ITraceEvents_AfterMouseDownEvent e)
        {
            try
            {
                if (TraceAfterMouseDownEvent != null)
                {
                    TraceAfterMouseDownEventArgs eArgs = new TraceAfterMouseDownEventArgs(_Channel, e.button, e.shift, e.xPix, e.yPix);
                    TraceAfterMouseDownEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// Copies a dragged chart marker back into the WfeMarker cache and raises
        /// TraceMarkerMovedEvent with the marker's slot. It reads _DecimatedDataRequest for X
        /// markers without a check.
        /// </summary>
        private void MarkerMovedHandler(Object sender, _ITraceEvents_MarkerMovedEvent e)
        {
            try
            {
                // update marker objects on event
                short mkrnum = e.activeMkr;

                // The chart's index is checked against the cache. An index above 3 that is still
                // in range passes, but neither position is refreshed for it.
                if (mkrnum >= _WfeMarkers.Count())
                    throw new IndexOutOfRangeException("Marker Index is out of Range");

                if ((mkrnum >= 0) && (mkrnum <= 1)) // X markers
                {
                    // Converts the trace position to a sample, rounding up. With beginIdx 1000 and
                    // factor 4, point 10 becomes 1040. The Y value is also refreshed, because X
                    // markers follow the data.
                    _WfeMarkers[mkrnum].PositionX = (double)Math.Ceiling((decimal)_oAxTrace.Markers[mkrnum].Position * _DecimatedDataRequest.DecimationFactor + _DecimatedDataRequest.beginIdx);
                    _WfeMarkers[mkrnum].PositionY = Math.Round(_oAxTrace.Markers[mkrnum].Y, 5);
                }
                else if ((mkrnum >= 2) && (mkrnum <= 3)) // Y markers
                {
                    _WfeMarkers[mkrnum].PositionY = Math.Round(_oAxTrace.Markers[mkrnum].Y, 5);
                }

                if (TraceMarkerMovedEvent != null)
                {
                    TraceMarkerMovedEventArg eArg = new TraceMarkerMovedEventArg(_Channel, mkrnum);
                    TraceMarkerMovedEvent(this, eArg);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// Passes the chart's data-changed range and data pointer through unchanged.
        /// </summary>
        private void GraphicsDataChangedHandler(Object sender, _ITraceEvents_DataChangedEvent e)
        {
            try
            {
                if (TraceDataChangedEvent != null)
                {
                    TraceDataChangedEventArg eArg = new TraceDataChangedEventArg(_Channel, e.startIndex, e.endIndex, e.dataPtr);
                    TraceDataChangedEvent(this, eArg);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void MouseWheelEventHandler(Object sender, _ITraceEvents_MouseWheelEvent e)
        {
            try
            {
                if (TraceMouseWheelEvent != null)
                {
                    // The wheel event's pixel is converted to the chart's client coordinates
                    // before XAtPix, while the move handlers pass their pixels in directly.
                    Point oCursorPoint = new Point(e.xPix, e.yPix);
                    Point oClientPointInTrace = _oAxTrace.PointToClient(oCursorPoint);

                    double dX = _oAxTrace.TraceThread.ScaleConvert.XAtPix(oClientPointInTrace.X);
                    double dY = _oAxTrace.TraceThread.ScaleConvert.YAtPix(oClientPointInTrace.Y);

                    if (_DecimatedDataRequest != null)
                    {
                        if (TimeScale)
                        {
                            // Measures the axis value's distance from beginIdx, scales it by the
                            // factor and adds beginIdx back. With beginIdx 1000 and factor 4, the
                            // value 1010 becomes 1040. In time mode the value is first divided by
                            // XDelta to turn time into an index.
                            dX = (dX / XDelta * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                        else
                        {
                            dX = (dX * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                    }
                    else
                    {
                        // Without data only X is marked as -1; dY keeps the converted axis value.
                        dX = -1;
                    }

                    // The X value is truncated to int for the event, while Y keeps full precision.
                    TraceMouseWheelEventArgs eArgs = new TraceMouseWheelEventArgs(_Channel, e.button, e.shift, e.delta, (int)dX, dY);
                    // Convert the mouse pointer x,y into data x,y value                
                    TraceMouseWheelEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void TraceZoomBoxReleasedEventHandler(Object sender, _ITraceEvents_ZoomBoxReleasedEvent e)
        {
            try
            {
                if (TraceZoomBoxReleasedEvent != null)
                {
                    //Convert TraceCtrl x,y points to global x,y points
                    if (_DecimatedDataRequest != null)
                    {
                        double dX1 = e.x1;
                        double dX2 = e.x2;
                        double dY1 = e.y1;
                        double dY2 = e.y2;

                        if (TimeScale)
                        {
                            // Both X corners use the same transform as the mouse handlers; the Y
                            // corners pass through unchanged.
                            dX1 = (dX1 / XDelta * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                            dX2 = (dX2 / XDelta * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                        else
                        {
                            dX1 = (dX1 * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                            dX2 = (dX2 * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }

                        TraceZoomBoxReleasedEventArg eArgs = new TraceZoomBoxReleasedEventArg(_Channel, dX1, dX2, dY1, dY2);
                        TraceZoomBoxReleasedEvent(this, eArgs);
                    }
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void AfterMouseMoveEventHandler(Object sender, _ITraceEvents_AfterMouseMoveEvent e)
        {
            try
            {
                if (TraceAfterMouseMoveEvent != null)
                {
                    // The same conversion as MouseMoveEventHandler, but the Y pixel is not
                    // recorded for GetMouseMovement.
                    double dX = _oAxTrace.TraceThread.ScaleConvert.XAtPix(e.xPix);
                    double dY = _oAxTrace.TraceThread.ScaleConvert.YAtPix(e.yPix);

                    if (_DecimatedDataRequest != null)
                    {
                        if (TimeScale)
                        {
                            dX = (dX / XDelta * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                        else
                        {
                            dX = (dX * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                    }
                    else
                    {
                        // Without data both coordinates are reported as -1; the raw pixels still
                        // go out unchanged.
                        dX = -1;
                        dY = -1;
                    }

                    TraceMouseMoveEventArgs eArgs = new TraceMouseMoveEventArgs(_Channel, e.button, e.shift, (int)dX, dY, (short)e.xPix, (short)e.yPix);
                    // Convert the mouse pointer x,y into data x,y value                
                    TraceAfterMouseMoveEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void MouseMoveEventHandler(Object sender, _ITraceEvents_MouseMoveEvent e)
        {
            try
            {
                if (TraceMouseMoveEvent != null)
                {
                    //Convert TraceCtrl x,y points to Data's x,y points
                    //***Following is not in a function as we don't want the added overhead of a function call as this will be called a lot when user drags the mouse.
                    //***obviously the function must be inlined but in case it isn't for some reason..
                    double dX = _oAxTrace.TraceThread.ScaleConvert.XAtPix(e.xPix);
                    double dY = _oAxTrace.TraceThread.ScaleConvert.YAtPix(e.yPix);

                    if (_DecimatedDataRequest != null)
                    {
                        if (TimeScale)
                        {
                            dX = (dX / XDelta * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                        else
                        {
                            dX = (dX * (double)_DecimatedDataRequest.DecimationFactor) - ((double)_DecimatedDataRequest.DecimationFactor * _DecimatedDataRequest.beginIdx) + _DecimatedDataRequest.beginIdx;
                        }
                    }
                    else
                    {
                        dX = -1;
                        dY = -1;
                    }

                    // Keeps only the newest four Y pixels. It runs only when TraceMouseMoveEvent
                    // has a subscriber, so without one GetMouseMovement sees stale or no history.
                    _mouseTrackingQueue.Enqueue(e.yPix);
                    if (_mouseTrackingQueue.Count() > MOUSE_TRACK_QUEUE_SIZE)
                        _mouseTrackingQueue.Dequeue();

                    TraceMouseMoveEventArgs eArgs = new TraceMouseMoveEventArgs(_Channel, e.button, e.shift, (int)dX, dY, (short)e.xPix, (short)e.yPix);
                    // Convert the mouse pointer x,y into data x,y value                
                    TraceMouseMoveEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void MouseUpEventHandler(Object sender, _ITraceEvents_MouseUpEvent e)
        {
            try
            {
                if (TraceMouseUpEvent != null)
                {
                    TraceMouseUpEventArgs eArgs = new TraceMouseUpEventArgs(_Channel, e.button, e.shift, e.xPix, e.yPix);
                    TraceMouseUpEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }

        private void KeyDownEventHandler(Object sender, _ITraceEvents_KeyDownEvent e)
        {
            try
            {
                if (TraceKeyDownEvent != null)
                {
                    TraceKeyDownEventArgs eArgs = new TraceKeyDownEventArgs(_Channel, e.keyCode, e.shift);
                    TraceKeyDownEvent(this, eArgs);
                }
            }
            catch (Exception ex)
            {
                if (TraceExceptionEvent != null)
                {
                    TraceExceptionEvent(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// The window handle of the hosted chart, not of this user control.
        /// </summary>
        public IntPtr TraceHandle
        {
            get
            {
                return this._oAxTrace.Handle;
            }
        }

        /// <summary>
        /// Judges the drag direction from the recorded Y pixels. Screen Y grows downward, so a
        /// smaller pixel counts as upward. Fewer than two samples, or a tie, gives eDownWord.
        /// </summary>
        public enumMouseMovement GetMouseMovement
        {
            get
            {
                enumMouseMovement retVal = enumMouseMovement.eDownWord;

                int upCount = 0, downCount = 0;

                Queue<int>.Enumerator oTrackingQueue = _mouseTrackingQueue.GetEnumerator();

                if (_mouseTrackingQueue.Count >= 2)
                {

                    oTrackingQueue.MoveNext();

                    // Each later sample is compared with this first, oldest one, which is never
                    // advanced. For [100, 98, 95, 101], two are above it and one below, so the
                    // result is eUpword.
                    int lastElement = oTrackingQueue.Current;

                    while (oTrackingQueue.MoveNext())
                    {
                        int curElem = oTrackingQueue.Current;

                        if (curElem < lastElement)
                            ++upCount;
                        else
                            ++downCount;
                    }
                }

                if (upCount > downCount) retVal = enumMouseMovement.eUpword;

                return retVal;
            }
        }

        /// <summary>
        /// With drawing enabled, the chart is inset 5 pixels on every side so the highlight-colored
        /// background shows as a frame. With drawing disabled, it fills the control on a dark gray
        /// background. It is also called directly with null arguments from DrawingEnable.
        /// </summary>
        private void TraceCtrl_Resize(object sender, EventArgs e)
        {
            // Resize can fire before InitializeComponent has assigned the chart, and the early
            // return covers that case.
            if (_oAxTrace == null) return;
            Size OrignalSize = this.Size;
            Size newSize = new Size();
            if (_oAxTrace.TraceThread.DrawEnable)
            {
                newSize.Height = OrignalSize.Height - 10;
                newSize.Width = OrignalSize.Width - 10;
                _oAxTrace.Size = newSize;
                _oAxTrace.Location = new Point(5, 5);
                this.BackColor = SystemColors.Highlight;
            }
            else
            {
                newSize.Height = OrignalSize.Height;
                newSize.Width = OrignalSize.Width;
                _oAxTrace.Size = newSize;
                _oAxTrace.Location = new Point(0, 0);
                this.BackColor = Color.DarkGray;

            }
        }

        /// <summary>
        /// Both point conversions are relative to the hosted chart, whose position inside this
        /// control depends on the inset set by TraceCtrl_Resize.
        /// </summary>
        public Point TracePoint2Client(Point oPoint)
        {
            return _oAxTrace.PointToClient(oPoint);
        }

        public Point TracePoint2Screen(Point oPoint)
        {
            return _oAxTrace.PointToScreen(oPoint);
        }



        /// <summary>
        /// The chart reference is dropped first. The chart is disposed only through the designer's
        /// components container when it is non-null, and the base class then disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _oAxTrace = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceCtrl));
            this._oAxTrace = new AxKeysightTrace.AxTraceCtl();
            ((System.ComponentModel.ISupportInitialize)(this._oAxTrace)).BeginInit();
            this.SuspendLayout();
            // 
            // _oAxTrace
            // 
            this._oAxTrace.Location = new System.Drawing.Point(30, 0);
            this._oAxTrace.Name = "_oAxTrace";
            this._oAxTrace.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_oAxTrace.OcxState")));
            this._oAxTrace.Size = new System.Drawing.Size(669, 379);
            this._oAxTrace.TabIndex = 1;
            this._oAxTrace.TabStop = false;
            // 
            // TraceCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this._oAxTrace);
            this.Name = "TraceCtrl";
            this.Size = new System.Drawing.Size(669, 379);
            this.Resize += new System.EventHandler(this.TraceCtrl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._oAxTrace)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
