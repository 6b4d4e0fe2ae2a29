/*
 * Models a directed transit from an input place to an output place, with a length in time units,
 * and moves a sign across it. RunTransit checks that the transit is runnable and idle. It then
 * marks both places unusable, copies the sign id onto the transit and the output place, stamps
 * leave and arrival times from the controller's simulation time, and hands both places to the
 * controller's watcher. A transit counts as running while StartOfTransit holds a time instead of
 * -1.
 */
using System;


namespace TP_library.Business
{
    public class Transit
    {

        #region"Data members"
        int iId = 0;
        protected string sName = String.Empty;

        protected Place oInputPlace = null;
        protected Place oOutputPlace = null;

        protected int iLength = 0;

        int iStartOfTransit = -1;   // if -1 whe transit is not running
        int iSignId = -1;    // -1 if not set
        #endregion
        #region"Functions"
        /// <summary>
        /// Both places start null and must be assigned before IsRunnabled or RunTransit, which
        /// dereference them.
        /// </summary>
        public Transit(int iId, int iLength)
        {
            this.iId = iId;
            this.iLength = iLength;

            this.oInputPlace = null;
            this.oOutputPlace = null;
        }
        public Transit(string sName, int iId, int iLength)
            : this(iId, iLength)
        {
            this.sName = sName;
        }

        /// <summary>
        /// Gives "Name:Id" when a name is set, e.g. "T:3", and otherwise only the id.
        /// </summary>
        public override string ToString()
        {
            if (Name != String.Empty)
                return Name + ":" + Id;
            else
                return Id.ToString();
        }
        #endregion
        #region"Properties"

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


        public Place InputPlace
        {
            get { return oInputPlace; }

            set { oInputPlace = value; }
        }

        public Place OutputPlace
        {
            get { return oOutputPlace; }

            set { oOutputPlace = value; }
        }
        #endregion
        #region"Other"

        public int Length
        {
            get
            {
                return this.iLength;
            }
            set
            {
                this.iLength = value;
            }
        }

        /// <summary>
        /// Alias of Length: both read and write the same field.
        /// </summary>
        public int Time
        {
            get { return iLength; }
            set { iLength = value; }
        }

        /// <summary>
        /// True only when the input place holds a sign that can be used and the output place holds
        /// no sign. For example, an input place with a sign but PlaceCanBeUsed false gives false,
        /// and so does any output place that already holds a sign.
        /// </summary>
        public bool IsRunnabled
        {
            get
            {
                bool result = true;
                if(!InputPlace.IsSign)
                    result= false;
                if (InputPlace.IsSign && !InputPlace.PlaceCanBeUsed)
                    result = false;

                if (OutputPlace.IsSign)
                    result = false;
                if (OutputPlace.IsSign && !OutputPlace.PlaceCanBeUsed)
                    result = false;

                return result;
            }
        }

        public int StartOfTransit
        {
            get { return iStartOfTransit; }
            set { iStartOfTransit = value; }
        }

        public bool IsRunning
        {
            get
            {
                if (StartOfTransit == -1)
                    return false;
                else
                    return true;
            }

            // Setting true stamps the current GlobalTimer time, and setting false clears it back
            // to -1.
            set
            {
                if (!value)
                    StartOfTransit = -1;
                else
                    StartOfTransit = GlobalTimer.GetActualSimulationTime();
            }
        }

        public int SignId
        {
            get { return iSignId; }
            set { iSignId = value; }
        }
        #endregion
        #region"More Complicated methods"
        /// <summary>
        /// Returns false and changes nothing when the transit is not runnable or is already
        /// running. Otherwise it commits the move and returns true.
        /// </summary>
        public bool RunTransit()
        {
            if (!IsRunnabled) return false;
            if (IsRunning) return false;
            else
            {
                // set timers and block InputPlace and OutputPlace
                InputPlace.SignLeavePlaceIn = GlobalSettings.PlacaIsFreeAfterTransitStartAfterTime + TP_library.Service.PSController.GetActualSimulationTime();
                // Both places stay closed to other signs until the watcher frees them at their
                // stamped times.
                OutputPlace.PlaceCanBeUsed = false;
                InputPlace.PlaceCanBeUsed = false;

                // set SignId fo all 
                if (InputPlace.SignId < 0) throw new Exception("When is transit running, sign in input place " + InputPlace.ToString() + " must have Id.");
                // The chained assignment gives the output place and this transit the id of the
                // sign that is leaving.
                OutputPlace.SignId = this.SignId = InputPlace.SignId;
                // With the offset at 1, time 10 and Length 3, the input place is left at 11 and
                // the sign arrives at 14.
                OutputPlace.SignArriveToPlaceIn = TP_library.Service.PSController.GetActualSimulationTime() + Length + GlobalSettings.PlacaIsFreeAfterTransitStartAfterTime;

                iStartOfTransit = TP_library.Service.PSController.GetActualSimulationTime();

                // Registers both places with the watcher, which releases them when their times
                // are reached.
                TP_library.Service.PSController.oWatcher.AddPlace(InputPlace);
                TP_library.Service.PSController.oWatcher.AddPlace(OutputPlace);

                return true;
            }
        }

        #endregion
    }

}
