/*
 * Holds the state every net node shares: an Id, an optional name, whether a sign is on it, whether
 * it can be used, and the lists of transits entering and leaving it. TreeData.SetTransit fills
 * these lists by adding a transit to its start place's output list and to its end place's input
 * list.
 */
using System.Collections.Generic;

namespace TP_library.Business
{
    public class BasePlace
    {
        #region Members
        private int iId = 0;
        private string sName = string.Empty;
        private bool bIsSign = false;
        private bool bPlaceCanBeUsed = true;
        private List<Transit> lInputTransitList = null;
        private List<Transit> lOutputTransitList = null;
        #endregion //Members
        #region Constructor
        /// <summary>
        /// Every constructor reaches this one, so both transit lists start empty rather than null.
        /// </summary>
        public BasePlace(int iId)
        {
            this.iId = iId;
            lInputTransitList = new List<Transit>();
            lOutputTransitList = new List<Transit>();
        }
        public BasePlace(string sName, int iId)
            : this(iId)
        {
            this.sName = sName;
        }
        #endregion //Constructor
        #region Properties
        public int Id
        {
            get { return iId; }
            set { iId = value; }
        }
        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }
        public bool IsSign
        {
            get { return bIsSign; }
            set { bIsSign = value; }
        }
        public bool PlaceCanBeUsed
        {
            get { return bPlaceCanBeUsed; }
            set { bPlaceCanBeUsed = value; }
        }
        /// <summary>
        /// The setter replaces the whole list, and callers such as SetTransit add to it directly,
        /// so it should stay non-null.
        /// </summary>
        public List<Transit> InputTransitList
        {
            get { return lInputTransitList; }
            set { lInputTransitList = value; }
        }
        public List<Transit> OutputTransitList
        {
            get { return lOutputTransitList; }
            set { lOutputTransitList = value; }
        }
        #endregion //Properties
    }
}
