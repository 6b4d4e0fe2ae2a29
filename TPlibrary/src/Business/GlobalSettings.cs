/*
 * Holds one static time offset, default 1, which Transit.RunTransit adds to both the leave time
 * and the arrival time it sets.
 */
namespace TP_library.Business
{
    public static class GlobalSettings
    {
        static int iPlacaIsFreeAfterTransitStartAfterTime = 1;
        public static int PlacaIsFreeAfterTransitStartAfterTime
        {
            get { return iPlacaIsFreeAfterTransitStartAfterTime; }
            set { iPlacaIsFreeAfterTransitStartAfterTime = value; }
        }
    }
}
