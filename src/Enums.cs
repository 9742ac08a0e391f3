/*
 * Shared enums for the chart and entry controls: channel flags, marker axis, mouse tool,
 * interpolation, wheel direction and licence feature.
 */
using System;

namespace Keysight.Wfe.Common
{
    /// <summary>
    /// Flags with the values 1 and 2, so both channels together are eChannel1 | eChannel2, which is
    /// 3.
    /// </summary>
    [Flags]
    public enum enumChannelID
    {
        eChannel1 = 1,
        eChannel2 = 2
    }

    public enum enumMarkerType
    {
        eXMarker,
        eYMarker
    }

    public enum enumMouseMode
    {
        eSelectMode,
        eZoomOut,
        eZoomArea,
        eZoomXAxis,
        eZoomYAxis,
        eFreeHandDraw,
        eLineDraw,
        ePointDraw
    }

    public enum enumInterpolation
    {
        eNone,
        eLinear,
        eSmooth,
        eStep
    }

    public enum enumMouseMovement
    {
        eUpword,
        eDownWord
    }

    /// <summary>
    /// Instrument model a licence key is made for.
    /// </summary>
    public enum enumFeature
    {
        eInvalid,
        eFeature34830A,
        eFeature34832A,
        eFeature33503A,
        eFeature33503A_Distributor
    }
}
