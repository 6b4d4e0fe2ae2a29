/*
 * Node of a tree built over places for a path search: each node links to a parent and child nodes,
 * wraps one Place, and carries an integer weight and a blocked flag. The class only stores these
 * values and does no searching itself. Nothing here keeps parent and child links consistent, so
 * the code that builds the tree must set both sides.
 */
using System.Collections.Generic;

namespace TP_library.Business
{
    public class DijkstraTreeNode
    {

        #region"Data members"
        DijkstraTreeNode oParentDTN = null;

        Place oActualPlace = null;

        /// <summary>
        /// Starts as an empty list rather than null, but the setter can swap in any list, including
        /// null.
        /// </summary>
        List<DijkstraTreeNode> oChildDTNList = new List<DijkstraTreeNode>();

        int iWeight = 0;
        bool bIsBlocked = false;
        #endregion
        #region"Functions"

        /// <summary>
        /// Gives the place text and the weight, e.g. a place printing P1 with weight 5 gives "P1 -
        /// 5"; a node without a place returns a fixed marker.
        /// </summary>
        public override string ToString()
        {
            if (oActualPlace != null)
                return oActualPlace.ToString() + " - " + Weight;
            else
                 return "oActualPlace not set";
        }
        #endregion
        #region"Properties"
        public DijkstraTreeNode ParentDTN
        {
            get
            {
                return oParentDTN;
            }

            set
            {
                oParentDTN = value;
            }
        }

        public Place ActualPlace
        {
            get
            {
                return oActualPlace;
            }

            set
            {
                oActualPlace = value;
            }
        }

        public List<DijkstraTreeNode> ChildDTNList
        {
            get
            {
                return oChildDTNList;
            }

            set
            {
                oChildDTNList = value;
            }
        }

        public int Weight
        {
            get
            {
                return iWeight;
            }

            set
            {
                iWeight = value;
            }
        }

        public bool IsBlocked
        {
            get
            {
                return bIsBlocked;
            }

            set
            {
                bIsBlocked = value;
            }
        }
        #endregion
    }
}
