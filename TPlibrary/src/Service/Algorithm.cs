/*
 * Runs a step-by-step simulation that moves signs along paths between places until they reach
 * their destinations or nothing can move. RunAlgorithm first plans each sign's path with
 * PathFinder. On each step it sleeps, advances the controller's clock, waits on PauseWaitHandler,
 * and tries to start one transit for each idle sign, rerouting through WhenOccupatedNextPlace when
 * the next place is taken. CleanSigns drops signs that have arrived, and the run ends once none
 * remain and the latest arrival time has passed. Other threads steer the run through the two wait
 * handles and StopAlgorithm.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TP_library.Business;
using TP_library.Data;
namespace TP_library.Service
{
    public class Algorithm
    {
        #region"Class EventHandlers"
        /// <summary>
        /// Raised once when RunAlgorithm finishes, with the outcome; add and remove are
        /// synchronized, so handlers can be attached from other threads.
        /// </summary>
        public delegate void SimulationEndedEventHandler(SimulationStatus oSimulationStatus);
        private SimulationEndedEventHandler SimulationEndedEvent;
        public event SimulationEndedEventHandler SimulationEndedPlaceEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { SimulationEndedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { SimulationEndedEvent -= value; }
        }

        /// <summary>
        /// Raised after each clock advance with the new step number, before the step waits on
        /// PauseWaitHandler.
        /// </summary>
        public delegate void MoveToNextStepEventHandler(int iActualStep);
        private MoveToNextStepEventHandler MoveToNextStepDelegate;
        public event MoveToNextStepEventHandler MoveToNextStepEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { MoveToNextStepDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { MoveToNextStepDelegate -= value; }
        }

        /// <summary>
        /// Raised when a sign's next place or its transit cannot be used, before a detour is tried.
        /// </summary>
        public delegate void NextPlaceInPathNotAvailabeHandler(int iSignId, int iNextPlaceId, int iTransitId);
        private NextPlaceInPathNotAvailabeHandler NextPlaceInPathNotAvailabeDelegate;
        public event NextPlaceInPathNotAvailabeHandler NextPlaceInPathNotAvailabe
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { NextPlaceInPathNotAvailabeDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { NextPlaceInPathNotAvailabeDelegate -= value; }
        }

        /// <summary>
        /// Carries the message for a sign whose destination has no path; Inicialize raises it.
        /// </summary>
        public delegate void PathNotFoundEventHandler(string exText);
        private PathNotFoundEventHandler PathNotFoundDelegate;
        public event PathNotFoundEventHandler PathNotFoundEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { PathNotFoundDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { PathNotFoundDelegate -= value; }
        }

        /// <summary>
        /// Raised just before the worker blocks on StopWaitHandler, so the owner learns that the
        /// thread is parked.
        /// </summary>
        public delegate void AlgWaitingToBeAbortedEventHandler();
        private AlgWaitingToBeAbortedEventHandler AlgWaitingToBeAbortedDelegate;
        public event AlgWaitingToBeAbortedEventHandler AlgWaitingToBeAbortedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { AlgWaitingToBeAbortedDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { AlgWaitingToBeAbortedDelegate -= value; }
        }

        #endregion
        
        /// <summary>
        /// AutoResetEvent that starts unsignaled: each step blocks here until another thread calls
        /// Set, and one Set lets only one step through.
        /// </summary>
        public System.Threading.EventWaitHandle PauseWaitHandler = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// Released only by an outside Set; the worker waits here after a stop request or after an
        /// unreachable destination.
        /// </summary>
        public System.Threading.EventWaitHandle StopWaitHandler = new System.Threading.AutoResetEvent(false);

        #region"Private data members"
        private List<int> SignList = new List<int>();
        /// <summary>
        /// Signs still in play. CleanSigns assigns new lists to this field, so the list passed to
        /// the constructor is never shrunk.
        /// </summary>
        private List<SignInfo> oSignInfoList = new List<SignInfo>();
        /// <summary>
        /// Checked only at the start of a step, so a step already running finishes before the
        /// worker parks.
        /// </summary>
        private bool stopping = false;
        System.Threading.Thread thisThread = null;
        #endregion
        #region"Public Functions"
        public Algorithm(List<SignInfo> oSignInfoList)
        {
            this.oSignInfoList = oSignInfoList;
        }


        /// <summary>
        /// Plans each sign's path and puts the sign on its source place. A sign whose source equals
        /// its destination may keep a null path and simply sit there. An unreachable destination is
        /// reported, and the thread then blocks until StopWaitHandler is set.
        /// </summary>
        private void Inicialize()
        {
            foreach (SignInfo oSignInfo in this.oSignInfoList)
            {
                oSignInfo.Path = new PathFinder().GetPathForSign(oSignInfo.SignId, oSignInfo.SourcePlaceId, oSignInfo.DestinationPlaceId);
                if (oSignInfo.Path == null && oSignInfo.SourcePlaceId != oSignInfo.DestinationPlaceId)
                {
                    // Making the destination equal the source lets CleanSigns treat the sign as
                    // arrived if the thread is released and goes on.
                    oSignInfo.DestinationPlaceId = oSignInfo.SourcePlaceId;
                    string exText = "AGV s číslom " + oSignInfo.SignId + " so štartom v " + oSignInfo.SourcePlaceId + " má zadaný neexistujúci alebo nedosiahnuteľný cieľ. Simulácia nebude pokračovať!";
                    this.PathNotFoundDelegate(exText);
                    this.AlgWaitingToBeAbortedDelegate();
                    StopWaitHandler.WaitOne();
                }
                oSignInfo.OccupiedPlace = TreeData.GetPlace(oSignInfo.SourcePlaceId);
            }

        }

        /// <summary>
        /// oSleepTime must box an int: the delay in milliseconds before each step; any other type
        /// fails the cast.
        /// </summary>
        public void RunAlgorithm(object oSleepTime)
        {
            int iSleepTime = (int)oSleepTime;
            this.Inicialize();
            int iMaxWaitTimeForCleaningSigns = 0;
            bool bIsInFinalSimulationStep = true;
            while (true)
            {
                if (stopping)
                {
                    this.AlgWaitingToBeAbortedDelegate();
                    StopWaitHandler.WaitOne();                   
                }
                
                // Reset each step and cleared when any sign is still mid-transit or a transit
                // starts; if it stays true, the step changed nothing.
                bIsInFinalSimulationStep = true;
                
                System.Threading.Thread.Sleep(iSleepTime);
                
                int iActualSimStep = PSController.MoveToNextSimulationStep();
                if (this.MoveToNextStepDelegate != null) MoveToNextStepDelegate(iActualSimStep);

                this.PauseWaitHandler.WaitOne();
                
                foreach (SignInfo oSignInfo in this.oSignInfoList)
                {
                    // After RunTransit the sign's new place stays unusable until the watcher frees
                    // it, so the sign is still moving and only counts as activity.
                    if (!oSignInfo.OccupiedPlace.PlaceCanBeUsed)
                    {
                        bIsInFinalSimulationStep = false;
                        continue;
                    }
                    // At the end of its path, or with no path at all, GetNextPlace returns the
                    // occupied place itself. Then no transit is found unless that place has one
                    // leading back to itself, and the sign does nothing this step.
                    Place oNextPlace = GetNextPlace(oSignInfo.OccupiedPlace, oSignInfo.Path);
                    Transit oTransitBetweenPlaces = GetTransitBetweenPlaces(oSignInfo.OccupiedPlace, oNextPlace);

                    if (oTransitBetweenPlaces != null && oNextPlace != null)
                    {
                        if (oNextPlace.PlaceCanBeUsed && oTransitBetweenPlaces.IsRunnabled)
                        {
                            bool bResult = oTransitBetweenPlaces.RunTransit();
                            bIsInFinalSimulationStep = false;
                            if (bResult == false)
                                throw new Exception("Implementation Error!!!");
                            // The sign is recorded on the output place at once, although its
                            // arrival time lies Length steps ahead.
                            oSignInfo.OccupiedPlace = oTransitBetweenPlaces.OutputPlace;
                            continue;
                        }
                        else
                        {
                            if (this.NextPlaceInPathNotAvailabeDelegate != null) this.NextPlaceInPathNotAvailabeDelegate(oSignInfo.SignId, oNextPlace.Id, oTransitBetweenPlaces.Id);
                            
                            // Rerouting starts with an empty filter; a true result means a transit
                            // was started on the new path.
                            if (WhenOccupatedNextPlace(oSignInfo, oNextPlace, new List<Place>())) bIsInFinalSimulationStep = false;
                        }
                    }

                }


                // No vehicle moved or is in transit while some remain away from their destination,
                // so the run ends as blocked.
                if (bIsInFinalSimulationStep && !ChectIfAllSignsAreInDestinationPlaces())
                {
                    if (this.SimulationEndedEvent != null) this.SimulationEndedEvent(SimulationStatus.SomeOfSignStayBlocked);
                    return;
                }

                // CleanSigns reports the arrival time of the signs it removed; the largest value
                // across all steps is kept, e.g. removals at 14 and later at 17 leave 17.
                int iMaxWatingTimeForCleanSigns = CleanSigns();
                if (iMaxWaitTimeForCleaningSigns < iMaxWatingTimeForCleanSigns) iMaxWaitTimeForCleaningSigns = iMaxWatingTimeForCleanSigns;

                // With no signs left, the clock keeps ticking while still honouring stop and
                // pause, until it passes the latest arrival. With 17 stored, the loop ends at step
                // 18.
                if (this.oSignInfoList.Count == 0)
                {
                    while (true)
                    {
                        if (stopping)
                        {
                            this.AlgWaitingToBeAbortedDelegate();
                            StopWaitHandler.WaitOne();
                        }
                        System.Threading.Thread.Sleep(iSleepTime);

                        int iActualSimulationTime = PSController.MoveToNextSimulationStep();
                        if (this.MoveToNextStepDelegate != null) MoveToNextStepDelegate(iActualSimulationTime);

                        this.PauseWaitHandler.WaitOne();

                        if (iActualSimulationTime > iMaxWaitTimeForCleaningSigns) break;
                    }
                    break;
                }
            }

            // Reached only after every sign has been removed; a blocked run has already returned
            // above.
            if (this.SimulationEndedEvent != null) this.SimulationEndedEvent(SimulationStatus.Successfull);
        }

        /// <summary>
        /// Only requests the stop and stores the thread; the worker parks at the start of its next
        /// step.
        /// </summary>
        public void StopAlgorithm(System.Threading.Thread thisThread)
        {
            this.stopping = true;
            this.thisThread = thisThread;
        }
        #endregion
        #region"Private functions"
        /// <summary>
        /// Looks for a detour around a taken next place, starts the first transit on it that can
        /// run, and returns true. Returns false when no path to the destination remains.
        /// </summary>
        private bool WhenOccupatedNextPlace(SignInfo oSI, Place oNextPlace, List<Place> oPlacesToFilter)
        {
            // Filtoru sa plasty ktore selhali
            PathFinder oPathFind = new PathFinder();
            List<Transit> oTransitFilteredList = new List<Transit>();

            // When the sign is not at the first path position, the transit back to the previous
            // path place is excluded, so the first try does not simply reverse.
            int ipos = oSI.Path.IndexOf(oSI.OccupiedPlace);
            if (ipos != 0)
            {
                Transit oTr = this.GetTransitBetweenPlaces(oSI.OccupiedPlace, oSI.Path[ipos - 1]);
                oTransitFilteredList.Add(oTr);
            }

            // The filter list is shared with the recursive calls and gains one refused place per
            // call, so each retry also excludes every place already tried.
            oPlacesToFilter.Add(oNextPlace);
            List<Place> oNewPath = oPathFind.GetPathForSign(oSI.SignId, oSI.OccupiedPlace.Id, oSI.DestinationPlaceId, oPlacesToFilter, oTransitFilteredList);

            if (oNewPath != null)
            {
                oSI.Path = oNewPath;
                oNextPlace = GetNextPlace(oSI.OccupiedPlace, oSI.Path);
                Transit oTr = GetTransitBetweenPlaces(oSI.OccupiedPlace, oNextPlace);
                if (oNextPlace.PlaceCanBeUsed && oTr.IsRunnabled)
                {
                    if (!oTr.RunTransit()) throw new Exception("Implementation Error!!!");
                    oSI.OccupiedPlace = oTr.OutputPlace;
                    return true;
                }
                else
                    return WhenOccupatedNextPlace(oSI, oNextPlace, oPlacesToFilter);
            }
            else // ak sa neda vyhnut blokade (spravu sa ako da)
            {
                // Second try without the transit filter, so the path may take the excluded way
                // back when no other detour exists.
                oNewPath = oPathFind.GetPathForSign(oSI.SignId, oSI.OccupiedPlace.Id, oSI.DestinationPlaceId, oPlacesToFilter, null);

                // The sign stays where it is for this step.
                if (oNewPath == null) // ak nieje cesta
                    return false;
                else
                {
                    oSI.Path = oNewPath;
                    oNextPlace = GetNextPlace(oSI.OccupiedPlace, oSI.Path);
                    Transit oTr = GetTransitBetweenPlaces(oSI.OccupiedPlace, oNextPlace);
                    if (oNextPlace.PlaceCanBeUsed && oTr.IsRunnabled)
                    {
                        if (!oTr.RunTransit()) throw new Exception("Implementation Error!!!");
                        oSI.OccupiedPlace = oTr.OutputPlace;
                        return true;
                    }
                    else
                        return WhenOccupatedNextPlace(oSI, oNextPlace, oPlacesToFilter);
                }
            }
        }

        /// <summary>
        /// Removes each sign that sits on its destination, one sign id per recursive call, and
        /// returns the largest SignArriveToPlaceIn among them, or 0 if none has arrived. For
        /// example, signs arriving at 14 and 17 give 17.
        /// </summary>
        private int CleanSigns()
        {
            int iTimeWaitForFinish = 0;
            foreach (SignInfo oSignInfo in this.oSignInfoList)
            {
                if (oSignInfo.DestinationPlaceId == oSignInfo.OccupiedPlace.Id)
                {
                    List<SignInfo> lNewSiList = new List<SignInfo>();
                    foreach (SignInfo oSI in this.oSignInfoList)
                    {
                        // Every entry with this SignId is dropped, and the time is read from the
                        // entry being removed.
                        if (oSI.SignId != oSignInfo.SignId) lNewSiList.Add(oSI);
                        else
                            iTimeWaitForFinish = oSI.OccupiedPlace.SignArriveToPlaceIn;
                    }

                    // The method returns right after this swap, so the old list is never
                    // enumerated further; the recursive call scans the new one.
                    this.oSignInfoList = lNewSiList;
                    int it = this.CleanSigns();
                    if (it > iTimeWaitForFinish) iTimeWaitForFinish = it;
                    return iTimeWaitForFinish;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the path element after the first occurrence of the occupied place. A null or
        /// empty path, or a place not found in it, gives back the occupied place. If the place is
        /// the last element, reading past the end fails, and that error is rethrown as a general
        /// Exception.
        /// </summary>
        private Place GetNextPlace(Place oOccupiedPlace, List<Place> oPath)
        {
            try
            {
                if (oPath != null)
                    if (oPath.Count != 0)
                        for (int i = 0; i < oPath.Count; i++)
                        {
                            if (oPath[i] == oOccupiedPlace) return oPath[i + 1];
                        }
            }
            catch
            {
                throw new Exception("Implementation error???");
            }

            return oOccupiedPlace;
        }
        /// <summary>
        /// Returns the first output transit of the from place that leads to the target, or null, so
        /// of several parallel transits only the first listed is ever used.
        /// </summary>
        private Transit GetTransitBetweenPlaces(Place oFromPlace, Place oToPlace)
        {
            foreach (Transit oTr in oFromPlace.OutputTransitList)
            {
                if (oTr.OutputPlace == oToPlace)
                {
                    return oTr;
                }
            }

            return null;
        }
        /// <summary>
        /// Also true for an empty list.
        /// </summary>
        private bool ChectIfAllSignsAreInDestinationPlaces()
        {
            foreach (SignInfo oSignInfo in oSignInfoList)
            {
                if (oSignInfo.DestinationPlaceId != oSignInfo.OccupiedPlace.Id) return false;

            }
            return true;
        }
        #endregion
    }
}
