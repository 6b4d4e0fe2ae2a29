/*
 * Drives the main window's simulation through menu clicks and checks the demo chart's run, log and
 * menu states. Each test loads the demo chart, starts a run, then polls state with a timeout: the
 * step counter, the Start menu item or the log length. Pump calls pause so that pending steps can
 * land before the state is read. Message boxes raised during a run are handled by wrapping the
 * action in Answer, and its returned texts are compared with the expected messages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TP_library.Business;
using Xunit;

namespace TP.Tests
{
    /// <summary>
    /// The simulation of the demo chart, run from the main window.
    /// </summary>
    public class SimulationTests : Gui
    {
        /// <summary>
        /// A run counts as in progress while Start is disabled, so waiting for !Running catches
        /// every kind of ending: finished, stopped or aborted.
        /// </summary>
        private bool Running
        {
            get { return !Menu("Start").Enabled; }
        }

        [Fact]
        public void Run_MovesAgvsLogsAndEndsSuccessfullAtTime38()
        {
            Click("Demo");
            // Start is clicked inside Answer with OK so that the end-of-run message is dismissed
            // and captured. The 30000 ms limit leaves room for the whole demo to reach time 38.
            List<string> texts = Answer(DialogResult.OK, null, delegate
            {
                Click("Start");
                WaitFor(() => !Running, 30000);
                Pump(200);
            });

            Assert.Equal(new[] { "V čase 38:Simulácia skončila: Successfull" }, texts);
            List<string> log = Log.Items.Cast<string>().ToList();
            Assert.Contains("V čase 1:Spustený prechod 15* z miesta 1 AGV 100", log);
            Assert.Contains("V čase 2:Do miesta 2 cez prechod 15 dorazilo AGV 100", log);
            // At least one log line must report a place as not free, which shows that AGVs
            // contended for a place during the run.
            Assert.Contains(log, l => l.Contains("nie je voľné"));
            Assert.True(Chart.GetMiestobyID(13).occupied);
            Assert.False(Chart.GetMiestobyID(1).occupied);
            Assert.True(Menu("Close").Enabled);
        }

        [Fact]
        public void Step_EachStepAdvancesOneTimeUnitAndStopEndsAHeldRun()
        {
            Click("Demo");
            Click("Step mode");
            Click("Start");
            // In step mode the run reaches step 1 and then holds. The 600 ms pump followed by the
            // check confirms it does not advance without a Step click.
            WaitFor(() => main.simstep == 1, 5000);
            Pump(600);
            Assert.Equal(1, main.simstep);

            Click("Step");
            WaitFor(() => main.simstep == 2, 5000);
            Click("Step");
            WaitFor(() => main.simstep == 3, 5000);
            Pump(600);
            Assert.Equal(3, main.simstep);

            Click("Stop");
            WaitFor(() => !Running, 5000);
        }

        [Fact]
        public void Pause_HoldsTheRunAndResumeGoesOn()
        {
            Click("Demo");
            Click("Start");
            WaitFor(() => main.simstep >= 2, 5000);
            Click("Pause");
            Assert.True(Menu("Pause").Checked);
            Pump(600);
            // held is read only after a pump, so any step already in flight has landed. A further
            // 800 ms pause must leave it unchanged.
            int held = main.simstep;
            Pump(800);
            Assert.Equal(held, main.simstep);

            Click("Pause");
            // Requiring more than held + 1 shows the run truly resumed, rather than finishing a
            // single pending step.
            WaitFor(() => main.simstep > held + 1, 5000);
            Click("Stop");
            WaitFor(() => !Running, 5000);
        }

        [Fact]
        public void Stop_EndsTheRun()
        {
            Click("Demo");
            Click("Start");
            // Close is disabled as soon as a run starts and is checked again once Stop ends it.
            Assert.False(Menu("Close").Enabled);
            WaitFor(() => main.simstep >= 2, 5000);

            Click("Stop");
            WaitFor(() => !Running, 5000);
            int stopped = main.simstep;
            Pump(800);
            Assert.Equal(stopped, main.simstep);
            Assert.True(Menu("Close").Enabled);
            Assert.False(Menu("Stop").Enabled);
        }

        /// <summary>
        /// The chart's own close box calls its Close, which File > Close offers only between runs.
        /// </summary>
        [Fact]
        public void CloseBox_DuringARunStopsTheRunBeforeTheChartGoes()
        {
            Click("Demo");
            Click("Start");
            WaitFor(() => main.simstep >= 2, 5000);
            // Answering No to the prompt raised by closing the chart lets the chart go, which
            // leaves no MDI children and no run.
            Answer(DialogResult.No, null, () => Chart.Close());
            Pump(800);
            Assert.Empty(main.MdiChildren);
            Assert.False(Running);
            Assert.True(Menu("Demo").Enabled);

            Click("Demo");
            int logged = Log.Items.Count;
            Click("Start");
            WaitFor(() => Log.Items.Count > logged + 2, 5000);
            // Answering Cancel keeps the chart open but still stops the run, so the log length
            // stays fixed over the next 800 ms.
            Answer(DialogResult.Cancel, null, () => Chart.Close());
            Assert.False(Running);
            logged = Log.Items.Count;
            Pump(800);
            Assert.Equal(logged, Log.Items.Count);
            Assert.Single(main.MdiChildren);
        }

        [Fact]
        public void UnreachableDestination_ShowsPathNotFoundAndDoesNotGoOn()
        {
            Click("Demo");
            ClickOn(Chart.GetMiestobyID(1));
            // Destination 99, entered through place 1's info panel, is expected to abort the run
            // before any step, so the step counter and global time stay at 0.
            Info<TextBox>("textBox1").Text = "99";
            Info<Button>("button1").PerformClick();

            List<string> texts = Answer(DialogResult.OK, null, delegate
            {
                Click("Start");
                WaitFor(() => !Running, 5000);
                Pump(300);
            });

            Assert.Equal(new[] { "AGV s číslom 100 so štartom v 1 má zadaný neexistujúci alebo nedosiahnuteľný cieľ. Simulácia nebude pokračovať!" }, texts);
            Assert.Equal(0, main.simstep);
            Assert.Equal(0, GlobalTimer.ActualTime);
        }

        [Fact]
        public void RemovedPlace_IsNoLongerReachable()
        {
            Click("Demo");
            Answer(DialogResult.OK, null, () => ContextClick(Chart.GetMiestobyID(3), "Remove"));
            // Pointing AGV 100 at a removed place must raise the same message as an unreachable
            // destination.
            Chart.GetVozikbyID(100).DestinationPlaceId = 3;

            List<string> texts = Answer(DialogResult.OK, null, delegate
            {
                Click("Start");
                WaitFor(() => !Running, 5000);
                Pump(300);
            });

            Assert.Equal(new[] { "AGV s číslom 100 so štartom v 1 má zadaný neexistujúci alebo nedosiahnuteľný cieľ. Simulácia nebude pokračovať!" }, texts);
        }
    }
}
