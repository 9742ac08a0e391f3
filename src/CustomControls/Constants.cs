using System;

namespace Keysight.Wfe.Common.CustomControls
{
    public static class Constants
    {
        #region Freaquency Specific

        // defines for Unit size
        public const Int32 DOUBLE_ROUND_LENGTH = 3;
        public const Int32 FLOAT_ROUND_LENGTH = 3;

        public const String FREQ_UNIT_µHZ = "µHz";      // defines for µ-Hz unit
        public const String FREQ_UNIT_mHZ = "mHz";      // defines for m-Hz unit
        public const String FREQ_UNIT_HZ = "Hz";        // defines for Hz unit
        public const String FREQ_UNIT_kHZ = "kHz";      // defines for k-Hz unit
        public const String FREQ_UNIT_MHZ = "MHz";      // defines for M-Hz unit
        public const String FREQ_UNIT_GHZ = "GHz";      // defines for G-Hz unit

        #endregion

        #region Time Specific

        public const String TIME_UNIT_µSEC = "µs";      // defines for µ-Sec unit
        public const String TIME_UNIT_kSEC = "ks";      // defines for k-Sec unit
        public const String TIME_UNIT_mSEC = "ms";      // defines for m-Sec unit
        public const String TIME_UNIT_nSEC = "ns";      // defines for n-Sec unit
        public const String TIME_UNIT_SEC = "s";        // defines for Sec unit

        #endregion

        #region Voltage Specific

        public const String VOLTAGE_UNIT_nV = "nV";     // defines for n-V unit
        public const String VOLTAGE_UNIT_µV = "µV";     // defines for µ-V unit
        public const String VOLTAGE_UNIT_mV = "mV";     // defines for m-V unit
        public const String VOLTAGE_UNIT_V = "V";       // defines for V unit
        public const String VOLTAGE_UNIT_PP = "pp";     // defines for pp unit
        public const String VOLTAGE_UNIT_nVpp = "nVpp"; // defines for n-V PP unit
        public const String VOLTAGE_UNIT_µVpp = "µVpp"; // defines for µ-V PP unit
        public const String VOLTAGE_UNIT_mVpp = "mVpp"; // defines for m-V PP unit
        public const String VOLTAGE_UNIT_Vpp = "Vpp";   // defines for V PP unit

        #endregion

        #region Sample Rate Specific

        public const String SAMPLE_RATE_µS = "µSa/s";   // defines for µ-SaS unit
        public const String SAMPLE_RATE_mS = "mSa/s";   // defines for m-SaS unit
        public const String SAMPLE_RATE_UNIT = "Sa/s";  // defines for SaS unit
        public const String SAMPLE_RATE_KSas = "kSa/s"; // defines for K-SaS unit
        public const String SAMPLE_RATE_MSas = "MSa/s"; // defines for M-SaS unit
        public const String SAMPLE_RATE_GSas = "GSa/s"; // defines for G-SaS unit

        #endregion

        public const String PHASE_UNIT = "°";         // defines for Phase unit
        public const String PERCENTAGE = "%";         // defines for Percentage

        // defines for Samples unit

        public const String SAMPLES_UNIT = "Sa"; // defines for SaS unit
        public const String SAMPLES_KSa = "kSa"; // defines for K-SaS unit
        public const String SAMPLES_MSa = "MSa"; // defines for M-SaS unit
        public const String SAMPLES_GSa = "GSa"; // defines for G-SaS unit

        // defines for Unit Factor
        public const Int32 DEF_FACTOR = 0;
        public const Int32 MILI_FACTOR = 3;
        public const Int32 MICRO_FACTOR = 6;
        public const Int32 NANO_FACTOR = 9;
        public const Int32 KILO_FACTOR = -3;
        public const Int32 MEGA_FACTOR = -6;
        public const Int32 GIGA_FACTOR = -9;

        // defines for default precision
        public const Int32 DEF_RES = 2;
        // Converter for unit factor
        public const Decimal MILI_CONVERTOR = 0.001M;
        public const Decimal MICRO_CONVERTOR = 0.000001M;
        public const Decimal NANO_CONVERTOR = 0.000000001M;
        public const Decimal KILO_CONVERTOR = 1000M;
        public const Decimal MEGA_CONVERTOR = 1000000M;
        public const Decimal GIGA_CONVERTOR = 1000000000M;
    }
}
