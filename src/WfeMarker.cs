namespace Keysight.Wfe.Common
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using KeysightTrace;

    /// <summary>
    /// Color format is bgr
    /// First byte-blue
    /// second byte-green
    /// third byte-red
    /// default-black
    /// </summary>
    class TraceUtil
    {
         /// <summary>
         /// The color is packed as 0x00BBGGRR: red in the low byte, then green, then blue, and
         /// alpha is dropped. For example, Magenta (255, 0, 255) gives 0xFF00FF.
         /// </summary>
         public static uint ColorToUInt(Color cColor)
        {

            return (uint)(cColor.R + (cColor.G << 8) + (cColor.B << 16));
        }
        public static Color UintToColor(int UintColor)
        {

            // This unpacks the same byte order, and the result is always fully opaque.
            return Color.FromArgb(UintColor & 0xFF, (UintColor >> 8) & 0xFF, (UintColor >> 16) & 0xFF);
        }


    }

/// <summary>
/// This holds marker settings only. The color is stored in the packed format of TraceUtil, not as a
/// Color.
/// </summary>
public class WfeMarker : IWfeMarker

    {
        #region Constructors / Destructors

        /// <summary>
        /// Initialize a new instance of type <see cref="WfeMarker"/>
        /// </summary>
        /// <param name="oMarkerType"></param>
        public WfeMarker(enumMarkerType oMarkerType)
        {
            this.Show = false;
            this.PositionX = 0;
            this.PositionY = 0;
            // The marker type can only be set here, because MarkerType has no setter.
            this._MarkerType = oMarkerType;
            // New markers start hidden at (0, 0), magenta, snapped to data points, not pinned and
            // not segmented.
            this.Color = TraceUtil.ColorToUInt(System.Drawing.Color.Magenta);
            IsOnDataPoint = true;
            ShapeType = TrcMkrShape.eTrcMkrShape_TriangleDown;
            this.Pinned = false;
            this.Segmented = false;

        }



        #endregion
        #region Implementation of IWfeMarker

        /// <summary>
        /// Visible property
        /// </summary>
        private bool _show;

        public bool Show { get => _show; set => _show = value; }

        /// <summary>
        /// PositionX property
        /// </summary>
        private double _positionX;

        public double PositionX { get => _positionX; set => _positionX = value; }

        /// <summary>
        /// PositionY property
        /// </summary>
        private double _positionY;

        public double PositionY { get => _positionY; set => _positionY = value; }

        /// <summary>
        /// MarkerType property
        /// </summary>
        private enumMarkerType _MarkerType;

        public enumMarkerType MarkerType
        {
            get { return _MarkerType; }
        }

        /// <summary>
        /// Color property
        /// </summary>
        private uint _color;

        public uint Color { get => _color; set => _color = value; }

        /// <summary>
        /// ShapeType property
        /// </summary>
        private TrcMkrShape _shapeType;

        public TrcMkrShape ShapeType { get => _shapeType; set => _shapeType = value; }

        /// <summary>
        /// IsOnDataPoint property
        /// </summary>
        private bool _isOnDataPoint;

        public bool IsOnDataPoint { get => _isOnDataPoint; set => _isOnDataPoint = value; }

        /// <summary>
        /// Pinned property
        /// </summary>
        private bool _pinned;

        public bool Pinned { get => _pinned; set => _pinned = value; }

        /// <summary>
        /// Segmented property
        /// </summary>
        private bool _segmented;

        public bool Segmented { get => _segmented; set => _segmented = value; }
        #endregion
    }
}
