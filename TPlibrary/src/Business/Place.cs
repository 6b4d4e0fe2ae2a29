/*
 * Extends BasePlace with the data the Watcher acts on: the simulation time a sign is due to leave
 * or arrive, the Id of the sign on the place, and the critical sections the place belongs to. A
 * value of -1 in the time and sign fields means nothing is scheduled or present.
 */
using System.Collections.Generic;

namespace TP_library.Business
{
    public class Place : BasePlace
    {
        #region Members
        /// <summary>
        /// -1 means no departure is pending; the Watcher fires the leave event once the actual time
        /// reaches this value, then sets it back to -1.
        /// </summary>
        private int iSignLeavePlaceIn = -1;
        private int iSignArriveToPlaceIn = -1;
        protected List<CriticalSection> lCriticalSectionList = null;
        private int iSignId = -1;
        #endregion //Members
        #region Constructors
        public Place(int iId) :
            base(iId)
        {
            lCriticalSectionList = new List<CriticalSection>();
        }

        public Place(string sName, int iId) :
            this(iId)
        {
            Name = sName;
        }
        #endregion //Constructors
        #region Methods
        /// <summary>
        /// Returns the Id as text whether or not a name is set.
        /// </summary>
        public override string ToString()
        {
            if (Name != string.Empty)
                return Id.ToString();
            else
                return Id.ToString();
        }
        #endregion //Methods
        #region Properties
        public int SignLeavePlaceIn
        {
            get { return iSignLeavePlaceIn; }
            set { iSignLeavePlaceIn = value; }
        }
        public int SignArriveToPlaceIn
        {
            get { return iSignArriveToPlaceIn; }
            set { iSignArriveToPlaceIn = value; }
        }
        public List<CriticalSection> CriticalSectionList
        {
            get { return lCriticalSectionList; }
            set { lCriticalSectionList = value; }
        }
        /// <summary>
        /// True when the place belongs to at least one critical section; the getter reads Count, so
        /// a null list set through CriticalSectionList throws here.
        /// </summary>
        public bool IsInCriticalSection
        {
            get 
            {
                if (lCriticalSectionList.Count == 0)
                    return false;
                else
                    return true;
            }
        }
        public int SignId
        {
            get { return iSignId; }
            set { iSignId = value; }
        }
        #endregion //Properties
    }
}
