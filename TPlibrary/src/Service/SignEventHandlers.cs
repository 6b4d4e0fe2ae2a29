/*
 * Callback shapes for a sign arriving at a place and leaving one.
 */
namespace TP_library.Service
{
    public delegate void SignArriveToPlaceEventHandler(int iSignArrivedToPlaceId, int iTransitId, int iSignId);
    public delegate void SignLeavePlaceEventHandler(int iPlaceId, int iSignGoViaTransitId, int iSignId);
}
