/*
 * Tests TP_library without the window, building models straight in the static TreeData. Prechod
 * pairs a transition's forward transit id with a reverse transit id*100, mirroring how the program
 * builds them. PathFinder, PSController, the watcher and Algorithm are then driven on these
 * models. Because TreeData and the watcher are shared, the constructor and Dispose both clear the
 * tree and restart the watcher. The constructor also records every leave and arrive event as text
 * in order and sets GuiRefreshWaitHandler after each, so tests compare the exact event sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TP_library.Business;
using TP_library.Data;
using TP_library.Service;
using Xunit;

namespace TP.Tests
{
    /// <summary>
    /// TP_library on models built with TreeData as the program builds them: a transition owns
    /// transits id and id*100, one each way.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// Filled in the order events are raised; the Run helper adds "blocked" entries here too.
        /// </summary>
        private readonly List<string> events = new List<string>();

        public LibraryTests()
        {
            // Cleared before as well as after, so a test starts empty whatever ran before it.
            TreeData.ClearTree();
            PSController.RestartWatcher();
            PSController.oWatcher.SignLeavePlaceEvent += delegate (int iPlaceId, int iTransitId, int iSignId)
            {
                events.Add("leave " + iPlaceId + " " + iTransitId + " " + iSignId);
                PSController.oWatcher.GuiRefreshWaitHandler.Set();
            };
            PSController.oWatcher.SignArriveToPlaceEvent += delegate (int iPlaceId, int iTransitId, int iSignId)
            {
                events.Add("arrive " + iPlaceId + " " + iTransitId + " " + iSignId);
                PSController.oWatcher.GuiRefreshWaitHandler.Set();
            };
        }

        public void Dispose()
        {
            TreeData.ClearTree();
            PSController.RestartWatcher();
        }

        private static void Places(params int[] ids)
        {
            foreach (int id in ids)
                TreeData.AddPlace(new Place(id.ToString(), id));
        }

        /// <summary>
        /// The forward transit runs from to to, and the reverse id*100 runs to to from, with the
        /// same length.
        /// </summary>
        private static void Prechod(int id, int from, int to, int length)
        {
            TreeData.AddTransit(new Transit(id, length));
            TreeData.AddTransit(new Transit(id * 100, length));
            TreeData.SetTransit(id, from, to);
            TreeData.SetTransit(id * 100, to, from);
        }

        /// <summary>
        /// Marks the start place as holding AGV id before building its SignInfo, so the places must
        /// already exist.
        /// </summary>
        private static SignInfo Agv(int id, int from, int to)
        {
            Place p = TreeData.GetPlace(from);
            p.IsSign = true;
            p.SignId = id;
            return new SignInfo(id, from, to);
        }

        /// <summary>
        /// Searches for sign 100, with optional lists of places and transits to avoid; a null
        /// result means no path.
        /// </summary>
        private static int[] Path(int from, int to, List<Place> places, List<Transit> transits)
        {
            List<Place> path = new PathFinder().GetPathForSign(100, from, to, places, transits);
            return path == null ? null : path.Select(p => p.Id).ToArray();
        }

        /// <summary>
        /// Places 1 to 4: 1-2-4 is short, 1-3-4 long.
        /// </summary>
        private static void Square()
        {
            // Cost 1 + 1 = 2 via place 2 against 5 + 1 = 6 via place 3.
            Places(1, 2, 3, 4);
            Prechod(5, 1, 2, 1);
            Prechod(6, 2, 4, 1);
            Prechod(7, 1, 3, 5);
            Prechod(8, 3, 4, 1);
        }

        [Fact]
        public void PathFinder_TakesTheShortestPathAndAvoidsFilteredPlacesAndTransits()
        {
            Square();
            Assert.Equal(new[] { 1, 2, 4 }, Path(1, 4, null, null));
            // The reverse transits (id*100) make the trip back 4-2-1 possible.
            Assert.Equal(new[] { 4, 2, 1 }, new PathFinder().GetPathForSign(100, 4, 1).Select(p => p.Id).ToArray());
            Assert.Equal(new[] { 1, 3, 4 }, Path(1, 4, new List<Place> { TreeData.GetPlace(2) }, null));
            // Avoiding place 2 and transit 7 leaves no path, and a trip to the start place or to
            // an unknown place also gives null.
            Assert.Null(Path(1, 4, new List<Place> { TreeData.GetPlace(2) }, new List<Transit> { TreeData.GetTransit(7) }));
            Assert.Null(Path(1, 1, null, null));
            Assert.Null(Path(1, 99, null, null));
        }

        [Fact]
        public void RemovingAPlaceWithALine_LeavesPathSearchWorking()
        {
            Places(1, 2, 3);
            Prechod(4, 1, 2, 1);
            Prechod(5, 1, 3, 1);
            Assert.Equal(new[] { 1, 3 }, Path(1, 3, null, null));

            // The transit that led to the removed place must be updated too, after which place 1's
            // outputs no longer list it and 1-3 is still found.
            TreeData.RemovePlace(2);
            TreeData.UpdateTransit(4);

            Assert.Equal(new[] { 1, 3 }, Path(1, 3, null, null));
            Assert.DoesNotContain(TreeData.GetTransit(4), TreeData.GetPlace(1).OutputTransitList);
        }

        [Fact]
        public void MakeTransitById_RunsItAndUnknownIdThrows()
        {
            Places(1, 2);
            Prechod(3, 1, 2, 2);
            Agv(100, 1, 2);

            // Run at step 0 with length 2, the target place 2 takes AGV 100 at once with arrival
            // step 3, and a second call returns false.
            Assert.True(PSController.MakeTransit(3));
            Assert.True(TreeData.GetTransit(3).IsRunning);
            Assert.Equal(100, TreeData.GetPlace(2).SignId);
            Assert.Equal(3, TreeData.GetPlace(2).SignArriveToPlaceIn);
            Assert.False(PSController.MakeTransit(3));
            Assert.Throws<ObjectNotFoundException>(() => PSController.MakeTransit(9));
        }

        [Fact]
        public void MakeTransitByName_RunsItAndUnknownNameThrows()
        {
            Places(1, 2);
            Prechod(3, 1, 2, 2);
            // Only the reverse transit 300 is named, and the AGV starts at place 2, so the name
            // runs it back to place 1.
            TreeData.GetTransit(300).Name = "spat";
            Agv(100, 2, 1);

            Assert.True(PSController.MakeTransit("spat"));
            Assert.Equal(100, TreeData.GetPlace(1).SignId);
            Assert.Throws<ObjectNotFoundException>(() => PSController.MakeTransit("ziadny"));
        }

        [Fact]
        public void MoveToSimulationStep_GoesForwardOnlyAndDueEventsFireOnTheNextStep()
        {
            Places(1, 2);
            Prechod(3, 1, 2, 2);
            Agv(100, 1, 2);
            PSController.MakeTransit(3);

            // Jumping to step 5 raises no events, and a later call to step 4 is refused with the
            // time kept at 5.
            Assert.True(PSController.MoveToSimulationStep(5));
            Assert.Equal(5, PSController.GetActualSimulationTime());
            Assert.Empty(events);
            Assert.False(PSController.MoveToSimulationStep(4));
            Assert.Equal(5, PSController.GetActualSimulationTime());

            // The next step, 6, raises both overdue events, leave before arrive.
            Assert.Equal(6, PSController.MoveToNextSimulationStep());
            Assert.Equal(new[] { "leave 1 3 100", "arrive 2 3 100" }, events);
        }

        [Fact]
        public void MakeAllTransits_RunsEveryTransitOrThrowsOnOneThatCannotRun()
        {
            Places(1, 2);
            TreeData.AddTransit(new Transit(3, 1));
            TreeData.SetTransit(3, 1, 2);
            Agv(100, 1, 2);

            // Transit 3 has no reverse; the first call runs it, and the second finds it unable to
            // run and throws a plain Exception.
            Assert.Equal(1, PSController.MakeAllTransits());
            Assert.Throws<Exception>(() => PSController.MakeAllTransits());
        }

        [Fact]
        public void Transit_RunsOnlyFromAnOccupiedToAFreePlace()
        {
            Places(1, 2);
            Prechod(3, 1, 2, 1);
            // The transit cannot run with its start place empty, nor when its target place is
            // occupied.
            Assert.False(TreeData.GetTransit(3).IsRunnabled);
            Agv(100, 1, 2);
            Agv(101, 2, 1);
            Assert.False(TreeData.GetTransit(3).IsRunnabled);
            Assert.False(TreeData.GetTransit(3).RunTransit());
        }

        [Fact]
        public void Watcher_SignLeavesAfterOneUnitAndArrivesAfterTheLength()
        {
            Places(1, 2);
            Prechod(3, 1, 2, 2);
            Agv(100, 1, 2);
            TreeData.GetTransit(3).RunTransit();

            // Leave comes one step after the start and frees place 1; arrival comes at step 1 + 2
            // = 3, occupying place 2 and stopping the transit.
            PSController.MoveToNextSimulationStep();
            Assert.Equal(new[] { "leave 1 3 100" }, events);
            Assert.False(TreeData.GetPlace(1).IsSign);
            PSController.MoveToNextSimulationStep();
            Assert.Single(events);
            PSController.MoveToNextSimulationStep();
            Assert.Equal("arrive 2 3 100", events[1]);
            Assert.True(TreeData.GetPlace(2).IsSign);
            Assert.False(TreeData.GetTransit(3).IsRunning);
        }

        [Fact]
        public void TreeData_DuplicateAndUnknownIdsThrow()
        {
            Places(1);
            // Duplicate ids throw an ApplicationException or a subtype of it, while unknown ids
            // throw ObjectNotFoundException.
            Assert.ThrowsAny<ApplicationException>(() => Places(1));
            TreeData.AddTransit(new Transit(4, 1));
            Assert.ThrowsAny<ApplicationException>(() => TreeData.AddTransit(new Transit(4, 1)));
            Assert.Throws<ObjectNotFoundException>(() => TreeData.RemovePlace(9));
            Assert.Throws<ObjectNotFoundException>(() => TreeData.SetTransit(4, 1, 9));
            Assert.Throws<ObjectNotFoundException>(() => TreeData.RemoveTransit(9));
        }

        /// <summary>
        /// Status starts at blocked and is kept only if the end event never comes, which the assert
        /// on ended rules out.
        /// </summary>
        private SimulationStatus Run(params SignInfo[] signs)
        {
            Algorithm alg = new Algorithm(new List<SignInfo>(signs));
            SimulationStatus status = SimulationStatus.SomeOfSignStayBlocked;
            bool ended = false;
            // Releases PauseWaitHandler on every step so the run goes on without stopping.
            alg.MoveToNextStepEvent += delegate { alg.PauseWaitHandler.Set(); };
            alg.NextPlaceInPathNotAvailabe += delegate (int iSignId, int iNextPlaceId, int iTransitId)
            {
                events.Add("blocked " + iSignId + " " + iNextPlaceId);
            };
            alg.SimulationEndedPlaceEvent += delegate (SimulationStatus s) { status = s; ended = true; };
            alg.RunAlgorithm(0);
            Assert.True(ended);
            return status;
        }

        [Fact]
        public void Algorithm_ReroutesABlockedAgvAroundAnOccupiedPlace()
        {
            Square();

            // AGV 101 sits at 2 as its own target and blocks AGV 100, which goes round through 3
            // on transit 7 and ends at 4.
            Assert.Equal(SimulationStatus.Successfull, Run(Agv(100, 1, 4), Agv(101, 2, 2)));
            Assert.Contains("blocked 100 2", events);
            Assert.Contains("arrive 3 7 100", events);
            Assert.True(TreeData.GetPlace(4).IsSign);
        }

        [Fact]
        public void Algorithm_AgvsThatMeetHeadOnStayBlocked()
        {
            Places(1, 2, 3);
            Prechod(4, 1, 2, 1);
            Prechod(5, 2, 3, 1);

            Assert.Equal(SimulationStatus.SomeOfSignStayBlocked, Run(Agv(100, 1, 3), Agv(101, 3, 1)));
            Assert.True(TreeData.GetPlace(2).IsSign);
            Assert.True(TreeData.GetPlace(3).IsSign);
        }
    }
}
