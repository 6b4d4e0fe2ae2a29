/*
 * Reports a sign whose target can't be reached from its start place, and builds its message from
 * the sign Id and the start place Id.
 */
using System;
using TP_library.Service;

namespace TP_library.Business
{
    #region WatchingException
    #region PathNotFoundException
    public class PathNotFoundException : ApplicationException
    {
        private int iSignId; private int iStartPlaceId;
        public PathNotFoundException(int id, int pid)
        {
            iSignId = id;
            iStartPlaceId = pid;
        }
        /// <summary>
        /// The text is built from the stored Ids each time it is read, because the constructor
        /// passes no message to the base class.
        /// </summary>
        public override string Message
        {
            get
            {
                return "AGV s číslom " + iSignId + " so štartom v " + iStartPlaceId + " má zadaný neexistujúci alebo nedosiahnuteľný cieľ. Simulácia sa nespustí.";
            }
        }

    }
    #endregion //PathNotFoundException
    #endregion //WatchingException

}
