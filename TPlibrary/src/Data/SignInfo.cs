/*
 * Describes one sign's trip: its Id, its start and destination place Ids, the path found for it
 * and the place it occupies. Setting SignId also writes that Id onto the start place in TreeData,
 * so the start place must be registered before the setter runs.
 */
using System.Collections.Generic;
using TP_library.Business;

namespace TP_library.Data
{
    public class SignInfo
    {
        #region Members
        private int iSignId = -1;
        private int iSourcePlaceId = -1;
        private int iDestinationPlaceId = -1;
        private List<Place> oPath = null;
        private Place oOccupiedPlace = null;
        #endregion //Members
        #region Constructors
        public SignInfo(int iSignId, int iSourcePlaceId, int iDestinationPlaceId)
        {
            this.iSignId = iSignId;
            this.iSourcePlaceId = iSourcePlaceId;
            this.iDestinationPlaceId = iDestinationPlaceId;
        }
        #endregion //Constructors
        #region Properties
        public int SignId
        {
            get { return iSignId; }
            // The constructor writes the field directly, so only later assignments reach the
            // place. GetPlace returns null for an unknown SourcePlaceId, and the SignId access on
            // that null then throws a NullReferenceException.
            set 
            { 
                iSignId = value;
                TreeData.GetPlace(SourcePlaceId).SignId = value;
            }
        }
        public int SourcePlaceId
        {
            get { return iSourcePlaceId; }
            set { iSourcePlaceId = value; }
        }
        public int DestinationPlaceId
        {
            get { return iDestinationPlaceId; }
            set { iDestinationPlaceId = value; }
        }
        /// <summary>
        /// Null until it is assigned, for example with the list PathFinder.GetPathForSign returns,
        /// which begins at the source place.
        /// </summary>
        public List<Place> Path
        {
            get { return oPath; }
            set { oPath = value; }
        }
        public Place OccupiedPlace
        {
            get { return oOccupiedPlace; }
            set { oOccupiedPlace = value; }
        }
        #endregion //Properties
    }
}
