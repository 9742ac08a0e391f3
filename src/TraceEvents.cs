/*
 * Defines the trace control's public event surface as a set of delegates and their argument
 * classes. Every delegate except the exception handler takes a sender and an argument object, and
 * every argument class derives from TraceEventArgs. Each class only copies its constructor values
 * into get-only properties, so nothing changes after construction. The one exception is the float
 * array in TraceDataChangedEventArg, whose contents stay writable. Nothing here checks or reorders
 * values: indices, pixels and coordinates arrive exactly as the raiser passed them.
 */
using System;

namespace Keysight.Wfe.Common
{
    /// <summary>
    /// Declares no members.
    /// </summary>
    public interface ITraceCtrl
    {
    }

    /// <summary>
    /// Unlike the other handlers, this one gets only the exception, with no sender or channel.
    /// </summary>
    public delegate void TraceExceptionEventHandler(Exception ex);
    public delegate void TraceDoubleClickEventHandler(object sender, TraceDoubleClickEventArgs e);
    public delegate void TraceMouseDownEventHandler(object sender, TraceMouseDownEventArgs e);
    public delegate void TraceAfterMouseDownEventHandler(object sender, TraceAfterMouseDownEventArgs e);
    public delegate void TraceMarkerMovedEventHandler(object sender, TraceMarkerMovedEventArg e);
    public delegate void TraceSelectionChangedEventHandler(object sender, TraceSelectionChangedEventArg e);
    public delegate void TraceDataChangedEventHandler(object sender, TraceDataChangedEventArg e);
    public delegate void TraceMouseWheelEventHandler(object sender, TraceMouseWheelEventArgs e);
    public delegate void TraceZoomBoxReleasedEventHandler(object sender, TraceZoomBoxReleasedEventArg e);
    public delegate void TraceMouseMoveEventHandler(object sender, TraceMouseMoveEventArgs e);
    /// <summary>
    /// Uses the same argument class as TraceMouseMoveEventHandler, so the move event and the
    /// after-move event carry identical fields.
    /// </summary>
    public delegate void TraceAfterMouseMoveEventHandler(object sender, TraceMouseMoveEventArgs e);
    public delegate void TraceMouseUpEventHandler(object sender, TraceMouseUpEventArgs e);
    public delegate void TraceKeyDownEventHandler(object sender, TraceKeyDownEventArgs e);

    /// <summary>
    /// Base of the trace event arguments: the channel of the trace that raised the event.
    /// </summary>
    public class TraceEventArgs : EventArgs
    {
        public TraceEventArgs(enumChannelID channel)
        {
            Channel = channel;
        }

        public enumChannelID Channel { get; }
    }

    public class TraceDoubleClickEventArgs : TraceEventArgs
    {
        public TraceDoubleClickEventArgs(enumChannelID channel, int selectionStart) : base(channel)
        {
            SelectionStart = selectionStart;
        }

        public int SelectionStart { get; }
    }

    /// <summary>
    /// Start and end are kept as given. Nothing here checks that start is not above end, or that
    /// either lies inside the data.
    /// </summary>
    public class TraceSelectionChangedEventArg : TraceEventArgs
    {
        public TraceSelectionChangedEventArg(enumChannelID channel, int startIndex, int endIndex) : base(channel)
        {
            StartIndex = startIndex;
            EndIndex = endIndex;
        }

        public int StartIndex { get; }
        public int EndIndex { get; }
    }

    /// <summary>
    /// A mouse button event in the chart's pixels.
    /// </summary>
    public class TraceMouseEventArgs : TraceEventArgs
    {
        /// <summary>
        /// Pixels are int here, while TraceMouseMoveEventArgs keeps them as short.
        /// </summary>
        public TraceMouseEventArgs(enumChannelID channel, short button, short shift, int xPix, int yPix) : base(channel)
        {
            Button = button;
            Shift = shift;
            XPix = xPix;
            YPix = yPix;
        }

        public short Button { get; }
        public short Shift { get; }
        public int XPix { get; }
        public int YPix { get; }
    }

