/*
 * Lists the length units the cross-section dialog can show; each value equals its entry's position
 * in the dialog's unit list.
 */
namespace SFproXSectionPlus
{
    public enum UnitMeasurement 
    {
        MILLIMETERS = 0,
        INCHES = 1,
        MICRON = 2,
        CENTIMETERS = 3,
        METERS = 4,
        KILOMETERS = 5,
        MICROINCHES = 6,
        MILS = 7,
        FEET = 8,
        MILES = 9
    }
}
