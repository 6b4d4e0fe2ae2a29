/*
 * Groups places into a critical section derived from BasePlace and keeps the member places in its
 * own list. Place keeps the reverse link in its CriticalSectionList, and nothing here keeps the
 * two sides in step.
 */
using System.Collections.Generic;

namespace TP_library.Business
{
    public class CriticalSection : BasePlace
    {
        #region Members
        private List<Place> lPlacesInCriticalSectionList = null;
        #endregion //Members
        #region Constructors
        public CriticalSection(int iId):
            base(iId)
        {
            // Both constructors create the list, so members can be added straight away.
            lPlacesInCriticalSectionList = new List<Place>();
        }
        public CriticalSection(string sName, int iId):
            base(sName, iId)
        {
            lPlacesInCriticalSectionList = new List<Place>();
        }
        #endregion //Constructors

        #region Properties
        public List<Place> PlacesInCriticalSectionList
        {
            get { return lPlacesInCriticalSectionList; }
            set { lPlacesInCriticalSectionList = value; }
        }
        #endregion //Properties
    }
}
