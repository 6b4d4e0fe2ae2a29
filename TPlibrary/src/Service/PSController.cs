/*
 * Drives the simulation through one shared Watcher and the GlobalTimer. Moving to the next step
 * advances the timer, then lets the watcher handle the due leave and arrive events one at a time.
 * It can also fire transits from TreeData, either all of them or one chosen by name or Id, and it
 * can reset the clock and the watcher.
 */
using System;
using TP_library.Data;
using TP_library.Business;

namespace TP_library.Service
{
    public static class PSController
    {
        #region Members
        /// <summary>
        /// This field is public and RestartWatcher replaces it, so handlers attached to
        /// SignLeavePlaceEvent or SignArriveToPlaceEvent must be attached again to the new
        /// instance.
        /// </summary>
        public static Watcher oWatcher = new Watcher();

        #endregion //Members
        #region Methods
        public static int MoveToNextSimulationStep()
        {
            int iActualTime = GlobalTimer.MoveToNextTimeUnit();
            
            // RunWatch handles at most one event per call and returns true when it did, so the
            // loop repeats until no watched place has an event due at this time.
            while (true)
            {
                if (!oWatcher.RunWatch(iActualTime))
                    break;
            }
            return iActualTime;
        }
        public static bool MoveToSimulationStep(int iSimulationStep)
        {
            return GlobalTimer.GoToTimeUnit(iSimulationStep);
        }
        public static int GetActualSimulationTime()
        {
            return GlobalTimer.GetActualSimulationTime();
        }
        public static void RestartWatcher()
        {
            // The clock is reset before the new watcher is made, and the new watcher starts with
            // empty place and transit lists.
            GlobalTimer.ActualTime = 0;
            oWatcher = new Watcher();
        }
        /// <summary>
        /// Returns how many transits ran. The first RunTransit that returns false throws, and the
        /// transits before it in the list have already run.
        /// </summary>
        public static int MakeAllTransits()
        {
            int iCount = 0;
            foreach (Transit oTransit in TreeData.AllTransits)
            {
                #region Transit for Sign
                if (!oTransit.RunTransit())
                    throw new Exception("Not implemented");
                iCount++;
                #endregion //Transit for Sign
            }
            return iCount;
        }
        /// <summary>
        /// Runs the transit with this name; a name that no transit has throws.
        /// </summary>
        public static bool MakeTransit(string sName)
        {
            // The first transit whose name is exactly equal runs, so later transits with the same
            // name are never reached.
            foreach (Transit oTransit in TreeData.AllTransits)
            {
                if (oTransit.Name == sName)
                    return oTransit.RunTransit();
            }
            throw new ObjectNotFoundException();
        }
        /// <summary>
        /// Runs the transit with this id; an id that no transit has throws.
        /// </summary>
        public static bool MakeTransit(int iId)
        {
            Transit oTransit = TreeData.GetTransit(iId);
            if (oTransit == null)
                throw new ObjectNotFoundException();
            return oTransit.RunTransit();
        }
        #endregion //Methods
    }
}
