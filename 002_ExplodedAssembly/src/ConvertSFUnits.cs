/*
 * Converts a length between units by way of millimetres: the value is multiplied by the source
 * unit's size in millimetres, then divided by the target unit's size.
 */
using System;

namespace ExplodedAssembly
{
    /// <summary>
    /// Converts lengths between the viewer's units.
    /// </summary>
    public static class ConvertSFUnits
    {
        public static double Convert(SFUnitsType from, SFUnitsType to, double value)
        {
            // Example: 2 inches to centimetres is 2 * 25.4 / 10 = 5.08, and converting a unit to
            // itself multiplies and divides by the same factor.
            return value * MillimetersPer(from) / MillimetersPer(to);
        }

        private static double MillimetersPer(SFUnitsType unit)
        {
            switch (unit)
            {
                case SFUnitsType.typeMICRON: return 0.001;
                case SFUnitsType.typeCENTIMETERS: return 10;
                case SFUnitsType.typeMETERS: return 1000;
                case SFUnitsType.typeKILOMETERS: return 1000000;
                case SFUnitsType.typeMICROINCHES: return 0.0000254;
                case SFUnitsType.typeMILS: return 0.0254;
                case SFUnitsType.typeINCHES: return 25.4;
                case SFUnitsType.typeFEET: return 304.8;
                case SFUnitsType.typeMILES: return 1609344;
                // Any unit not listed above counts as one millimetre.
                default: return 1;
            }
        }
    }
}
