/*
 * Holds the places and transits the simulation watches and turns due sign movements into events.
 * RunWatch scans the watched places for the first one whose leave or arrive time has been reached.
 * For that place it updates the flags, stops watching it, raises the matching event and blocks on
 * GuiRefreshWaitHandler until it is signalled. It returns true after one event and false when none
 * is due, and PSController calls it repeatedly within one time step until it returns false.
 */
using System;
using System.Collections.Generic;
using TP_library.Business;
using System.Threading;

namespace TP_library.Service
{
    public class Watcher
    {
        #region Members
        private List<Place> oPlaceList = new List<Place>();
        private List<Transit> oTransitList = new List<Transit>();
        #endregion //Members
        #region Methods
        public List<Place> PlaceList
        {
            get { return oPlaceList; }
            set { oPlaceList = value; }
        }
        public List<Transit> TransitList
        {
            get { return oTransitList; }
            set { oTransitList = value; }
        }
        /// <summary>
        /// Adding a place that is already watched does nothing, so each place appears in the list
        /// at most once.
        /// </summary>
        public void AddPlace(Place oPlace)
        {
            if (!oPlaceList.Contains(oPlace))
                oPlaceList.Add(oPlace);
        }
        public void RemovePlace(Place oPlace)
        {
            if (oPlaceList.Contains(oPlace))
                oPlaceList.Remove(oPlace);
        }
        public void AddTransit(Transit oTransit)
        {
            if (!oTransitList.Contains(oTransit))
                oTransitList.Add(oTransit);
        }
        public void RemoveTransit(Transit oTransit)
        {
            if (oTransitList.Contains(oTransit))
                oTransitList.Remove(oTransit);
        }
        public event SignLeavePlaceEventHandler SignLeavePlaceEvent;
        public event SignArriveToPlaceEventHandler SignArriveToPlaceEvent;

        public bool RunWatch(int iActualTime)
        {
            foreach (Place oPlace in oPlaceList)
            {
                // -1 means no departure is pending. Any time at or after the scheduled one fires
                // the event, so a skipped step still triggers it.
                if (oPlace.SignLeavePlaceIn != -1 && oPlace.SignLeavePlaceIn <= iActualTime)
                {
                    #region SignLeavePlaceEvent
                    oPlace.SignLeavePlaceIn = -1;
                    oPlace.IsSign = false;
                    oPlace.PlaceCanBeUsed = true;
                    // Holds the Id of the output transit that carries this place's sign, which the
                    // event passes on as its second argument.
                    int newPlaceId = -1;
                    foreach (Transit oTransit in oPlace.OutputTransitList)
                    {
                        if (oTransit.SignId == oPlace.SignId)
                        {
                            newPlaceId = oTransit.Id;
                            break;
                        }
                    }
                    if (newPlaceId == -1)
                        throw new Exception("Implementation Error!!!");
                    // This removes the place from the list being enumerated, so the method must
                    // return before the loop goes on; returning after one event keeps the foreach
                    // valid.
                    RemovePlace(oPlace);
                    if(SignLeavePlaceEvent != null)
                        SignLeavePlaceEvent(oPlace.Id, newPlaceId, oPlace.SignId);
                    // The AutoResetEvent blocks here until another thread calls Set, then resets
                    // itself after releasing one wait, so each event needs its own Set.
                    GuiRefreshWaitHandler.WaitOne();
                    // Cleared only after the handler has run and the wait has ended, so handlers
                    // can still read the departing sign's Id.
                    oPlace.SignId = -1;
                    return true;
                    #endregion //SignLeavePlaceEvent
                }
                // A place with a due departure is handled by the branch above and returns first,
                // so its arrival is checked only when no departure fired.
                if (oPlace.SignArriveToPlaceIn != -1 && oPlace.SignArriveToPlaceIn <= iActualTime)
                {
                    #region SignArriveToPlace
                    oPlace.IsSign = true;
                    oPlace.PlaceCanBeUsed = true;
                    oPlace.SignArriveToPlaceIn = -1;
                    int newPlaceId = -1;
                    foreach (Transit oTransit in oPlace.InputTransitList)
                    {
                        if (oTransit.SignId == oPlace.SignId)
                        {
                            newPlaceId = oTransit.Id;
                            // Frees the transit the sign arrived on by setting its sign and start
                            // time back to -1. The place keeps the sign's Id for the later
                            // departure.
                            oTransit.SignId = -1;
                            oTransit.StartOfTransit = -1;
                            break;
                        }
                    }
                    if (newPlaceId == -1)
                        throw new Exception("Implementation Error!!!");
                    RemovePlace(oPlace);
                    if(SignArriveToPlaceEvent != null)
                        SignArriveToPlaceEvent(oPlace.Id, newPlaceId, oPlace.SignId);
                    GuiRefreshWaitHandler.WaitOne();
                    return true;

                    #endregion //SignArriveToPlace
                }
            }
            return false;
        }
        #endregion //Methods
        /// <summary>
        /// The handle starts unsignalled, so the first RunWatch call that raises an event waits
        /// until something calls Set.
        /// </summary>
        public EventWaitHandle GuiRefreshWaitHandler = new AutoResetEvent(false);
    }
}
