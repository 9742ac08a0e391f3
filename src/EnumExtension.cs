/*
 * Extension helpers for the mouse-mode and channel enums, plus a tolerant float comparison.
 * IsOneChannel builds on GetChannelsInEnum, and the two channel/number converters map between
 * channels 1 and 2 in opposite directions.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using Keysight.Wfe.Common;
#endregion
namespace Keysight.Wfe.Common {
    public static class EnumExtension {

        /// <summary>
        /// A mode not listed trips a debug assertion and returns false, so a new draw mode reads as
        /// not drawing until it is added here.
        /// </summary>
        public static bool IsDrawMode(this enumMouseMode oMouseMode) {
            bool drawIsEnabled = false;
            switch (oMouseMode) {
                case enumMouseMode.eFreeHandDraw:
                case enumMouseMode.eLineDraw:
                case enumMouseMode.ePointDraw:
                    drawIsEnabled = true;
                    break;
                case enumMouseMode.eSelectMode:
                case enumMouseMode.eZoomOut:
                case enumMouseMode.eZoomArea:
                case enumMouseMode.eZoomXAxis:
                case enumMouseMode.eZoomYAxis:
                    drawIsEnabled = false;
                    break;
                default:
                    Debug.Assert(false, "Please add appropriate handler for this enum type");
                    break;

            }
            return drawIsEnabled;

        }

        public static bool IsOneChannel(this enumChannelID eChannel) {
            if (eChannel.GetChannelsInEnum().Length == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Treats the value as a set of flags and returns each defined member whose bits are all
        /// present, so combined members are listed too. A member with value 0 would match every
        /// input.
        /// </summary>
        public static enumChannelID[] GetChannelsInEnum(this enumChannelID eChannel) {
            List<enumChannelID> oChannel = new List<enumChannelID>();
            foreach (enumChannelID eValChannel in Enum.GetValues(typeof(enumChannelID))) {
                if ((eChannel & eValChannel) == eValChannel)
                    oChannel.Add(eValChannel);
            }
            return oChannel.ToArray();
        }

        public static int GetIntForChannel(this enumChannelID eChannel) {
            switch (eChannel) {
                case enumChannelID.eChannel1:
                    return 1;
                case enumChannelID.eChannel2:
                    return 2;
                default:
                    throw new NotImplementedException();
            }

        }

        /// <summary>
        /// The result depends only on val, and the receiver only gives the call its extension form.
        /// Any number other than 1 or 2 throws.
        /// </summary>
        public static enumChannelID GetChannelForInt(this enumChannelID eChannel, int val) {
            switch (val) {
                case 1:
                    return enumChannelID.eChannel1;
                case 2:
                    return enumChannelID.eChannel2;
                default:
                    throw new NotImplementedException();
            }

        }

        /// <summary>
        /// For example, 1.0 and 1.000005 differ by 5e-6 against a sum of about 2, a ratio of
        /// 2.5e-6, so they count as equal. Values of opposite sign and equal size give a ratio of 1
        /// and are not equal.
        /// </summary>
        public static bool NearlyEqual(this float a, float b) {
            // A relative tolerance well above float precision (about 1.2e-7), so values that
            // differ only by rounding count as equal.
            float epsilon = 0.00001F;

            float absA = System.Math.Abs(a);
            float absB = System.Math.Abs(b);
            float diff = System.Math.Abs(a - b);

            if (a * b == 0) { // a or b or both are zero; relative error is not meaningful here
                // Against zero the limit is epsilon squared, 1e-10, so 0 and 1e-11 count as equal.
                return diff < (epsilon * epsilon);
            } else {
                // use relative error
                return (diff / (absA + absB)) < epsilon;
            }

        }
    }
}
