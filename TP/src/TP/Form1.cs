using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TP_library.Business;
using TP_library.Data;
using TP_library.Service;

namespace TP
{
    /// <summary>
    /// The main window, an MDI container. TreeData and the watcher are global, so it holds one
    /// chart at a time, and runs the simulation of that chart on a thread of its own.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Pause between two simulation steps, in milliseconds.
        /// </summary>
        private const int SIM_SLEEP = 250;

        private Form2 chart;
        private MiestoUControl infoMiesto;
        private PrechodUControl infoPrechod;

        #region Simulacia
        private Algorithm alg;
        private Thread simThread;
        public string simlog_text;
        public int simstep;
        #endregion // Simulacia

        public Form1()
        {
            InitializeComponent();
            UpdateControl();
        }

        #region Chart commands
        private void NewChart()
        {
            chart = new Form2();
            chart.MdiParent = this;
            chart.Name = "Chart";
            chart.Text = chart.Name;
            chart.FormClosing += new FormClosingEventHandler(chart_FormClosing);
            // Shown before anything is added, so the elements compute their centres when they
            // become visible.
            chart.Show();
        }
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewChart();
            // A transition owns transits id and id*100; numbering from 11 keeps those twins (1100
            // and up) clear of the ids that the next elements take.
            chart.id_num = 11;
        }
        private void demoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewChart();
            chart.GenerateGui();
        }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.SaveMe();
        }
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.Close();
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Close is disabled during a run, but the chart's own close box is not: the run is
        /// stopped before the chart goes.
        /// </summary>
        private void chart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (simThread != null)
            {
                simThread.Abort();
                EndSimulation();
            }
        }

        /// <summary>
        /// Called by a chart after it has closed: with no chart left, New and Demo are offered
        /// again.
        /// </summary>
        public void CheckLastClosed()
        {
            if (MdiChildren.Length == 0)
            {
                chart = null;
                tabControl1.Visible = false;
                UpdateControl();
            }
        }

        /// <summary>
        /// Update dropdown list: the commands follow the open chart and the state of its run.
        /// </summary>
        public void UpdateControl()
        {
            bool open = chart != null;
            bool running = simThread != null;
            newToolStripMenuItem.Enabled = !open;
            demoToolStripMenuItem.Enabled = !open;
            saveToolStripMenuItem.Enabled = open && !running;
            closeToolStripMenuItem.Enabled = open && !running;
            viewToolStripMenuItem.Enabled = open;
            simulationToolStripMenuItem.Enabled = open;
            if (open)
            {
                viewIDsToolStripMenuItem.Checked = chart.viewIDs;
                viewLengthsToolStripMenuItem.Checked = chart.viewTransLength;
                quickPathsToolStripMenuItem.Checked = chart.quickPaths;
                zoomOutToolStripMenuItem.Enabled = chart.zoomed > 0.5f;
                stepModeToolStripMenuItem.Checked = chart.stepSim;
                pauseToolStripMenuItem.Checked = chart.pausedSim;
                stepToolStripMenuItem.Enabled = running && chart.stepSim;
            }
            startToolStripMenuItem.Enabled = !running;
            pauseToolStripMenuItem.Enabled = running;
            stopToolStripMenuItem.Enabled = running;
        }
        #endregion // Chart commands

        #region View
        private void viewIDsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.viewIDs = !chart.viewIDs;
            chart.UpdateLabels();
            UpdateControl();
        }
        private void viewLengthsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.viewTransLength = !chart.viewTransLength;
            chart.UpdateLabels();
            UpdateControl();
        }
        private void quickPathsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.quickPaths = !chart.quickPaths;
            UpdateControl();
        }
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Zoom(chart.zoomed + 0.5f);
        }
        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Zoom(chart.zoomed - 0.5f);
        }
        /// <summary>
        /// Scales the places and transitions with their positions; the lines are kept unzoomed and
        /// are scaled when they are drawn, so both stay joined.
        /// </summary>
        private void Zoom(float zoomed)
        {
            float f = zoomed / chart.zoomed;
            chart.zoomed = zoomed;
            foreach (Control c in chart.Controls)
            {
                c.Bounds = new Rectangle((int)Math.Round(c.Left * f), (int)Math.Round(c.Top * f),
                    (int)Math.Round(c.Width * f), (int)Math.Round(c.Height * f));
                // Toggling visibility makes the element compute its centre at the new zoom.
                c.Visible = false;
                c.Visible = true;
            }
            chart.UpdateAllControls();
            chart.Invalidate();
            UpdateControl();
        }
        #endregion // View

        #region Info
        public void ShowInfo(MiestoUControl control)
        {
            infoMiesto = control;
            Place pl = TreeData.GetPlace(control.ID);
            label1.Text = "ID: " + control.ID;
            label2.Text = "AGV: -";
            textBox1.Text = "";
            if (pl.IsSign)
            {
                SignInfo si = chart.GetVozikbyID(pl.SignId);
                label2.Text = "AGV: " + si.SignId;
                textBox1.Text = si.DestinationPlaceId.ToString();
            }
            textBox1.Enabled = pl.IsSign;
            button1.Enabled = pl.IsSign;
            tabControl1.SelectedTab = tabPage1;
            tabControl1.Visible = true;
        }
        public void ShowInfo(PrechodUControl control)
        {
            infoPrechod = control;
            label4.Text = "ID: " + control.ID;
            textBox2.Text = control.length.ToString();
            tabControl1.SelectedTab = tabPage2;
            tabControl1.Visible = true;
        }
        /// <summary>
        /// Sets the destination of the AGV on the place shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Place pl = TreeData.GetPlace(infoMiesto.ID);
                chart.GetVozikbyID(pl.SignId).DestinationPlaceId = Convert.ToInt32(textBox1.Text);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Sets the length of the transition shown.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                infoPrechod.length = Convert.ToInt32(textBox2.Text);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        #endregion // Info

        #region Simulacia
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alg = new Algorithm(chart.oSignInfoList);
            alg.MoveToNextStepEvent += new Algorithm.MoveToNextStepEventHandler(alg_MoveToNextStepEvent);
            alg.NextPlaceInPathNotAvailabe += new Algorithm.NextPlaceInPathNotAvailabeHandler(alg_NextPlaceInPathNotAvailabe);
            alg.SimulationEndedPlaceEvent += new Algorithm.SimulationEndedEventHandler(alg_SimulationEndedPlaceEvent);
            alg.PathNotFoundEvent += new Algorithm.PathNotFoundEventHandler(alg_PathNotFoundEvent);
            alg.AlgWaitingToBeAbortedEvent += new Algorithm.AlgWaitingToBeAbortedEventHandler(alg_AlgWaitingToBeAbortedEvent);
            simThread = new Thread(new ParameterizedThreadStart(alg.RunAlgorithm));
            simThread.IsBackground = true;
            simThread.Start(SIM_SLEEP);
            UpdateControl();
        }
        private void stepModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.stepSim = !chart.stepSim;
            if (alg != null && !chart.stepSim && !chart.pausedSim)
                alg.PauseWaitHandler.Set();
            UpdateControl();
        }
        private void stepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alg.PauseWaitHandler.Set();
        }
        private void pauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chart.pausedSim = !chart.pausedSim;
            if (!chart.stepSim && !chart.pausedSim)
                alg.PauseWaitHandler.Set();
            UpdateControl();
        }
        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alg.StopAlgorithm(simThread);
            // A run held by step mode or a pause goes on to where it looks for the stop.
            alg.PauseWaitHandler.Set();
        }
        private void EndSimulation()
        {
            alg = null;
            simThread = null;
            chart.pausedSim = false;
            UpdateControl();
        }

        // The handlers below run on the simulation's thread.
        private void alg_MoveToNextStepEvent(int iActualStep)
        {
            simstep = iActualStep;
            // In step mode or while paused, the Step command or the resume lets the run go on.
            if (!chart.stepSim && !chart.pausedSim)
                alg.PauseWaitHandler.Set();
        }
        private void alg_NextPlaceInPathNotAvailabe(int iSignId, int iNextPlaceId, int iTransitId)
        {
            simlog_text = "V čase " + simstep + ":" + "Miesto " + iNextPlaceId + " nie je voľné, AGV " + iSignId + " hľadá inú cestu";
            WriteLogItem();
        }
        private void alg_SimulationEndedPlaceEvent(SimulationStatus oSimulationStatus)
        {
            simlog_text = "V čase " + simstep + ":" + "Simulácia skončila: " + oSimulationStatus.ToString();
            WriteLogItem();
            string text = simlog_text;
            BeginInvoke(new MethodInvoker(delegate
            {
                EndSimulation();
                MessageBox.Show(text, "Simulácia");
            }));
        }
        private void alg_PathNotFoundEvent(string exText)
        {
            BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(exText, "Simulácia"); }));
        }
        /// <summary>
        /// The run waits on StopWaitHandler after this call; its thread is ended from the main
        /// window's thread.
        /// </summary>
        private void alg_AlgWaitingToBeAbortedEvent()
        {
            Thread thread = simThread;
            BeginInvoke(new MethodInvoker(delegate
            {
                thread.Abort();
                EndSimulation();
            }));
        }

        /// <summary>
        /// Adds simlog_text to the log; from the simulation's thread it goes through Invoke.
        /// </summary>
        public void WriteLogItem()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(WriteLogItem));
            }
            else
            {
                listBox1.Items.Add(simlog_text);
                listBox1.TopIndex = listBox1.Items.Count - 1;
            }
        }
        #endregion // Simulacia
    }
}
