using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace Keysight.Wfe.Common.CustomControls
{
    /// <summary>
    /// All generic util methods can go here.
    /// </summary>
    internal static class Utility
    {

        /// <summary>
        /// Returns the base unit string each converter normalises to. eNotDefined returns an empty
        /// string.
        /// </summary>
        public static string GetDefaultUnitstringForUnit(enumUnitType oenumUnitType)
        {
            string strReturnValue = "";
            switch (oenumUnitType)
            {
                case enumUnitType.eFrequecyUnitType:
                    strReturnValue = "Hz";
                    break;

                case enumUnitType.eTimeUnitType:
                    strReturnValue = "s";
                    break;

                case enumUnitType.eVoltageUnitType:
                    strReturnValue = "V";
                    break;

                case enumUnitType.eAmplitudeVpp:
                    strReturnValue = "Vpp";
                    break;

                case enumUnitType.eSampleRate:
                    strReturnValue = "Sa/s";
                    break;

                case enumUnitType.ePhase:
                    strReturnValue = "°";
                    break;

                case enumUnitType.ePercentage:
                    strReturnValue = "%";
                    break;
                case enumUnitType.eSamples:
                    strReturnValue = "Sa";
                    break;
                case enumUnitType.eNotDefined:
                    break;
                default:
                    Debug.Assert(false, "Please add handler for this unit type");
                    break;
            }
            return strReturnValue;
        }

        /// <summary>
        /// This function return the right value and unit you need to print for value and it's unit string
        /// </summary>
        /// <param name="unit">out type to the function which you will get the right unit after the function </param>
        /// <param name="CurrentValue">input value to get the right unit and value</param>
        /// <param name="CurrentUnit">input unit string to get the right unit and value</param>
        /// <param name="UnitType">input Unit Type which gove the contept of value</param>
        /// <returns>gives the value in right unit</returns>
        public static decimal GetRightValueandUnit(out string unit, decimal CurrentValue, string CurrentUnit, enumUnitType UnitType)
        {
            decimal value = new decimal(0.0);
            unit = "";
            // Picks the display unit for the value and returns the value rescaled into it. An
            // unhandled type leaves the value at zero and the unit empty.
            switch (UnitType)
            {
                case enumUnitType.eFrequecyUnitType:
                    value = GetRightValueforFrequency(out unit, CurrentValue, CurrentUnit);
                    break;
                case enumUnitType.eVoltageUnitType:
                    value = GetRightValueforVoltage(out unit, CurrentValue, CurrentUnit);
                    break;
                case enumUnitType.eAmplitudeVpp:
                    value = GetRightValueforVoltagePP(out unit, CurrentValue, CurrentUnit);
                    break;
                case enumUnitType.eTimeUnitType:
                    value = GetRightValueforTime(out unit, CurrentValue, CurrentUnit);
                    break;
                case enumUnitType.ePhase:
                    value = GetRightValueforPhase(out unit, CurrentValue, CurrentUnit);
                    break;
                case enumUnitType.ePercentage:
                    // Percentage has no prefixes, so the value and unit pass through unchanged.
                    unit = CurrentUnit;
                    value = CurrentValue;
                    break;
                case enumUnitType.eSampleRate:
                    value = GetRightValueforSampleRate(out unit, CurrentValue, CurrentUnit);
                    break;
                case enumUnitType.eSamples:
                    value = GetRightValueforSamples(out unit, CurrentValue, CurrentUnit);
                    break;
                default:
                    Debug.Assert(false, "Please add handler for this unit type");
                    break;
            }
            return value;
        }

        /// <summary>
        /// this function return value and unit string for value and unit string provided
        /// </summary>
        /// <param name="unit">out type to the function which you will get the right unit after the function </param>
        /// <param name="CurrentValue">input value to get the right unit and value</param>
        /// <param name="strCurrentUnit">input unit string to get the right unit and value</param>
        /// <returns>right value in right unit</returns>
        public static decimal GetRightValueforFrequency(out string unit, decimal CurrentValue, string strCurrentUnit)
        {
            // Each display unit is chosen from the value in the base unit, so the input is first
            // normalised to Hz. Example: 1500 kHz becomes 1500000 Hz.
            if (strCurrentUnit != "Hz")
                CurrentValue = GetValueinUnitForFrequency(CurrentValue, strCurrentUnit, "Hz");

            string strReturnValue;

            // The bands keep the shown number roughly between 1 and 999. The small steps between
            // neighbouring bounds, such as 0.000999999 and 0.0009999991, mean a value falling in
            // such a step reaches the final else. Negative values never match any band, so they
            // also reach the else and keep the caller's unit.
            if ((CurrentValue >= (decimal)0.000000001 && CurrentValue <= (decimal)0.000999999))
                strReturnValue = "µHz";
            else if ((CurrentValue >= (decimal)0.0009999991 && CurrentValue <= (decimal)0.999999))
                strReturnValue = "mHz";
            else if ((CurrentValue >= (decimal)0.99999991 && CurrentValue <= (decimal)999.999) || CurrentValue == (decimal)0.0)
                strReturnValue = "Hz";
            else if (CurrentValue >= (decimal)999.9991 && CurrentValue < (decimal)999999.1)
                strReturnValue = "kHz";
            else if (CurrentValue >= (decimal)999999.1 && CurrentValue < (decimal)999999999.1)
                strReturnValue = "MHz";
            else if (CurrentValue >= (decimal)999999999.1)
                strReturnValue = "GHz";
            else
                strReturnValue = strCurrentUnit; //someting wrong

            unit = strReturnValue;
            // The value is back in the base unit at this point, so it is converted from "Hz" and
            // not from the caller's unit. Example: 2500000 Hz falls in the MHz band and is
            // returned as 2.5 MHz.
            return GetValueinUnitForFrequency(CurrentValue, "Hz", strReturnValue);
        }
        /// <summary>
        /// Gets the value in Frequency for given value
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinFreqUnit(decimal value, string CurrentUnit, string DesiredUnit)
        {
            // Same conversion as GetValueinUnitForFrequency.
            int res = GetUnitResolution(enumUnitType.eFrequecyUnitType, DesiredUnit) - GetUnitResolution(enumUnitType.eFrequecyUnitType, CurrentUnit);
            return GetCalculatedValue(value, res);
        }
        /// <summary>
        /// this function return value and unit string for value and unit string provided
        /// </summary>
        /// <param name="unit">out type to the function which you will get the right unit after the function </param>
        /// <param name="CurrentValue">input value to get the right unit and value</param>
        /// <param name="strCurrentUnit">input unit string to get the right unit and value</param>
        /// <returns>right value in right unit</returns>
        public static decimal GetRightValueforVoltage(out string unit, decimal CurrentValue, string strCurrentUnit)
        {
            if (strCurrentUnit != "V")
                CurrentValue = GetValueinUnitForVoltage(CurrentValue, strCurrentUnit, "V");

            string strReturnValue;

            // Voltage bands use the absolute value so negative voltages get a prefix, unlike
            // frequency, time and sample rate. Only mV and V are offered; a magnitude of 999.9991
            // V or above falls through to the else.
            if ((Math.Abs(CurrentValue)) >= (decimal)0.000000001 && (Math.Abs(CurrentValue)) <= (decimal)0.999999)
                strReturnValue = "mV";
            else if ((Math.Abs(CurrentValue)) >= (decimal)0.9999991 && (Math.Abs(CurrentValue)) < (decimal)999.9991 || Math.Abs(CurrentValue) == (decimal)0.0)
                strReturnValue = "V";
            else
                strReturnValue = strCurrentUnit;//something wrong

            unit = strReturnValue;
            return GetValueinUnitForVoltage(CurrentValue, "V", strReturnValue);
        }

        /// <summary>
        /// Peak-to-peak form of GetRightValueforVoltage: normalises to Vpp, picks mVpp or Vpp, and
        /// returns the value in the chosen unit.
        /// </summary>
        public static decimal GetRightValueforVoltagePP(out string unit, decimal CurrentValue, string strCurrentUnit)
        {
            if (strCurrentUnit != "Vpp")
                CurrentValue = GetValueinUnitForVoltagePP(CurrentValue, strCurrentUnit, "Vpp");

            string strReturnValue;

            // Same bands as GetRightValueforVoltage, with the Vpp unit strings.
            if ((Math.Abs(CurrentValue)) >= (decimal)0.000000001 && (Math.Abs(CurrentValue)) <= (decimal)0.999999)
                strReturnValue = "mVpp";
            else if ((Math.Abs(CurrentValue)) >= (decimal)0.9999991 && (Math.Abs(CurrentValue)) < (decimal)999.9991 || Math.Abs(CurrentValue) == (decimal)0.0)
                strReturnValue = "Vpp";
            else
                strReturnValue = strCurrentUnit;//something wrong

            unit = strReturnValue;
            return GetValueinUnitForVoltagePP(CurrentValue, "Vpp", strReturnValue);
        }

        /// <summary>
        /// this function return value and unit string for value and unit string provided
        /// </summary>
        /// <param name="unit">out type to the function which you will get the right unit after the function </param>
        /// <param name="CurrentValue">input value to get the right unit and value</param>
        /// <param name="strCurrentUnit">input unit string to get the right unit and value</param>
        /// <returns>right value in right unit</returns>
        private static decimal GetRightValueforTime(out string unit, object CurrentValue, string strCurrentUnit)
        {
            decimal CurrentVal;
            try
            {
                // The value arrives as an object; if Convert.ToDecimal fails the text form is
                // parsed with exponent notation allowed instead. That fallback uses AllowExponent
                // only, so text with a decimal point or sign would throw there.
                CurrentVal = (Convert.ToDecimal(CurrentValue));
            }
            catch (Exception)
            {
                CurrentVal = decimal.Parse(CurrentValue.ToString(), System.Globalization.NumberStyles.AllowExponent);
            }

            string strReturnValue = "";
            if (strCurrentUnit != "s")
                CurrentVal = GetValueinSecUnit(CurrentVal, strCurrentUnit, "s");

            // The ns and µs bands share the bound 0.000000999999; a value exactly equal to it
            // matches ns first because the checks run in order. Values of 999.9991 s and above all
            // become ks, with no larger prefix.
            if ((CurrentVal >= (decimal)0.000000001 && CurrentVal <= (decimal)0.000000999999))
                strReturnValue = "ns";
            else if (CurrentVal >= (decimal)0.000000999999 && CurrentVal <= (decimal)0.000999999)
                strReturnValue = "µs";
            else if (CurrentVal >= (decimal)0.0009999991 && CurrentVal <= (decimal)0.999999)
                strReturnValue = "ms";
            else if ((CurrentVal >= (decimal)0.99999991 && CurrentVal <= (decimal)999.999) || CurrentVal == (decimal)0.0)
                strReturnValue = "s";
            else if (CurrentVal >= (decimal)999.9991)
                strReturnValue = "ks";
            else
                strReturnValue = strCurrentUnit;//something is wrong

            unit = strReturnValue;
            return GetValueinSecUnit(CurrentVal, "s", strReturnValue);
        }

        /// <summary>
        /// Phase is never rescaled; the value and unit are returned as given.
        /// </summary>
        private static decimal GetRightValueforPhase(out string unit, decimal dValue, string strCurrentUnit)
        {
            unit = strCurrentUnit;
            return dValue;
        }


        /// <summary>
        /// this function return value and unit string for value and unit string provided
        /// </summary>
        /// <param name="unit">out type to the function which you will get the right unit after the function </param>
        /// <param name="CurrentValue">input value to get the right unit and value</param>
        /// <param name="strCurrentUnit">input unit string to get the right unit and value</param>
        /// <returns>right value in right unit</returns>
        private static decimal GetRightValueforSampleRate(out string unit, decimal CurrentValue, string strCurrentUnit)
        {
            // CurrentValue is already a decimal here, so the Convert.ToDecimal call simply returns
            // it.
            decimal CurrentVal;
            try
            {
                CurrentVal = (Convert.ToDecimal(CurrentValue));
            }
            catch (Exception)
            {
                CurrentVal = decimal.Parse(CurrentValue.ToString(), System.Globalization.NumberStyles.AllowExponent);
            }

            string strReturnValue = "";
            if (strCurrentUnit != "Sa/s")
                CurrentVal = GetValueinUnitForSampleRate(CurrentVal, strCurrentUnit, "Sa/s");

            // Unlike frequency, zero has no band here, so a zero sample rate reaches the else and
            // keeps the caller's unit.
            if ((CurrentVal >= (decimal)0.000000001 && CurrentVal <= (decimal)0.000999999))
                strReturnValue = "µSa/s";
            else if (CurrentVal >= (decimal)0.0009999991 && CurrentVal <= (decimal)0.999999)
                strReturnValue = "mSa/s";
            else if (CurrentVal >= (decimal)0.9999991 && CurrentVal < (decimal)999.9991)
                strReturnValue = "Sa/s";
            else if (CurrentVal >= (decimal)999.9991 && CurrentVal < (decimal)999999.1)
                strReturnValue = "kSa/s";
            else if (CurrentVal >= (decimal)999999.1 && CurrentVal < (decimal)999999999.1)
                strReturnValue = "MSa/s";
            else if (CurrentVal >= (decimal)999999999.1)
                strReturnValue = "GSa/s";
            else
                strReturnValue = strCurrentUnit;//something is wrong

            unit = strReturnValue;
            return GetValueinUnitForSampleRate(CurrentVal, "Sa/s", strReturnValue);
        }

        /// <summary>
        /// this function return value and unit string for value and unit string provided
        /// </summary>
        /// <param name="unit">out type to the function which you will get the right unit after the function </param>
        /// <param name="CurrentValue">input value to get the right unit and value</param>
        /// <param name="strCurrentUnit">input unit string to get the right unit and value</param>
        /// <returns>right value in right unit</returns>
        private static decimal GetRightValueforSamples(out string unit, decimal CurrentValue, string strCurrentUnit)
        {
            decimal CurrentVal;
            try
            {
                CurrentVal = (Convert.ToDecimal(CurrentValue));
            }
            catch (Exception)
            {
                CurrentVal = decimal.Parse(CurrentValue.ToString(), System.Globalization.NumberStyles.AllowExponent);
            }

            string strReturnValue = "";
            if (strCurrentUnit != "Sa")
                CurrentVal = GetValueinUnitForSamples(CurrentVal, strCurrentUnit, "Sa");

            // Samples have no prefix below Sa, so counts under 0.9999991 Sa, zero included, keep
            // the caller's unit.
            if ((CurrentVal >= (decimal)0.9999991 && CurrentVal < (decimal)999.9991))
                strReturnValue = "Sa";
            else if (CurrentVal >= (decimal)999.9991 && CurrentVal < (decimal)999999.1)
                strReturnValue = "kSa";
            else if (CurrentVal >= (decimal)999999.1 && CurrentVal < (decimal)999999999.1)
                strReturnValue = "MSa";
            else if (CurrentVal >= (decimal)999999999.1)
                strReturnValue = "GSa";
            else
                strReturnValue = strCurrentUnit;//something is wrong

            unit = strReturnValue;
            return GetValueinUnitForSamples(CurrentVal, "Sa", strReturnValue);
        }

        /// <summary>
        /// Gets the corresponding value for the current value passed
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinUnitForFrequency(decimal value, string CurrentUnit, string DesiredUnit)
        {
            int res = GetUnitResolution(enumUnitType.eFrequecyUnitType, DesiredUnit) - GetUnitResolution(enumUnitType.eFrequecyUnitType, CurrentUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the corresponding value for the current value passed
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinSecUnit(decimal value, string CurrentUnit, string DesiredUnit)
        {
            int res = GetUnitResolution(enumUnitType.eTimeUnitType, DesiredUnit) - GetUnitResolution(enumUnitType.eTimeUnitType, CurrentUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the corresponding value for the current value passed
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinUnitForVoltage(decimal value, string CurrentUnit, string DesiredUnit)
        {
            int res = GetUnitResolution(enumUnitType.eVoltageUnitType, DesiredUnit) - GetUnitResolution(enumUnitType.eVoltageUnitType, CurrentUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the corresponding value for the current value passed
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinUnitForVoltagePP(decimal value, string CurrentUnit, string DesiredUnit)
        {
            int res = GetUnitResolution(enumUnitType.eAmplitudeVpp, DesiredUnit) - GetUnitResolution(enumUnitType.eAmplitudeVpp, CurrentUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the corresponding value for the current value passed
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinUnitForSampleRate(decimal value, string CurrentUnit, string DesiredUnit)
        {
            int res = GetUnitResolution(enumUnitType.eSampleRate, DesiredUnit) - GetUnitResolution(enumUnitType.eSampleRate, CurrentUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the corresponding value for the current value passed
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="CurrentUnit">current unit for the value passed</param>
        /// <param name="DesiredUnit">output required</param>
        /// <returns>gives the value in das required unit</returns>
        public static decimal GetValueinUnitForSamples(decimal value, string CurrentUnit, string DesiredUnit)
        {
            int res = GetUnitResolution(enumUnitType.eSamples, DesiredUnit) - GetUnitResolution(enumUnitType.eSamples, CurrentUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the list of possible units for the unit type passed
        /// </summary>
        /// <param name="oenumUnitType">unit type</param>
        /// <returns>list of possible units for the unit type passed</returns>
        public static List<string> GetUnitStringsForUnit(enumUnitType oenumUnitType)
        {
            // The order runs from the smallest prefix to the largest. An unhandled type returns an
            // empty list, not null.
            List<string> retval = new List<string>();
            switch (oenumUnitType)
            {
                case enumUnitType.eFrequecyUnitType:
                    retval.Add("µHz");
                    retval.Add("mHz");
                    retval.Add("Hz");
                    retval.Add("kHz");
                    retval.Add("MHz");
                    retval.Add("GHz");
                    break;

                case enumUnitType.eTimeUnitType:
                    retval.Add("ns");
                    retval.Add("µs");
                    retval.Add("ms");
                    retval.Add("s");
                    retval.Add("ks");
                    break;

                case enumUnitType.eVoltageUnitType:
                    retval.Add("mV");
                    retval.Add("V");
                    break;

                case enumUnitType.eAmplitudeVpp:
                    retval.Add("mVpp");
                    retval.Add("Vpp");
                    break;

                case enumUnitType.eSampleRate:
                    retval.Add("µSa/s");
                    retval.Add("mSa/s");
                    retval.Add("Sa/s");
                    retval.Add("kSa/s");
                    retval.Add("MSa/s");
                    retval.Add("GSa/s");
                    break;

                case enumUnitType.ePhase:
                    retval.Add("°");
                    break;

                case enumUnitType.ePercentage:
                    retval.Add("%");
                    break;
                
                case enumUnitType.eSamples:
                    retval.Add("Sa");
                    retval.Add("kSa");
                    retval.Add("MSa");
                    retval.Add("GSa");
                    break;
                default:
                    Debug.Assert(false, "unit case not handled ,will populate null");
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Get the string for value for application side.
        /// </summary>
        /// <param name="oUnit">unit type.</param>
        /// <param name="value">par value.</param>
        /// <param name="curUnit">current unit.</param>
        /// <returns>string text for value.</returns>
        public static object GetValueForAPP(enumUnitType oUnit, decimal value, string curUnit)
        {
            // Converts a value from the shown unit back into the base unit for the unit type.
            // Example: 2.5 kHz gives 2500.
            return GetValueinUnit(oUnit, value, curUnit, GetDefaultUnitstringForUnit(oUnit));
        }

        /// <summary>
        /// Gets the new value after multiplication of the factor
        /// </summary>
        /// <param name="value">current value</param>
        /// <param name="factor">multiplying factor</param>
        /// <returns>new calculated value</returns>
        public static decimal GetCalculatedValue(decimal value, int factor)
        {
            // The factor is a power-of-ten exponent: it is built into text such as "1e+3" or
            // "1e-6" and parsed with AllowExponent, so the scale is exact in decimal. Example:
            // value 2.5 with factor 3 gives 2500; factor -6 gives 0.0000025. A sign is added only
            // for zero and positive exponents because ToString already supplies the minus.
            string multiplyingFactor = factor.ToString();
            if (factor >= 0)
                multiplyingFactor = "+" + multiplyingFactor;

            // Parsing text keeps the multiplier an exact decimal power of ten. An exponent outside
            // the decimal range makes Parse throw OverflowException, and a very negative exponent
            // can round the multiplier to zero.
            return decimal.Parse("1e" + multiplyingFactor, System.Globalization.NumberStyles.AllowExponent) * value;
        }

        /// <summary>
        /// Gets the corresponding value for the given unit
        /// </summary>
        /// <param name="oUnit">unit type</param>
        /// <param name="value">value to be converted</param>
        /// <param name="curUnit">curent unit</param>
        /// <param name="DesiredUnit">desired unit</param>
        /// <returns>converted value</returns>
        public static decimal GetValueinUnit(enumUnitType oUnit, decimal value, string curUnit, string DesiredUnit)
        {
            // Resolution is the exponent that converts a base-unit value into that unit, so
            // subtracting the current resolution from the desired one gives the shift to apply.
            // Example for time: ms is 3 and ns is 9, so 4 ms becomes 4 * 1e6 = 4000000 ns.
            int res = GetUnitResolution(oUnit, DesiredUnit) - GetUnitResolution(oUnit, curUnit);
            return GetCalculatedValue(value, res);
        }

        /// <summary>
        /// Gets the right precision for the given unit.
        /// </summary>
        /// <param name="curUnit">current unit.</param>
        /// <param name="oUnit">unit type.</param>
        /// <param name="MaxResolution">resolution.</param>
        /// <returns>new precision.</returns>
        public static int GetRightPrecision(string curUnit, enumUnitType oUnit, int MaxResolution)
        {
            // An unhandled type keeps 2 decimal places.
            int retvalue = Constants.DEF_RES;
            // int.MinValue means no resolution was given, so the unit type's default precision is
            // used.
            if (MaxResolution == int.MinValue)
                MaxResolution = DefaultPrecision(oUnit);
            switch (oUnit)
            {
                case enumUnitType.eFrequecyUnitType:
                    retvalue = GetRightPrecisionForFrequency(curUnit, MaxResolution);
                    break;

                case enumUnitType.eTimeUnitType:
                    retvalue = GetRightPrecisionForTime(curUnit, MaxResolution);
                    break;

                case enumUnitType.eVoltageUnitType:
                    retvalue = GetRightPrecisionForVoltage(curUnit, MaxResolution);
                    break;

                case enumUnitType.eAmplitudeVpp:
                    retvalue = GetRightPrecisionForVoltagePP(curUnit, MaxResolution);
                    break;

                case enumUnitType.eSampleRate:
                    retvalue = GetRightPrecisionForSampleRate(curUnit, MaxResolution);
                    break;

                case enumUnitType.eSamples:
                    retvalue = GetRightPrecisionForSamples(curUnit, MaxResolution);
                    break;

                case enumUnitType.ePhase:
                case enumUnitType.ePercentage:
                    retvalue = Constants.DEF_RES;
                    break;

                default:
                    Debug.Assert(false, "Please add handler for this unit type");
                    break;
            }
            return retvalue;
        }

        /// <summary>
        /// Corrected the resolution value as per the unit type.
        /// </summary>
        /// <param name="maxres">new resoulition for the unit.</param>
        /// <param name="curres">resoulition of the current unit.</param>
        /// <returns>corrected resolution.</returns>
        public static int GetCorrectedRes(int maxres, int curres)
        {
            // Decimal places shown equal the base resolution less the exponent of the current
            // unit, never below zero. Example for frequency with default 2: in Hz that is 2
            // places, in mHz 2 - 3 becomes 0, and in kHz 2 + 3 gives 5.
            int retValue = maxres - curres;
            if (retValue < 0)
                retValue = 0;
            return retValue;
        }

        /// <summary>
        /// Gets the right precision value for the frequency unit type
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <param name="MaxResolution">maximum/desired resolution</param>
        /// <returns>corrected precision value</returns>
        public static int GetRightPrecisionForFrequency(string curUnit, int MaxResolution)
        {
            return GetCorrectedRes(MaxResolution, GetFrequencyResolution(curUnit));
        }

        /// <summary>
        /// Gets the right precision value for the Voltage unit type
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <param name="MaxResolution">maximum/desired resolution</param>
        /// <returns>corrected precision value</returns>
        public static int GetRightPrecisionForVoltage(string curUnit, int MaxResolution)
        {
            return GetCorrectedRes(MaxResolution, GetVoltageResolution(curUnit));
        }

        /// <summary>
        /// Gets the right precision value for the VoltagePP unit type
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <param name="MaxResolution">maximum/desired resolution</param>
        /// <returns>corrected precision value</returns>
        public static int GetRightPrecisionForVoltagePP(string curUnit, int MaxResolution)
        {
            return GetCorrectedRes(MaxResolution, GetVoltageResolutionPP(curUnit));
        }

        /// <summary>
        /// Gets the right precision value for the SampleRate unit type
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <param name="MaxResolution">maximum/desired resolution</param>
        /// <returns>corrected precision value</returns>
        public static int GetRightPrecisionForSampleRate(string curUnit, int MaxResolution)
        {
            return GetCorrectedRes(MaxResolution, GetSampleRateResolution(curUnit));
        }

        /// <summary>
        /// Gets the right precision value for the Samples unit type
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <param name="MaxResolution">maximum/desired resolution</param>
        /// <returns>corrected precision value</returns>
        public static int GetRightPrecisionForSamples(string curUnit, int MaxResolution)
        {
            return GetCorrectedRes(MaxResolution, GetSamplesResolution(curUnit));
        }

        /// <summary>
        /// Gets the right precision value for the time unit type
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <param name="MaxResolution">maximum/desired resolution</param>
        /// <returns>corrected precision value</returns>
        public static int GetRightPrecisionForTime(string curUnit, int MaxResolution)
        {
            return GetCorrectedRes(MaxResolution, GetTimeResolution(curUnit));
        }

        /// <summary>
        /// "Gets the default precision for the unit type
        /// </summary>
        /// <param name="oUnit">unit type</param>
        /// <returns>precision value</returns>
        public static int DefaultPrecision(this enumUnitType oUnit)
        {
            int ret_val = 0;
            switch (oUnit)
            {
                case enumUnitType.eFrequecyUnitType:
                    ret_val = 2;
                    break;

                case enumUnitType.eTimeUnitType:
                    ret_val = 9;
                    break;

                case enumUnitType.eVoltageUnitType:
                    ret_val = 3;
                    break;

                case enumUnitType.eAmplitudeVpp:
                    ret_val = 3;
                    break;

                case enumUnitType.eSampleRate:
                    ret_val = 2;
                    break;

                case enumUnitType.ePhase:
                case enumUnitType.ePercentage:
                    ret_val = 2;
                    break;

                case enumUnitType.eSamples:
                    ret_val = 0;
                    break;

                default:
                    Debug.Assert(false, "Please add handler for this unit type");
                    break;
            }
            return ret_val;
        }

        /// <summary>
        /// Gets the current unit resolution for the unit type
        /// </summary>
        /// <param name="oUnit">unit type</param>
        /// <param name="curUnit">curent unit</param>
        /// <returns>current resolution</returns>
        public static int GetUnitResolution(enumUnitType oUnit, string curUnit)
        {
            int retValue = 0;
            switch (oUnit)
            {
                case enumUnitType.eFrequecyUnitType:
                    retValue = GetFrequencyResolution(curUnit);
                    break;

                case enumUnitType.eTimeUnitType:
                    retValue = GetTimeResolution(curUnit);
                    break;

                case enumUnitType.eVoltageUnitType:
                    retValue = GetVoltageResolution(curUnit);
                    break;

                case enumUnitType.eAmplitudeVpp:
                    retValue = GetVoltageResolutionPP(curUnit);
                    break;

                case enumUnitType.eSampleRate:
                    retValue = GetSampleRateResolution(curUnit);
                    break;

                // Phase and percentage have one unit each, so any fixed value gives a zero shift
                // when current and desired resolution are subtracted.
                case enumUnitType.ePhase:
                case enumUnitType.ePercentage:
                    retValue = 2;
                    break;

                case enumUnitType.eSamples:
                    retValue = GetSamplesResolution(curUnit);
                    break;

                default:
                    Debug.Assert(false, "Please add handler for this unit type");
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Gets the resolution for the current frequency unit 
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <returns>current resolution for the given unit</returns>
        public static int GetFrequencyResolution(string curUnit)
        {
            // An unknown unit string returns 2 after the assert, which in release builds silently
            // scales by 1e2 relative to the base unit.
            int retValue = 2;
            if (string.Equals("µHz", curUnit))
                retValue = Constants.MICRO_FACTOR;
            else if (string.Equals("mHz", curUnit))
                retValue = Constants.MILI_FACTOR;
            else if (string.Equals("Hz", curUnit))
                retValue = Constants.DEF_FACTOR;
            else if (string.Equals("kHz", curUnit))
                retValue = Constants.KILO_FACTOR;
            else if (string.Equals("MHz", curUnit))
                retValue = Constants.MEGA_FACTOR;
            else if (string.Equals("GHz", curUnit))
                retValue = Constants.GIGA_FACTOR;
            else
                Debug.Assert(false, "Please add handler for this unit type");
            return retValue;
        }

        /// <summary>
        /// Gets the resolution for the current Time unit 
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <returns>current resolution for the given unit</returns>
        public static int GetTimeResolution(string curUnit)
        {
            // Unknown strings return 2, so a caller passing an unlisted time unit gets a shift of
            // two decimal places.
            int retValue = 2;
            if (string.Equals("ns", curUnit))
                retValue = Constants.NANO_FACTOR;
            else if (string.Equals("µs", curUnit))
                retValue = Constants.MICRO_FACTOR;
            else if (string.Equals("ms", curUnit))
                retValue = Constants.MILI_FACTOR;
            else if (string.Equals("s", curUnit))
                retValue = Constants.DEF_FACTOR;
            else if (string.Equals("ks", curUnit))
                retValue = Constants.KILO_FACTOR;
            else
                Debug.Assert(false, "Please add handler for this unit type");
            return retValue;
        }

        /// <summary>
        /// Gets the resolution for the current Voltage unit 
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <returns>current resolution for the given unit</returns>
        public static int GetVoltageResolution(string curUnit)
        {
            int retValue = 2;
            // nV and µV are accepted for conversion though the auto-selection only ever picks mV
            // or V.
            if (string.Equals("nV", curUnit))
                retValue = Constants.NANO_FACTOR;
            else if (string.Equals("µV", curUnit))
                retValue = Constants.MICRO_FACTOR;
            else if (string.Equals("mV", curUnit))
                retValue = Constants.MILI_FACTOR;
            else if (string.Equals("V", curUnit))
                retValue = Constants.DEF_FACTOR;
            else
                Debug.Assert(false, "Please add handler for this unit type");
            return retValue;
        }

        /// <summary>
        /// Gets the resolution for the current VoltagePP unit 
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <returns>current resolution for the given unit</returns>
        public static int GetVoltageResolutionPP(string curUnit)
        {
            int retValue = 2;
            // nVpp and µVpp are accepted for conversion though the auto-selection only ever picks
            // mVpp or Vpp.
            if (string.Equals("nVpp", curUnit))
                retValue = Constants.NANO_FACTOR;
            else if (string.Equals("µVpp", curUnit))
                retValue = Constants.MICRO_FACTOR;
            else if (string.Equals("mVpp", curUnit))
                retValue = Constants.MILI_FACTOR;
            else if (string.Equals("Vpp", curUnit))
                retValue = Constants.DEF_FACTOR;
            else
                Debug.Assert(false, "Please add handler for this unit type");
            return retValue;
        }

        /// <summary>
        /// Gets the resolution for the current SampleRate unit 
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <returns>current resolution for the given unit</returns>
        public static int GetSampleRateResolution(string curUnit)
        {
            // Same exponents as frequency, with sample-rate unit strings; an unknown string
            // returns 2.
            int retValue = 2;
            if (string.Equals("µSa/s", curUnit))
                retValue = Constants.MICRO_FACTOR;
            else if (string.Equals("mSa/s", curUnit))
                retValue = Constants.MILI_FACTOR;
            else if (string.Equals("Sa/s", curUnit))
                retValue = Constants.DEF_FACTOR;
            else if (string.Equals("kSa/s", curUnit))
                retValue = Constants.KILO_FACTOR;
            else if (string.Equals("MSa/s", curUnit))
                retValue = Constants.MEGA_FACTOR;
            else if (string.Equals("GSa/s", curUnit))
                retValue = Constants.GIGA_FACTOR;
            else
                Debug.Assert(false, "Please add handler for this unit type");
            return retValue;
        }

        /// <summary>
        /// Gets the resolution for the current Samples unit 
        /// </summary>
        /// <param name="curUnit">current unit</param>
        /// <returns>current resolution for the given unit</returns>
        public static int GetSamplesResolution(string curUnit)
        {
            // Unlike the other tables, an unknown string returns 0 here, so it is treated as plain
            // Sa.
            int retValue = 0;
            if (string.Equals("Sa", curUnit))
                retValue = Constants.DEF_FACTOR;
            else if (string.Equals("kSa", curUnit))
                retValue = Constants.KILO_FACTOR;
            else if (string.Equals("MSa", curUnit))
                retValue = Constants.MEGA_FACTOR;
            else if (string.Equals("GSa", curUnit))
                retValue = Constants.GIGA_FACTOR;
            else
                Debug.Assert(false, "Please add handler for this unit type");
            return retValue;
        }
    }
}
