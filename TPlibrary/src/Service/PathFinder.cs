/*
 * Finds the cheapest sequence of places between two places with a Dijkstra-style search. The
 * search grows a tree of nodes, each holding a place, its parent node and the summed weight from
 * the start. Each round takes the lightest unblocked leaf, blocks it, and adds a child for every
 * output transit that isn't filtered out; when two nodes reach the same place, only the lighter
 * one is kept. The search stops when every node is blocked, or when a node on the target is known
 * and no open leaf is lighter, and the path is then read back through the parent links. The node
 * list is instance state, rebuilt at each call and read by the private helpers.
 */
using System;
using System.Collections.Generic;
using TP_library.Data;
using TP_library.Business;

namespace TP_library.Service
{
    public class PathFinder
    {
        #region Members

        private List<DijkstraTreeNode> oTreeNodeList = new List<DijkstraTreeNode>();

        #endregion //Members
        #region Methods
        /// <summary>
        /// Uses empty filters, so every transit and place may be used.
        /// </summary>
        public List<Place> GetPathForSign(int iSignId, int iFromPlaceId, int iToPlaceId)
        {
            return GetPathForSign(iSignId, iFromPlaceId, iToPlaceId, new List<Place>(), new List<Transit>());
        }
        public List<Place> GetPathForSign(int iSignId, int iFromPlaceId, int iToPlaceId, List<Place> oPlacesToFilter, List<Transit> oTransitsToFilter)
        {
            // Null filters become empty lists so the Contains checks below need no null test.
            if (oPlacesToFilter == null)
                oPlacesToFilter = new List<Place>();
            if (oTransitsToFilter == null)
                oTransitsToFilter = new List<Transit>();
            List<Place> oReturnPlace = new List<Place>();
            oTreeNodeList = new List<DijkstraTreeNode>();
            Place oFromPlace = TreeData.GetPlace(iFromPlaceId);
            Place oToPlace = TreeData.GetPlace(iToPlaceId);
            DijkstraTreeNode oFromDTN = new DijkstraTreeNode();
            oFromDTN.ActualPlace = oFromPlace;
            oFromDTN.ParentDTN = null;
            oFromDTN.Weight = 0;
            oTreeNodeList.Add(oFromDTN);
            // When the start and the target are the same place, this returns null rather than a
            // one-place path, the same result as an unreachable target. It also returns null for
            // two unknown Ids, because both lookups return null.
            if (oFromPlace == oToPlace)
                return null;
            DijkstraTreeNode oFinalDTN = null; 
            // oFromPlace never changes, so the loop ends only through the blocked-node and
            // final-weight breaks.
            while (oFromPlace != oToPlace)
            {
                // Once no open node is left there is nothing more to expand, so the search ends
                // with whatever target node it has found, if any.
                if (CheckIfAllNodesAreBlocked())
                    break;
                // Only leaves are candidates, so a node that already has children isn't picked
                // again.
                DijkstraTreeNode oActualDTN = GetTreeNodeWithMinimalWeight();
                oActualDTN.IsBlocked = true;
                // Once a target node is known, an open leaf that is at least as heavy can't lead
                // to a lighter path, because expanding it only adds transit length and the fixed
                // setting. For example, a target found at weight 12 ends the search as soon as the
                // lightest leaf weighs 12 or more.
                if (oFinalDTN != null)
                {
                    if (oFinalDTN.Weight <= oActualDTN.Weight)
                        break;
                }
                List<Transit> oActualOutputTransitList = oActualDTN.ActualPlace.OutputTransitList;
                #region OutputTransitList
                foreach (Transit oTransit in oActualOutputTransitList)
                {                    
                    // Filtered transits are skipped, and so are transits that lead into a filtered
                    // place; the start place itself is never filtered.
                    if (oTransitsToFilter.Contains(oTransit))
                        continue;
                    if (oPlacesToFilter.Contains(oTransit.OutputPlace))
                        continue;
                    DijkstraTreeNode oNewDTN = new DijkstraTreeNode();
                    oNewDTN.ActualPlace = oTransit.OutputPlace;
                    oNewDTN.ParentDTN = oActualDTN;
                    // The weight is the parent's weight plus the transit length plus a fixed
                    // per-step time from GlobalSettings. With a parent at 10, a length of 5 and a
                    // setting of 2, the child weighs 17.
                    oNewDTN.Weight = oActualDTN.Weight + oTransit.Length + GlobalSettings.PlacaIsFreeAfterTransitStartAfterTime;
                    oNewDTN.ChildDTNList = new List<DijkstraTreeNode>();
                    oTreeNodeList.Add(oNewDTN);
                    oActualDTN.ChildDTNList.Add(oNewDTN);
                    #region AllreadyExistsNode
                    #region TwoNodesWithSamePlace
                    // The list keeps insertion order, so index 0 is the older node and index 1 the
                    // new one. The heavier node is dropped with its subtree; on equal weight the
                    // new node goes, which keeps the first route found.
                    List<DijkstraTreeNode> oTreeNodeFilterList = GetAllNodesWithSamePlace(oNewDTN.ActualPlace.Id);
                    if (oTreeNodeFilterList.Count > 1)
                    {
                        // Only two nodes per place are expected here, because every earlier
                        // duplicate was pruned as soon as it was added.
                        if (oTreeNodeFilterList.Count > 2)
                            throw new Exception("Implemetation error!!!");
                        if (oTreeNodeFilterList[0].Weight > oTreeNodeFilterList[1].Weight)
                            RemoveSubTreeFromDijkstraTree(oTreeNodeFilterList[0]);
                        else
                            RemoveSubTreeFromDijkstraTree(oTreeNodeFilterList[1]);
                    }
                    #endregion //TwoNodesWithSamePlace
                    // Among nodes on the target the lightest is kept; a node of equal weight
                    // doesn't replace the earlier one.
                    if (oNewDTN.ActualPlace.Id == iToPlaceId)
                    {
                        if (oFinalDTN == null)
                            oFinalDTN = oNewDTN;
                        else
                        {
                            if (oFinalDTN.Weight > oNewDTN.Weight)
                                oFinalDTN = oNewDTN;
                        }
                    }
                    #endregion //AllreadyExistsNode
                }
                #endregion //OutputTransitList
                if (oFromPlace == oToPlace)
                    break;
            }
            if (oFinalDTN == null)
                return null;
            List<Place> oReturnList = new List<Place>();
            // Follows the parent links from the target node up to the start node, whose ParentDTN
            // is null, collecting the places with the target first.
            while (true)
            {
                oReturnList.Add(oFinalDTN.ActualPlace);
                if (oFinalDTN.ParentDTN == null)
                    break;
                oFinalDTN = oFinalDTN.ParentDTN;
            }
            // Reverses the collected list, so a walk C, B, A comes back as A, B, C, with the start
            // place first.
            int i = oReturnList.Count - 1;
            while (i >= 0)
            {
                oReturnPlace.Add(oReturnList[i]);
                i--;
            }
            return oReturnPlace;
        }
        #region Private
        /// <summary>
        /// Returns true for an empty list as well, but the start node is always in the list when
        /// this is called.
        /// </summary>
        private bool CheckIfAllNodesAreBlocked()
        {
            foreach (DijkstraTreeNode oDTN in oTreeNodeList)
            {
                if (!oDTN.IsBlocked) 
                    return false;
            }
            return true;
        }
        private List<DijkstraTreeNode> GetAllNodesWithSamePlace(int iPlaceId)
        {
            List<DijkstraTreeNode> oReturn = new List<DijkstraTreeNode>();
            foreach (DijkstraTreeNode oDTN in oTreeNodeList)
            {
                if(oDTN.ActualPlace.Id == iPlaceId)
                    oReturn.Add(oDTN);
            }
            return oReturn;
        }
        /// <summary>
        /// Picks the lightest unblocked leaf. On equal weights the earliest node in the list wins,
        /// because only a strictly smaller weight replaces the current choice. Returns null when no
        /// leaf is open.
        /// </summary>
        private DijkstraTreeNode GetTreeNodeWithMinimalWeight()
        {
            DijkstraTreeNode oReturn = null;
            if (oTreeNodeList.Count == 0)
                return null;
            foreach (DijkstraTreeNode oDTN in oTreeNodeList)
            {
                if (oDTN.ChildDTNList.Count == 0 && !oDTN.IsBlocked)
                {
                    if (oReturn == null)
                        oReturn = oDTN;
                    if (oDTN.Weight < oReturn.Weight)
                        oReturn = oDTN;
                }
            }
            return oReturn;
        }
        /// <summary>
        /// Removes all the node's descendants recursively, then the node itself. The break ends the
        /// scan right after the removal, so the changed list isn't enumerated further; a node not
        /// in the list is left alone.
        /// </summary>
        private void RemoveSubTreeFromDijkstraTree(DijkstraTreeNode oDTNToRemove)
        {
            foreach (DijkstraTreeNode oDTN in oTreeNodeList)
            {
                if (oDTN == oDTNToRemove)
                {
                    foreach (DijkstraTreeNode oChildDTN in oDTNToRemove.ChildDTNList)
                        RemoveSubTreeFromDijkstraTree(oChildDTN);
                    oTreeNodeList.Remove(oDTNToRemove);
                    break;
                }
            }
        }
        #endregion //Private
        #endregion //Methods
    }
}
