using System;

namespace TP_library.Business
{
    /// <summary>
    /// Process-wide simulation clock counting whole time units from 0.
    /// </summary>
    public static class GlobalTimer
    {
        #region"Data members"
        static int iActualTime = 0;
        #endregion

        public static int ActualTime
        {
            get { return iActualTime; }
            set { iActualTime = value; }
        }
        public static int GetActualSimulationTime()
        {
            return iActualTime;
        }

        /// <summary>
        /// Increments the clock before returning it, so the first call returns 1.
        /// </summary>
        public static int MoveToNextTimeUnit()
        {
            ActualTime++;
            return ActualTime;
        }

        /// <summary>
        /// Moves the clock forward to the time unit; a unit before the actual time leaves the
        /// clock as it is and returns false.
        /// </summary>
        public static bool GoToTimeUnit(int iTimeUnit)
        {
            if (iTimeUnit < ActualTime)
                return false;
            ActualTime = iTimeUnit;
            return true;
        }
    }
}
