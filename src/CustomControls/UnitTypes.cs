namespace Keysight.Wfe.Common.CustomControls
{
    /// <summary>
    /// Kind of quantity a UnitNumericupDown holds; each has its own base unit and prefixes.
    /// </summary>
    public enum enumUnitType
    {
        eNotDefined,
        eFrequecyUnitType,
        eTimeUnitType,
        eVoltageUnitType,
        eAmplitudeVpp,
        eSampleRate,
        ePhase,
        ePercentage,
        eSamples
    }

    /// <summary>
    /// What caused a value change: the up button, the down button, or anything else.
    /// </summary>
    public enum enumChangedBy
    {
        eNotDefined,
        eNumberUP,
        eNumberDown
    }

    public delegate void ValueChanged(object sender, enumChangedBy reason);

    public delegate void UnitChanged(string unit);

    public interface IUnitNumericupDown
    {
    }
}