    /// <summary>
    /// This class and the after-down and up classes below add nothing to TraceMouseEventArgs. They
    /// exist only so that each event's handler signature names its own type.
    /// </summary>
    public class TraceMouseDownEventArgs : TraceMouseEventArgs
    {
        public TraceMouseDownEventArgs(enumChannelID channel, short button, short shift, int xPix, int yPix)
            : base(channel, button, shift, xPix, yPix)
        {
        }
    }

    public class TraceAfterMouseDownEventArgs : TraceMouseEventArgs
    {
        public TraceAfterMouseDownEventArgs(enumChannelID channel, short button, short shift, int xPix, int yPix)
            : base(channel, button, shift, xPix, yPix)
        {
        }
    }

    public class TraceMouseUpEventArgs : TraceMouseEventArgs
    {
        public TraceMouseUpEventArgs(enumChannelID channel, short button, short shift, int xPix, int yPix)
            : base(channel, button, shift, xPix, yPix)
        {
        }
    }

    /// <summary>
    /// The pointer as a sample index and a Y value, with its pixels.
    /// </summary>
    public class TraceMouseMoveEventArgs : TraceEventArgs
    {
        /// <summary>
        /// X is an int sample index and Y a double value, while the pixels are short and so hold
        /// only -32768 to 32767.
        /// </summary>
        public TraceMouseMoveEventArgs(enumChannelID channel, short button, short shift, int x, double y, short xPix, short yPix) : base(channel)
        {
            Button = button;
            Shift = shift;
            X = x;
            Y = y;
            XPix = xPix;
            YPix = yPix;
        }

        public short Button { get; }
        public short Shift { get; }
        public int X { get; }
        public double Y { get; }
        public short XPix { get; }
        public short YPix { get; }
    }

    /// <summary>
    /// Carries X and Y the way the move arguments do, but has no pixel fields.
    /// </summary>
    public class TraceMouseWheelEventArgs : TraceEventArgs
    {
        public TraceMouseWheelEventArgs(enumChannelID channel, short button, short shift, int delta, int x, double y) : base(channel)
        {
            Button = button;
            Shift = shift;
            Delta = delta;
            X = x;
            Y = y;
        }

        public short Button { get; }
        public short Shift { get; }
        public int Delta { get; }
        public int X { get; }
        public double Y { get; }
    }

    /// <summary>
    /// The marker is identified only by its short index.
    /// </summary>
    public class TraceMarkerMovedEventArg : TraceEventArgs
    {
        public TraceMarkerMovedEventArg(enumChannelID channel, short marker) : base(channel)
        {
            Marker = marker;
        }

        public short Marker { get; }
    }

    /// <summary>
    /// Data keeps the reference it is handed, so the raiser and every handler share one array, and
    /// a write by any of them is seen by all.
    /// </summary>
    public class TraceDataChangedEventArg : TraceEventArgs
    {
        public TraceDataChangedEventArg(enumChannelID channel, int startIndex, int endIndex, float[] data) : base(channel)
        {
            StartIndex = startIndex;
            EndIndex = endIndex;
            Data = data;
        }

        public int StartIndex { get; }
        public int EndIndex { get; }
        public float[] Data { get; }
    }

    /// <summary>
    /// The corners are stored in the order given, so X1 may be larger than X2 and Y1 larger than
    /// Y2.
    /// </summary>
    public class TraceZoomBoxReleasedEventArg : TraceEventArgs
    {
        public TraceZoomBoxReleasedEventArg(enumChannelID channel, double x1, double x2, double y1, double y2) : base(channel)
        {
            X1 = x1;
            X2 = x2;
            Y1 = y1;
            Y2 = y2;
        }

        public double X1 { get; }
        public double X2 { get; }
        public double Y1 { get; }
        public double Y2 { get; }
    }

    public class TraceKeyDownEventArgs : TraceEventArgs
    {
        public TraceKeyDownEventArgs(enumChannelID channel, short keyCode, short shift) : base(channel)
        {
            KeyCode = keyCode;
            Shift = shift;
        }

        public short KeyCode { get; }
        public short Shift { get; }
    }
}
