/*
 * Contract for a chart marker: its visibility, X and Y position, colour, shape and flags, with its
 * axis kind read-only.
 */
using KeysightTrace;

namespace Keysight.Wfe.Common
{
    public interface IWfeMarker
    {
        bool Show { get; set; }
        double PositionX { get; set; }
        double PositionY { get; set; }
        enumMarkerType MarkerType { get; }
        uint Color { get; set; }
        TrcMkrShape ShapeType { get; set; }
        bool IsOnDataPoint { get; set; }
        bool Pinned { get; set; }
        bool Segmented { get; set; }
    }
}
