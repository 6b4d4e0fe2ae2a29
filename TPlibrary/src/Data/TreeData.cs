/*
 * Keeps the whole net in process-wide static lists of transits, places and critical sections,
 * shared by every caller. The lookups scan a list for the first object with a given Id and return
 * null when none has it. The add and remove methods use those lookups to reject a duplicate Id or
 * an unknown Id with an exception. SetTransit links transits to places; RemoveTransit and
 * UpdateTransit unlink them, changing the transit and its places' lists together.
 */
using System;
using System.Collections.Generic;
using TP_library.Business;

namespace TP_library.Data
{
    public static class TreeData
    {
        #region Members
        private static List<Transit> oAllTransits = new List<Transit>();
        private static List<Place> oAllPlaces = new List<Place>();
        private static List<CriticalSection> oAllCriticalSections = new List<CriticalSection>();

        #endregion //Members
        #region Methods
        /// <summary>
        /// The setters swap in a whole new list; anything holding the previous list keeps the old
        /// one.
        /// </summary>
        public static List<Transit> AllTransits
        {
            get { return TreeData.oAllTransits; }
            set { TreeData.oAllTransits = value; }
        }
        public static List<Place> AllPlaces
        {
            get { return TreeData.oAllPlaces; }
            set { TreeData.oAllPlaces = value; }
        }
        public static List<CriticalSection> AllCriticalSections
        {
            get { return TreeData.oAllCriticalSections; }
            set { TreeData.oAllCriticalSections = value; }
        }
        #region Getting Object
        /// <summary>
        /// Linear search by Id, so each call costs one pass over the list; the first place with the
        /// Id wins.
        /// </summary>
        public static Place GetPlace(int iId)
        {
            foreach(Place oPlace in AllPlaces)
                if (oPlace.Id == iId)
                    return oPlace;
            return null;
        }
        public static Transit GetTransit(int iId)
        {
            foreach (Transit oTransit in AllTransits)
                if (oTransit.Id == iId)
                    return oTransit;
            return null;
        }
        public static CriticalSection GetCriticalSection(int iId)
        {
            foreach (CriticalSection oCrSec in AllCriticalSections)
                if (oCrSec.Id == iId)
                    return oCrSec;
            return null;
        }
        #endregion //Getting Object
        #region Adding Objects
        /// <summary>
        /// The Id check runs before the add, so this method never lets two places share an Id; the
        /// existing place stays and an ObjectAllreadyExistException is thrown.
        /// </summary>
        public static void AddPlace(Place oPlace)
        {
            if (GetPlace(oPlace.Id) == null)
            {
                oAllPlaces.Add(oPlace);
            }
            else
            {
                throw new ObjectAllreadyExistException();
            }
        }
        #endregion //Adding Objects
        #region Removing Objects
        /// <summary>
        /// Only the place list changes; transits that refer to this place through InputPlace or
        /// OutputPlace keep those references.
        /// </summary>
        public static void RemovePlace(int iPlaceId)
        {
            if (GetPlace(iPlaceId) != null)
            {
                // The place is looked up a second time; the call returns the same object because
                // the list hasn't changed in between.
                oAllPlaces.Remove(GetPlace(iPlaceId));                
            }
            else
            {
                throw new ObjectNotFoundException();
            }
        }
        #endregion //Removing Objects
        #region Creating New Objects
        /// <summary>
        /// Applies the same duplicate-Id rule as AddPlace, for transits.
        /// </summary>
        public static void AddTransit(Transit oTransit)
        {
            if(GetTransit(oTransit.Id) == null)
            {
                oAllTransits.Add(oTransit);
            }
            else
            {
                throw new ObjectAllreadyExistException();
            }
        }
        /// <summary>
        /// Links a transit between two places in both directions. The transit and both place Ids
        /// must exist, or this throws before anything is changed. Calling it twice adds the transit
        /// to the place lists twice.
        /// </summary>
        public static void SetTransit(int iTransitId, int iInputPlaceId, int iOutputPlaceId)
        {
            Transit oTransit = TreeData.GetTransit(iTransitId);
            if (oTransit == null)
                throw new ObjectNotFoundException();
            Place oInputPlace = TreeData.GetPlace(iInputPlaceId);
            if (oInputPlace == null)
                throw new ObjectNotFoundException();
            Place oOutputPlace = TreeData.GetPlace(iOutputPlaceId);
            if (oOutputPlace == null)
                throw new ObjectNotFoundException();
            // Both sides are updated so that a place's output list agrees with the transit's
            // InputPlace. For example, linking transit 5 from place 1 to place 2 puts 5 into place
            // 1's outputs and into place 2's inputs.
            oInputPlace.OutputTransitList.Add(oTransit);
            oOutputPlace.InputTransitList.Add(oTransit);
            oTransit.InputPlace = oInputPlace;
            oTransit.OutputPlace = oOutputPlace;
        }
        /// <summary>
        /// Unlinks the transit from both end places before dropping it from the registry, so no
        /// place list keeps a transit that TreeData no longer holds; an unknown Id throws
        /// ObjectNotFoundException.
        /// </summary>
        public static void RemoveTransit(int iTransitId)
        {
            if (GetTransit(iTransitId) != null)
            {
                Transit oTransit = GetTransit(iTransitId);
                // A transit never passed to SetTransit has null ends, so each side is checked
                // first.
                if (oTransit.InputPlace != null)
                {
                    if (oTransit.InputPlace.OutputTransitList.Contains(oTransit))
                        oTransit.InputPlace.OutputTransitList.Remove(oTransit);
                }
                if (oTransit.OutputPlace != null)
                {
                    if (oTransit.OutputPlace.InputTransitList.Contains(oTransit))
                        oTransit.OutputPlace.InputTransitList.Remove(oTransit);
                }
                oAllTransits.Remove(oTransit);
            }
            else
            {
                throw new ObjectNotFoundException();
            }
        }
        /// <summary>
        /// Unlinks the transit from the transit lists of its end places and clears its end
        /// references; an unknown Id does nothing.
        /// </summary>
        public static void UpdateTransit(int iTransitId)
        {
            // Unlike RemoveTransit, this leaves the transit in AllTransits, so SetTransit can link
            // it again afterwards.
            if (GetTransit(iTransitId) != null)
            {
                Transit oTransit = GetTransit(iTransitId);
                if (oTransit.InputPlace != null)
                    oTransit.InputPlace.OutputTransitList.Remove(oTransit);
                if (oTransit.OutputPlace != null)
                    oTransit.OutputPlace.InputTransitList.Remove(oTransit);
                oTransit.InputPlace = null;
                oTransit.OutputPlace = null;
            }
        }
        #endregion //Creating New Objects
        /// <summary>
        /// Makes fresh lists instead of clearing the old ones, so lists obtained earlier through
        /// AllPlaces and the other properties keep their contents.
        /// </summary>
        public static void ClearTree()
        {
            oAllTransits = new List<Transit>();
            oAllPlaces = new List<Place>();
            oAllCriticalSections = new List<CriticalSection>();
        }
        #endregion //Methods
    }
}
