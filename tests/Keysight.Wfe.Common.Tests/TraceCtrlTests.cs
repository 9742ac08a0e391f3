/*
 * Tests of TraceCtrl, which wraps an AxTraceCtl chart and translates between sample indices of a
 * waveform and chart point indices. Each test gets a fresh, already populated control from the
 * constructor. It drives the chart through its OnMouseDown, OnMouseUp and other handler methods,
 * then checks what TraceCtrl reports back in sample units or passes on to the chart. Events are
 * appended to one list as argument objects or formatted strings, so their order is part of what
 * the assertions check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxKeysightTrace;
using KeysightTrace;
using Xunit;

namespace Keysight.Wfe.Common.Tests
{
    /// <summary>
    /// A TraceCtrl on a form, 2000 pixels wide, showing samples 100..8100 reduced to 2000 points
    /// (decimation factor 4), so that chart pixel x is trace index x.
    /// </summary>
    public class TraceCtrlTests
    {
        /// <summary>
        /// Channel 2, which the selection events are expected to carry.
        /// </summary>
        private readonly TraceCtrl _trace = new TraceCtrl(enumChannelID.eChannel2);
        private readonly AxTraceCtl _chart;
        /// <summary>
        /// Collects event arguments and formatted strings in the order the events fire.
        /// </summary>
        private readonly List<object> _events = new List<object>();

        public TraceCtrlTests()
        {
            Ui.Show(_trace);
            // 2000 pixels for 8000 samples give four samples per chart point.
            _trace.Size = new Size(2000, 200);
            // Eight ticks over 2000 points give 250 points per tick.
            _trace.GridXTicks = 8;
            _chart = _trace.Controls.OfType<AxTraceCtl>().Single();
            Populate(100, 8100);
        }

        private DecimatedDataRequest Populate(int begin, int end)
        {
            // Samples run from 0 to end, so indices before begin exist but lie outside the
            // request.
            float[] samples = Enumerable.Range(0, end).Select(i => (float)(2 + Math.Sin(i / 50.0))).ToArray();
            DecimatedDataRequest request = new DecimatedDataRequest { beginIdx = begin, endIdx = end };
            DecimatedData.GetDecimatedData(new ReadOnlyCollection<float>(samples), ref request);
            _trace.PopulateChart(ref request);
            return request;
        }

        private void Input(string method, int x, int y, int delta = 0)
        {
            // A left-button, single-click event at pixel (x, y), carrying the wheel delta used by
            // OnMouseWheel, goes to the chart handler named by method.
            Ui.Call(_chart, method, new MouseEventArgs(MouseButtons.Left, 1, x, y, delta));
        }

        private void Drag(int x1, int y1, int x2, int y2)
        {
            // A press and a release with no moves between, as the chart sees a drag.
            Input("OnMouseDown", x1, y1);
            Input("OnMouseUp", x2, y2);
        }

        private double YAt(int yPix)
        {
            // Linear over the 200-pixel height: row 0 is YMax, row 200 is YMin, and row 50 is YMax
            // minus a quarter of the span.
            return _trace.YMax - yPix * (_trace.YMax - _trace.YMin) / 200;
        }

        private TraceSelectionChangedEventArg[] Selections()
        {
            return _events.OfType<TraceSelectionChangedEventArg>().ToArray();
        }

        [Fact]
        public void HandsTheDecimatedWaveformAndItsScaleToTheChart()
        {
            DecimatedDataRequest request = Populate(100, 8100);

            Assert.Equal(request.Data, _chart.TraceThread.Data.Values);
            // The display region spans every chart point, 0 to 1999.
            Assert.Equal(new[] { 0, 1999 }, _chart.TraceThread.Data.DispRgnArr);
            Assert.Equal(4, _chart.TraceThread.Data.DecimationRatio);
            // XFirst is expected to be 101 for begin index 100.
            Assert.Equal(101, _trace.XFirst);
            Assert.Equal("", _trace.XUnit);
            // 250 = 2000 points / 8 ticks.
            Assert.Equal(250, _trace.GridXPerTick);
            Assert.Equal(request.Data.Max(), _trace.YMax, 5);
            Assert.Equal(request.Data.Min(), _trace.YMin, 5);
        }

        [Fact]
        public void SetSelectionMapsSamplesToChartIndicesAndRaisesTheEvent()
        {
            _trace.TraceSelectionChangedEvent += (sender, e) => _events.Add(e);

            // (105 − 100) / 4 = 1.25 maps to chart index 1, and (110 − 100) / 4 = 2.5 maps to 3.
            _trace.SetSelection(105, 110);
            Assert.Equal(1, _chart.TraceThread.SelectionStart);
            Assert.Equal(3, _chart.TraceThread.SelectionEnd);
            // Setting the same selection again raises no second event.
            _trace.SetSelection(105, 110);
            // A selection before begin index 100 shows on the chart as 0 to 0 but is still
            // reported in samples.
            _trace.SetSelection(50, 60);
            Assert.Equal(0, _chart.TraceThread.SelectionStart);
            Assert.Equal(0, _chart.TraceThread.SelectionEnd);
            // Unlike the repeated 105–110, both 0–0 calls raise an event.
            _trace.SetSelection(0, 0);
            _trace.SetSelection(0, 0);

            Assert.Equal(new[] { "105-110", "50-60", "0-0", "0-0" },
                         Selections().Select(e => e.StartIndex + "-" + e.EndIndex));
            Assert.All(Selections(), e => Assert.Equal(enumChannelID.eChannel2, e.Channel));
        }

        [Fact]
        public void ChartSelectionComesBackAsSamplesAndIsMappedAgainAfterANewPopulate()
        {
            _trace.TraceSelectionChangedEvent += (sender, e) => _events.Add(e);

            // Pixels 10 and 20 map to samples 100 + 10 × 4 = 140 and 100 + 20 × 4 = 180.
            Drag(10, 50, 20, 50);
            int start, end;
            _trace.GetSelection(out start, out end);
            Assert.Equal(140, start);
            Assert.Equal(180, end);

            // The selection is kept in samples: with begin 0 it lands at 140 / 4 = 35 and 180 / 4
            // = 45, and repopulating raises no selection event.
            Populate(0, 8000);
            Assert.Equal(35, _chart.TraceThread.SelectionStart);
            Assert.Equal(45, _chart.TraceThread.SelectionEnd);

            Populate(100, 8100);
            // The last chart point maps to end index 8100 rather than 100 + 1999 × 4 = 8096, so a
            // drag ending there reports 8100.
            Drag(1990, 50, 1999, 50);
            Drag(1999, 50, 1999, 50);
            Assert.Equal(new[] { "140-180", "8060-8100", "8100-8100" },
                         Selections().Select(e => e.StartIndex + "-" + e.EndIndex));
        }

        [Fact]
        public void MarkersFollowTheirSettingsAndHideOutOfRange()
        {
            // Sample 500 is chart point (500 − 100) / 4 = 100.
            _trace.SetMkrXPos(0, 500);
            _trace.SetMkrVisible(0, true);
            // End index 8100 still counts as in range, so the marker shows.
            _trace.SetMkrXPos(1, 8100);
            _trace.SetMkrVisible(1, true);
            Assert.Equal(100, _chart.Markers[0].Position);
            Assert.True(_chart.Markers[0].Visible && _chart.Markers[1].Visible);
            // Sample 99 is before begin 100, so after ReverifyChartState the marker is hidden.
            _trace.SetMkrXPos(1, 99);
            _trace.ReverifyChartState();
            Assert.False(_chart.Markers[1].Visible);

            double middle = (_trace.YMin + _trace.YMax) / 2;
            _trace.SetMkrYPos(2, middle);
            _trace.SetMkrVisible(2, true);
            // A Y marker exactly at YMax is expected to be hidden, while the one at the midpoint
            // shows.
            _trace.SetMkrYPos(3, _trace.YMax);
            _trace.SetMkrVisible(3, true);
            Assert.True(_chart.Markers[2].Visible);
            Assert.False(_chart.Markers[3].Visible);
            Assert.Equal(middle, _chart.Markers[2].Y);

            // X marker 0 is drawn as a downward triangle and becomes a diamond when pinned; Y
            // marker 2 uses the left-pointing shapes.
            Assert.Equal(TrcMkrShape.eTrcMkrShape_TriangleDown, _chart.Markers[0].ShapeType);
            Assert.Equal(TrcMkrShape.eTrcMkrShape_TriangleDown, _trace.GetMkrShape(0));
            _trace.SetMkrPinned(0, true);
            _trace.SetMkrPinned(2, true);
            Assert.Equal(TrcMkrShape.eTrcMkrShape_DiamondDown, _chart.Markers[0].ShapeType);
            Assert.Equal(TrcMkrShape.eTrcMkrShape_DiamondLeft, _chart.Markers[2].ShapeType);
            _trace.SetMkrPinned(2, false);
            Assert.Equal(TrcMkrShape.eTrcMkrShape_TriangleLeft, _chart.Markers[2].ShapeType);
            Assert.True(_trace.IsMkrPinned(0));

            // The colour reaches the chart unchanged, as an unsigned value.
            _trace.SetMkrColor(2, 0x0000FF);
            _trace.SetMkrOnDatePoint(2, true);
            _trace.SetMkrSegmented(2, true);
            Assert.Equal(0x0000FFu, _chart.Markers[2].Color);
            Assert.True(_chart.Markers[2].IsOnDataPoint);
            Assert.True(_trace.IsMkrSegmented(2));
            Assert.Equal(enumMarkerType.eYMarker, _trace.GetMkrType(2));

            // Markers 0 to 3 exist from the start, so the first created marker gets index 4.
            int added = _trace.CreateMarker(enumMarkerType.eXMarker);
            Assert.Equal(4, added);
            _trace.RemoveMarker(added);
            Assert.False(_trace.IsMkrExist(added));
            // A removed marker's index is out of range for its getters.
            Assert.Throws<IndexOutOfRangeException>(() => _trace.GetMkrXPos(added));
        }

        [Fact]
        public void ARemovedMarkerLeavesTheOthersOnTheirChartMarkers()
        {
            // With marker 0 removed, chart marker 0 is hidden and the other markers keep their own
            // chart markers instead of shifting down.
            _trace.RemoveMarker(0);
            _trace.SetMkrXPos(1, 500);
            _trace.SetMkrVisible(1, true);
            _trace.SetMkrYPos(3, (_trace.YMin + _trace.YMax) / 2);
            _trace.SetMkrVisible(3, true);
            Populate(100, 8100);

            Assert.False(_chart.Markers[0].Visible);
            Assert.Equal(100, _chart.Markers[1].Position);
            Assert.True(_chart.Markers[1].Visible && _chart.Markers[3].Visible);
            // Dragging from marker 1's pixel 100 to 300 moves it to sample 100 + 300 × 4 = 1300.
            Drag(100, 10, 300, 10);
            Assert.Equal(1300, _trace.GetMkrXPos(1));
        }

        [Fact]
        public void ToolModesAndMarkersWorkBeforeAnyDataAndAnEmptyRangeIsShown()
        {
            // Never shown and never populated, so these settings arrive before any data.
            TraceCtrl trace = new TraceCtrl(enumChannelID.eChannel1);
            AxTraceCtl chart = trace.Controls.OfType<AxTraceCtl>().Single();

            trace.MouseMode = enumMouseMode.eZoomArea;
            trace.SetMkrVisible(0, true);
            Assert.Equal(TrcMouseMode.eTrcMouseMode_ZoomArea, chart.TraceThread.MouseMode);
            Assert.True(chart.Markers[0].Visible);

            // Begin equals end, so the range is empty.
            DecimatedDataRequest empty = new DecimatedDataRequest { beginIdx = 5, endIdx = 5, Data = new float[0], nTotalSampleAvailable = 10 };
            trace.PopulateChart(ref empty);
            // An empty range is drawn as two zero values.
            Assert.Equal(new float[2], chart.TraceThread.Data.Values);
        }

        [Fact]
        public void MarkerMovedOnTheChartGetsItsSamplePositionBack()
        {
            _trace.TraceMarkerMovedEvent += (sender, e) => _events.Add(e);
            _trace.SetMkrXPos(0, 500);
            _trace.SetMkrVisible(0, true);
            // YMin is the bottom row, pixel 200, where the second drag starts.
            _trace.SetMkrYPos(2, _trace.YMin);
            _trace.SetMkrVisible(2, true);

            // Moves marker 0 from pixel 100 to 300, which is sample 1300.
            Drag(100, 10, 300, 10);
            // Moves Y marker 2 from row 200 up to row 150.
            Drag(1000, 200, 1000, 150);

            Assert.Equal(1300, _trace.GetMkrXPos(0));
            // The Y position comes back rounded to five decimals.
            Assert.Equal(Math.Round(YAt(150), 5), _trace.GetMkrYPos(2));
            Assert.Equal(new short[] { 0, 2 }, _events.OfType<TraceMarkerMovedEventArg>().Select(e => e.Marker));

            // On a 2384-pixel chart over 25020 samples, pixel 7 is expected back as sample 74,
            // near 7 × 25020 / 2384 ≈ 73.46.
            _trace.Size = new Size(2384, 200);
            Populate(0, 25020);
            _trace.SetMkrXPos(0, 0);
            Drag(0, 10, 7, 10);
            Assert.Equal(74, _trace.GetMkrXPos(0));
        }

        [Fact]
        public void ChoosingTheActiveModeAgainGoesBackToSelect()
        {
            // Setting the active mode a second time switches it off and back to select mode.
            _trace.MouseMode = enumMouseMode.eZoomXAxis;
            Assert.Equal(TrcMouseMode.eTrcMouseMode_ZoomXAxis, _chart.TraceThread.MouseMode);
            _trace.MouseMode = enumMouseMode.eZoomXAxis;
            Assert.Equal(enumMouseMode.eSelectMode, _trace.MouseMode);

            _trace.MouseMode = enumMouseMode.ePointDraw;
            // Point drawing starts with smooth interpolation.
            Assert.Equal(enumInterpolation.eSmooth, _trace.Interpolation);
            // Linear interpolation changes the chart's mode while TraceCtrl still reports
            // ePointDraw.
            _trace.Interpolation = enumInterpolation.eLinear;
            Assert.Equal(TrcMouseMode.eTrcMouseMode_CtrlPointInterpLinear, _chart.TraceThread.MouseMode);
            Assert.Equal(enumMouseMode.ePointDraw, _trace.MouseMode);

            _trace.AddContriolPoints(40, 1.5);
            Drag(50, 100, 60, 100);
            // Control point keys stay chart indices: the release at pixel 60 is stored as 60, not
            // as sample 340, with the value at row 100.
            Assert.Equal(new Dictionary<long, double> { { 40, 1.5 }, { 60, YAt(100) } }, _trace.GetControlPointsState());

            // Zoom out returns to select mode and removes the chart's control points.
            _trace.MouseMode = enumMouseMode.eZoomOut;
            Assert.Equal(enumMouseMode.eSelectMode, _trace.MouseMode);
            Assert.Equal(0, _chart.TraceThread.GetAllControlPoints().Count);

            _trace.MouseMode = enumMouseMode.eZoomArea;
            // A point added outside a draw mode is not reported, but it appears once a draw mode
            // is chosen again.
            _trace.AddContriolPoints(40, 1.5);
            Assert.Empty(_trace.GetControlPointsState());
            _trace.MouseMode = enumMouseMode.eLineDraw;
            Assert.Single(_trace.GetControlPointsState());
            _trace.ClearAllControlPoints();
            Assert.Empty(_trace.GetControlPointsState());
        }

        [Fact]
        public void PassesTheChartEventsOnWithThePointerAsASampleIndex()
        {
            _trace.TraceMouseDownEvent += (sender, e) => _events.Add(e);
            _trace.TraceAfterMouseDownEvent += (sender, e) => _events.Add(e);
            _trace.TraceMouseMoveEvent += (sender, e) => _events.Add("move " + e.X + " " + e.Y);
            _trace.TraceAfterMouseMoveEvent += (sender, e) => _events.Add("after move " + e.X + " " + e.Y);
            _trace.TraceMouseUpEvent += (sender, e) => _events.Add(e);
            _trace.TraceMouseWheelEvent += (sender, e) => _events.Add("wheel " + e.Delta + " " + e.X + " " + e.Y);
            _trace.TraceDoubleClickEvent += (sender, e) => _events.Add("double click " + e.SelectionStart);
            _trace.TraceKeyDownEvent += (sender, e) => _events.Add("key " + (Keys)e.KeyCode);
            _trace.TraceZoomBoxReleasedEvent += (sender, e) => _events.Add("zoom " + e.X1 + " " + e.X2 + " " + e.Y1 + " " + e.Y2);
            _trace.TraceDataChangedEvent += (sender, e) => _events.Add(e);
            // Selection start 300 is what the double-click event is expected to report.
            _trace.SetSelection(300, 400);

            Input("OnMouseMove", 10, 50);
            // A delta of 120 is one standard wheel notch.
            Input("OnMouseWheel", 10, 50, 120);
            Ui.Call(_chart, "OnDoubleClick", EventArgs.Empty);
            Ui.Key(_chart, Keys.A);
            _trace.MouseMode = enumMouseMode.eZoomArea;
            Drag(10, 50, 20, 150);
            _trace.MouseMode = enumMouseMode.eLineDraw;
            Drag(10, 0, 20, 200);

            // Pixels 10 and 20 are expected as X 144 and 184, forty samples apart for ten pixels
            // at four samples per point, with Y taken from YAt.
            Assert.Equal(new object[] { "move 144 " + YAt(50), "after move 144 " + YAt(50), "wheel 120 144 " + YAt(50),
                                        "double click 300", "key A", "zoom 144 184 " + YAt(50) + " " + YAt(150) },
                         _events.Where(e => e is string).ToArray());
            TraceMouseDownEventArgs down = _events.OfType<TraceMouseDownEventArgs>().First();
            // Button 1 is the left button, and XPix and YPix stay raw pixels.
            Assert.Equal(new[] { 1, 10, 50 }, new[] { down.Button, down.XPix, down.YPix });
            // Only the two drags press the button, giving two after-down events.
            Assert.Equal(2, _events.OfType<TraceAfterMouseDownEventArgs>().Count());
            Assert.Equal(20, _events.OfType<TraceMouseUpEventArgs>().Last().XPix);
            // Only the line drawing changes data, and the change is reported in chart indices 10
            // to 20.
            TraceDataChangedEventArg changed = _events.OfType<TraceDataChangedEventArg>().Single();
            Assert.Equal(new[] { 10, 20 }, new[] { changed.StartIndex, changed.EndIndex });
            Assert.Same(_chart.TraceThread.Data.Values, changed.Data);
            // The line runs from YMax at index 10 (row 0) to YMin at index 20 (row 200), through
            // the midpoint at 15.
            Assert.Equal(new[] { (float)_trace.YMax, (float)((_trace.YMax + _trace.YMin) / 2), (float)_trace.YMin },
                         new[] { changed.Data[10], changed.Data[15], changed.Data[20] });
        }

        [Fact]
        public void ConvertsThePointerInTimeScale()
        {
            _trace.TimeScale = true;
            _trace.TimeScaleUnit = "ms";
            _trace.XDelta = 0.5;
            Populate(100, 8100);
            _trace.TraceMouseMoveEvent += (sender, e) => _events.Add(e.X);

            Input("OnMouseMove", 10, 50);

            // XFirst is 50, the begin index 100 times XDelta 0.5.
            Assert.Equal(50, _trace.XFirst);
            Assert.Equal("ms", _trace.XUnit);
            // On the time scale, pixel 10 is expected as 140.
            Assert.Equal(new object[] { 140 }, _events.ToArray());
        }

        [Fact]
        public void AnExceptionInAHandlerGoesToTheExceptionEvent()
        {
            InvalidOperationException thrown = new InvalidOperationException();
            // The handler throws during mouse up; TraceCtrl is expected to catch it and raise
            // TraceExceptionEvent with the same object.
            _trace.TraceMouseUpEvent += (sender, e) => { throw thrown; };
            _trace.TraceExceptionEvent += ex => _events.Add(ex);

            Input("OnMouseUp", 10, 10);

            // Single checks for exactly one report and that nothing escaped Input.
            Assert.Same(thrown, Assert.Single(_events));
        }

        [Fact]
        public void MouseMovementComparesTheLastMovesWithTheFirstOfThem()
        {
            _trace.TraceMouseMoveEvent += (sender, e) => { };
            // With no moves yet, the movement reads as downward.
            Assert.Equal(enumMouseMovement.eDownWord, _trace.GetMouseMovement);

            // Rows 100, 90, 95, 80: the last is above the first (smaller y), so the movement is
            // upward.
            foreach (int y in new[] { 100, 90, 95, 80 })
                Input("OnMouseMove", 10, y);
            Assert.Equal(enumMouseMovement.eUpword, _trace.GetMouseMovement);

            // Rows 100, 110, 105, 104 end below the first row, so the movement is downward.
            foreach (int y in new[] { 100, 110, 105, 104 })
                Input("OnMouseMove", 10, y);
            Assert.Equal(enumMouseMovement.eDownWord, _trace.GetMouseMovement);
        }

        [Fact]
        public void AnnotationColoursArePackedRedFirst()
        {
            _trace.AnnotationForeColor = Color.FromArgb(1, 2, 3);

            // Packed with red in the low byte, 0x00BBGGRR, the Win32 COLORREF layout.
            Assert.Equal(0x030201u, _chart.Annotation.Color);
            Assert.Equal(Color.FromArgb(1, 2, 3), _trace.AnnotationForeColor);
        }

        [Fact]
        public void EnumExtensionReadsModesAndChannelFlags()
        {
            enumChannelID both = enumChannelID.eChannel1 | enumChannelID.eChannel2;

            // Exactly the three drawing modes count as draw modes.
            Assert.Equal(new[] { enumMouseMode.eFreeHandDraw, enumMouseMode.eLineDraw, enumMouseMode.ePointDraw },
                         Enum.GetValues(typeof(enumMouseMode)).Cast<enumMouseMode>().Where(m => m.IsDrawMode()).ToArray());
            Assert.True(enumChannelID.eChannel2.IsOneChannel());
            Assert.False(both.IsOneChannel());
            // A combined flag splits into its channels in ascending order.
            Assert.Equal(new[] { enumChannelID.eChannel1, enumChannelID.eChannel2 }, both.GetChannelsInEnum());
            Assert.Equal(2, enumChannelID.eChannel2.GetIntForChannel());
            // A channel number exists only for a single channel, so the conversion throws for the
            // combined flag.
            Assert.Throws<NotImplementedException>(() => both.GetIntForChannel());
            // Called on a combined value, GetChannelForInt maps 1 to channel 1 and throws for 3.
            Assert.Equal(enumChannelID.eChannel1, both.GetChannelForInt(1));
            Assert.Throws<NotImplementedException>(() => both.GetChannelForInt(3));
            // Ten float additions of 0.1f accumulate rounding error, which is why NearlyEqual is
            // tested on the sum.
            float tenTenths = 0;
            for (int i = 0; i < 10; i++)
                tenTenths += 0.1f;
            Assert.True(tenTenths.NearlyEqual(1f));
            // 1.5 and 1.5001 differ by about 0.007 percent and must count as different.
            Assert.False(1.5f.NearlyEqual(1.5001f));
            Assert.True(0f.NearlyEqual(1e-30f));
            // Near zero, 1e-30 counts as equal but 1e-9 does not.
            Assert.False(0f.NearlyEqual(1e-9f));
        }
    }
}
