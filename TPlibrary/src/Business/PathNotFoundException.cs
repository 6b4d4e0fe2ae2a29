using System;
using TP_library.Service;

namespace TP_library.Business
{
    #region WatchingException
    #region PathNotFoundException
    /// <summary>
    /// Raised when a sign's target is missing or cannot be reached; the message is Slovak and
    /// includes the sign Id and its start place Id.
    /// </summary>
    public class PathNotFoundException : ApplicationException
    {
        private int sID; private int spID;
        public PathNotFoundException(int id, int pid)
        {
            sID = id;
            spID = pid;
        }
        public override string Message
        {
            get
            {
                string sMessage = "AGV s číslom " + sID + " so štartom v " + spID + " má zadaný neexistujúci alebo nedosiahnuteľný cieľ. Simulácia sa nespustí.";
                return sMessage;
            }
        }

    }
    #endregion //PathNotFoundException
    #endregion //WatchingException

}
