/*
 * Hosts one editable chart in an MDI parent: place and transition user controls sit on the form,
 * straight connector lines between them are kept in a fixed pool of Links records, and both are
 * mirrored into the model in TP_library.Data.TreeData. The user starts a line with PaintLink on a
 * source control, the rubber-band line follows the mouse through OnPaint, and AddLink stores it
 * once a destination control is picked. GenerateGui builds a fixed sample net the same way, by
 * driving the controls' own click handlers in order. During simulation, the watcher's leave and
 * arrive events flip the occupied flags, write a log line to the parent and release the watcher's
 * GUI refresh handle. SaveMe writes the model, the agents and the GUI layout to one XML file, and
 * closing the form disposes the controls, clears the model and restarts the watcher.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Xml;

namespace TP {

/// <summary>
/// Chart window; its MdiParent must be a Form1, because many handlers cast it without a check.
/// </summary>
public class Form2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Capacity of linksPool. AddLink accepts a new link only while links_count is below
		/// MAX_LINKS-2, so links_count never passes 498 and RemoveLink can read slot j+1 without
		/// leaving the array.
		/// </summary>
		private const int MAX_LINKS = 500;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the designer controls, fills the whole link pool, sets up the pens and subscribes
		/// to the simulation watcher's place events.
		/// </summary>
		public Form2() {
			InitializeComponent();

			links_count = 0;
			// Create pool - only reference, not objects
			linksPool = new Links[MAX_LINKS];

			// Every slot gets its Links object up front, so AddLink and RemoveLink only overwrite
			// fields and never allocate.
			for (int i=0; i < MAX_LINKS; i++) {
				linksPool[i] = new Links();
			}
			// Square start caps on the preview pen and the stored-link pen.
			penNew.StartCap = LineCap.Square;
			penCurrent.StartCap =  LineCap.Square;

			oSignInfoList = new System.Collections.Generic.List<TP_library.Data.SignInfo>();
			// The watcher is reached through its type rather than through this form, so it can
			// outlive the form; the matching unsubscription is in FreeResources.
			TP_library.Service.PSController.oWatcher.SignLeavePlaceEvent += new TP_library.Service.SignLeavePlaceEventHandler(SignLeavePlaceEventHandler_);
			TP_library.Service.PSController.oWatcher.SignArriveToPlaceEvent += new TP_library.Service.SignArriveToPlaceEventHandler(SignArriveToPlaceEventHandler_);
		}
         /// <summary>
         /// Detaches both watcher handlers. Removing with a fresh delegate works because delegates
         /// compare equal when target and method match.
         /// </summary>
         private void FreeResources()
        {
            TP_library.Service.PSController.oWatcher.SignLeavePlaceEvent -= new TP_library.Service.SignLeavePlaceEventHandler(SignLeavePlaceEventHandler_);
            TP_library.Service.PSController.oWatcher.SignArriveToPlaceEvent -= new TP_library.Service.SignArriveToPlaceEventHandler(SignArriveToPlaceEventHandler_);
        }
        /// <summary>
        /// Unsubscribes before the window handle goes away, so the watcher stops calling handlers
        /// that reach into controls of a destroyed window.
        /// </summary>
        protected override void DestroyHandle()
        {
            FreeResources();
            base.DestroyHandle();
        }
		/// <summary>
		/// Standard dispose pattern: designer components are released only on explicit disposal,
		/// and the base form always runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pridajMiestoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pridajPrechodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pridajMiestoToolStripMenuItem,
            this.pridajPrechodToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ShowImageMargin = false;
			this.contextMenuStrip1.Size = new System.Drawing.Size(124, 48);
			// 
			// pridajMiestoToolStripMenuItem
			// 
			this.pridajMiestoToolStripMenuItem.Name = "pridajMiestoToolStripMenuItem";
			this.pridajMiestoToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.pridajMiestoToolStripMenuItem.Text = "Pridaj Miesto";
			this.pridajMiestoToolStripMenuItem.Click += new System.EventHandler(this.pridajMiestoToolStripMenuItem_Click);
			// 
			// pridajPrechodToolStripMenuItem
			// 
			this.pridajPrechodToolStripMenuItem.Name = "pridajPrechodToolStripMenuItem";
			this.pridajPrechodToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.pridajPrechodToolStripMenuItem.Text = "Pridaj Prechod";
			this.pridajPrechodToolStripMenuItem.Click += new System.EventHandler(this.pridajPrechodToolStripMenuItem_Click);
			// 
			// Form2
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form2";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.TransparencyKey = System.Drawing.Color.Transparent;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseDoubleClick);
			this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.Form2_ControlAdded);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseClick);
			this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.Form2_ControlAdded);
			this.MouseEnter += new System.EventHandler(this.Form2_MouseEnter);
			this.Activated += new System.EventHandler(this.Form2_Activated);
			this.Click += new System.EventHandler(this.Form2_Click);
			this.MouseLeave += new System.EventHandler(this.Form2_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseMove);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Right-click menu of the chart; its two items add a place or a transition at the last
        /// mouse position.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem pridajMiestoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pridajPrechodToolStripMenuItem;
		// Data starts here
		// Available numbers for path and vertex count
		public int id_num;
		/// <summary>
		/// Starting value for agent ids; GenerateGui later looks up agents 100, 101 and 102.
		/// </summary>
		public int sign_num = 100;
		/// <summary>
		/// Pool of straight line segments, stored in unzoomed coordinates; only the first
		/// links_count entries are live.
		/// </summary>
		public Links[] linksPool;

		// counts of used
		public int links_count;
		/// <summary>
		/// Display scale. Stored coordinates are multiplied by it for drawing and screen
		/// coordinates divided by it before storing, so a value of 2 draws a stored x of 50 at
		/// pixel 100.
		/// </summary>
		public float zoomed = 1f;
		// saved controll
		public bool saved = true;

		// sim settings
		public bool quickPaths;
		/// <summary>
		/// Simulation options kept on the form for other code to read; nothing in this form reads
		/// them.
		/// </summary>
		public bool stepSim;
		public bool pausedSim;

		/// <summary>
		/// Tooltip for the empty chart area, set up on mouse enter and cleared on mouse leave.
		/// </summary>
		ToolTip toolInfo = new ToolTip();

		// Data ends here
		// View settings
		public bool viewIDs = true;
		/// <summary>
		/// View options, both on by default.
		/// </summary>
		public bool viewTransLength = true;

		// Labels mouse holder
		public int movedx, movedy;
		/// <summary>
		/// Last mouse position inside the form in screen pixels; the context menu items place new
		/// objects there.
		/// </summary>
		private int mousePosX, mousePosY;

		// Repaint speed properities
		public bool painting;
		/// <summary>
		/// Endpoints of the line being drawn. PaintLink sets the source and AddLink sets the
		/// destination; GenerateGui assigns them directly.
		/// </summary>
		public MiestoUControl miestoSource;
		public MiestoUControl miestoDestin;
		public PrechodUControl prechodSource;
		public PrechodUControl prechodDestin;
		/// <summary>
		/// True when the line being drawn starts at a place, false when it starts at a transition.
		/// </summary>
		public bool linka_z;
		/// <summary>
		/// Current mouse end of the rubber-band line is paintX and paintY; its fixed start is in
		/// movedx and movedy.
		/// </summary>
		public int oldX, oldY, paintX, paintY;
		/// <summary>
		/// Paint surface of the current OnPaint call; the parameterless Redraw and ViewSets use it,
		/// so they are valid only inside a paint.
		/// </summary>
		Graphics graph1;
		/// <summary>
		/// penCurrent draws stored links, penNew draws the line being dragged.
		/// </summary>
		Pen penCurrent = new Pen(Color.Black, 1.5f);
		Pen penSTA = new Pen(Color.DarkRed, 3f);
		Pen penNew = new Pen(Color.Black, 2f);

		/// <summary>
		/// Next link id; AddLink stamps it on both the pool entry and the source control, then
		/// increments it.
		/// </summary>
		public int ln_num;

		#region Vozici
		/// <summary>
		/// Agents known to this chart; looked up by sign id or destination and written to the Signs
		/// section on save.
		/// </summary>
		public System.Collections.Generic.List<TP_library.Data.SignInfo> oSignInfoList;
		#endregion // Vozici

		/// <summary>
		/// Runs when an agent leaves a place: the place becomes free and the transition it entered
		/// becomes busy, both labels are refreshed, and the parent logs the event.
		/// </summary>
		public void SignLeavePlaceEventHandler_(int iPlaceId, int iSignGoViaTransitId, int iSignId)
		{
			MiestoUControl oMiestoUControl = this.GetMiestobyID(iPlaceId);
			oMiestoUControl.occupied = false;
			oMiestoUControl.UpdateLabelSize();

			PrechodUControl oPrechodUControl = this.GetPrechodbyID(iSignGoViaTransitId);
			oPrechodUControl.occupied = true;
			oPrechodUControl.UpdateLabelSize();
			// The watcher may report a transition's reverse twin, such as 1500 for control 15;
			// dividing by 100 makes the log show the control's number.
			if (iSignGoViaTransitId == oPrechodUControl.ID * 100)
				iSignGoViaTransitId /= 100;
			// The log text is put into the parent's simlog_text field first, and WriteLogItem then
			// uses it.
			Form1 mf = (Form1)this.MdiParent;
			mf.simlog_text = "V čase " + mf.simstep + ":" + "Spustený prechod " + iSignGoViaTransitId.ToString() + "" + "* z miesta " + iPlaceId.ToString() + " AGV " + iSignId.ToString();
			mf.WriteLogItem();
			// Setting the watcher's refresh wait handle releases whatever waits on it, after the
			// GUI state has been updated.
			TP_library.Service.PSController.oWatcher.GuiRefreshWaitHandler.Set();
		}
		/// <summary>
		/// Mirror of the leave handler: the place the agent reaches becomes occupied, the
		/// transition it used becomes free, and the arrival is logged.
		/// </summary>
		public void SignArriveToPlaceEventHandler_(int iSignArrivedToPlaceId, int iTransitId, int iSignId)
		{

			MiestoUControl oMiestoUControl = this.GetMiestobyID(iSignArrivedToPlaceId);
			oMiestoUControl.occupied = true;
			oMiestoUControl.UpdateLabelSize();
			
			PrechodUControl oPrechodUControl = this.GetPrechodbyID(iTransitId);
			oPrechodUControl.occupied = false;
			oPrechodUControl.UpdateLabelSize();
			// Maps a reverse-twin transit id back to the control's number for the log, for example
			// 2400 becomes 24.
			if(iTransitId == oPrechodUControl.ID * 100)
				iTransitId /= 100;
			Form1 mf = (Form1)this.MdiParent;
			mf.simlog_text = "V čase " + mf.simstep+ ":" +"Do miesta " + iSignArrivedToPlaceId.ToString() + " cez prechod " + iTransitId.ToString() + " dorazilo AGV " + iSignId.ToString();
			mf.WriteLogItem();
			TP_library.Service.PSController.oWatcher.GuiRefreshWaitHandler.Set();
		}

		#region OnPaint etc.
		/// <summary>
		/// Paints the rubber-band line first while a link is being drawn, then every stored link
		/// and the legend box.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			
			// Stored for Redraw and ViewSets, which draw on this surface without taking it as a
			// parameter.
			graph1 = e.Graphics;
			graph1.SmoothingMode = SmoothingMode.AntiAlias;
			// Paint high speed line
			if (painting) {
				// Preview line from the drag start to the last mouse position seen by
				// Form2_MouseMove.
				graph1.DrawLine(penNew, movedx, movedy, paintX, paintY);
			}

			Redraw();
			ViewSets();
		}

		/// <summary>
		/// Draws each live link scaled by zoomed. It needs graph1 from the current OnPaint, so call
		/// Invalidate rather than calling this directly.
		/// </summary>
		public void Redraw() {
			for (int i=0; i < links_count; i++) {
				// A link stored at (100, 40) is drawn at (150, 60) when zoomed is 1.5.
				PointF pk1 = new PointF(linksPool[i].end1x * zoomed, linksPool[i].end1y * zoomed);
				PointF pk2 = new PointF(linksPool[i].end2x * zoomed, linksPool[i].end2y * zoomed);
				graph1.DrawLine(penCurrent, pk1, pk2);
			}
		}

		/// <summary>
		/// Draws the fixed legend in the top-left corner: a 65 by 50 gray box with a blue ID swatch
		/// and a red Length swatch. The fonts scale with zoomed and are disposed after every paint.
		/// </summary>
		private void ViewSets() {
			Font fontHeading = new Font("Times New Roman", 11 * zoomed, FontStyle.Underline);
			Font fontLeftRight = new Font("Times New Roman", 9 * zoomed, FontStyle.Regular);
			Brush blackBrush = Brushes.Black;
			Brush blueBrush = Brushes.DodgerBlue;
			Brush redBrush = Brushes.Red;
			Brush bcgBrush = Brushes.LightGray;

			Pen blackPen = new Pen(blackBrush);
			// The outline and the fill use the same rectangle, so the fill is drawn over the
			// outline's pixels.
			graph1.DrawRectangle(blackPen, 1, 1, 65, 50);
			graph1.FillRectangle(bcgBrush, 1, 1, 65, 50);
			graph1.DrawString("Key:", fontHeading, blackBrush, new PointF(2,2));

			graph1.DrawRectangle(blackPen, 8, 24, 5, 5);
			graph1.FillRectangle(blueBrush, 8, 24, 5, 5);
			graph1.DrawString("ID", fontLeftRight, blueBrush, new PointF(20, 19));

			graph1.DrawRectangle(blackPen, 8, 39, 5, 5);
			graph1.FillRectangle(redBrush, 8, 39, 5, 5);
			graph1.DrawString("Length", fontLeftRight, redBrush, new PointF(20, 34));
			// Fonts and the pen made in this call are disposed here; the stock brushes are shared
			// and left alone.
			fontHeading.Dispose();
			fontLeftRight.Dispose();
			blackPen.Dispose();
		}
		#endregion
		#region Modification function
		/// <summary>
		/// Moves one end of every link carrying linkID by a screen delta and repaints only that
		/// route's area. strana true moves end1, false moves end2.
		/// </summary>
		public void Redraw(int swX, int swY, int linkID, bool strana) {
			// Record current dimensions of the route
			float minX = 9999, maxX = 0, minY = 9999, maxY = 0;

			// The extents are read before each endpoint is shifted, so the invalidated box covers
			// where the route was.
			for (int i=0; i < links_count; i++) {
				if (linksPool[i].linkID == linkID) {
					if (linksPool[i].end1x < minX)	minX = linksPool[i].end1x;
					if (linksPool[i].end2x < minX)	minX = linksPool[i].end2x;
					if (linksPool[i].end1x > maxX)	maxX = linksPool[i].end1x;
					if (linksPool[i].end2x > maxX)	maxX = linksPool[i].end2x;
					if (linksPool[i].end1y < minY)	minY = linksPool[i].end1y;
					if (linksPool[i].end2y < minY)	minY = linksPool[i].end2y;
					if (linksPool[i].end1y > maxY)	maxY = linksPool[i].end1y;
					if (linksPool[i].end2y > maxY)	maxY = linksPool[i].end2y;

					// Update coord of individual links changed to bottom left
					if (strana == true) {
						// The screen delta is converted to stored units: a delta of 10 at zoom 2
						// moves the end by 5.
						linksPool[i].end1x = linksPool[i].end1x  +  swX / zoomed;
						linksPool[i].end1y = linksPool[i].end1y  +  swY / zoomed;
					}
					// Update coord of individual links changed from top right
					else if (strana == false) {
						// Same shift applied to the second end.
						linksPool[i].end2x = linksPool[i].end2x  +  swX / zoomed;
						linksPool[i].end2y = linksPool[i].end2y  +  swY / zoomed;
					}
					else {
						MessageBox.Show("Chyba pri zmene polohy linky - nie je mozno zistit povodcu");
					}
				}
			}
			// New dimensions of the route
			PointF[] om = new PointF[4];
			// The box is padded by 20 stored units on each side and then scaled. With ends (100,
			// 50) and (200, 80) at zoom 1, the corners run from (80, 30) to (220, 100).
			om[0] = new PointF((minX - 20) * zoomed, (minY - 20) * zoomed);
			om[1] = new PointF((minX - 20) * zoomed, (maxY + 20) * zoomed);
			om[2] = new PointF((maxX + 20) * zoomed, (maxY + 20) * zoomed);
			om[3] = new PointF((maxX + 20) * zoomed, (minY - 20) * zoomed);
			// The four type bytes of 1 mark every point as a line point, so the path is the padded
			// rectangle.
			GraphicsPath path = new GraphicsPath(om, new byte[] {1,1,1,1});
			Region region = new Region(path);
			Invalidate(region);
			region.Dispose();
			path.Dispose();
			// Update forces the invalidated area to repaint now instead of waiting for the message
			// loop.
			Update();
		}
		/// <summary>
		/// Like the Redraw overload above, but swX and swY are an absolute screen position for the
		/// chosen end, not a delta, and the whole form is repainted.
		/// </summary>
		public void RedrawRotate(int swX, int swY, int linkID, bool strana) {
			for (int i=0; i < links_count; i++) {
				if (linksPool[i].linkID == linkID) {
					// Update coord of individual links changed to bottom left
					if (strana == true) {
						// An end placed at screen point (300, 120) at zoom 1.5 is stored as (200,
						// 80).
						linksPool[i].end1x = swX / zoomed;
						linksPool[i].end1y = swY / zoomed;
					}
					// Update coord of individual links changed fomr top right
					else if (strana == false) {
						linksPool[i].end2x = swX / zoomed;
						linksPool[i].end2y = swY / zoomed;
					}
					else {
						MessageBox.Show("Chyba pri zmene polohy linky - nie je mozno zistit povodcu");
					}
				}
			}
			// Repaints the whole client area at once.
			Invalidate();
			Update();
		}
		/// <summary>
		/// Ends a line that started at a transition: PaintLink must have set prechodSource and the
		/// start point before this runs. The source control records the link, then a pool entry is
		/// filled in stored units and the new place is shown in the parent's info view.
		/// </summary>
		public void AddLink(int x, int y, MiestoUControl swPointer) {
			painting = false;
			// Keeps links_count at 498 or less, so RemoveLink's read of slot j+1 stays inside the
			// 500-entry pool.
			if (links_count < MAX_LINKS-2) {
				miestoDestin = swPointer;
				// Hands ln_num to the source control so the link and its control share an id;
				// ln_num is incremented only after the pool entry is written.
				prechodSource.SaveDrawedLink(miestoDestin, ln_num);

				// The start is the screen point saved by PaintLink, so it is divided by zoomed
				// just like the end point.
				linksPool[links_count].end1x = movedx / zoomed;
				linksPool[links_count].end1y = movedy / zoomed;
				linksPool[links_count].end2x = x / zoomed;
				linksPool[links_count].end2y = y / zoomed;
				linksPool[links_count].linkID = ln_num;



				// The id and count are advanced only after a successful store; a refused link
				// changes neither.
				ln_num++;
				links_count++;
				// show info
				ShowInfo(miestoDestin);
				Invalidate();
				Update();
			} else
				MessageBox.Show("Maximum number of possible paths reached.", "Add Link",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}
		/// <summary>
		/// Ends a line that started at a place, with the transition as destination. Apart from the
		/// roles being swapped it works like the place overload.
		/// </summary>
		public void AddLink(int x, int y, PrechodUControl swPointer) {
			painting = false;
			if (links_count < MAX_LINKS-2) {
				prechodDestin = swPointer;
				// miestoSource comes from PaintLink on the place; the link id is stored on that
				// place.
				miestoSource.SaveDrawedLink(prechodDestin, ln_num);

				linksPool[links_count].end1x = movedx / zoomed;
				linksPool[links_count].end1y = movedy / zoomed;
				linksPool[links_count].end2x = x / zoomed;
				linksPool[links_count].end2y = y / zoomed;
				linksPool[links_count].linkID = ln_num;

				ln_num++;
				links_count++;
				// show info
				ShowInfo(prechodDestin);
				Invalidate();
				Update();
			} else
				MessageBox.Show("Maximum number of possible paths reached.", "Add Link",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// Deletes each pool entry with this link id by shifting the later entries down one slot
		/// and reducing links_count. Only the arrays in this form change; the controls keep their
		/// own link records.
		/// </summary>
		public void RemoveLink(int linkid) {
			for (int i=0; i < links_count; i++) {
				if (linksPool[i].linkID == linkid) {
					// Move all links one down from the destroyed link
					for (int j=i; j<links_count; j++) {
						// At j equal to links_count this reads the first unused slot, which is
						// within the pool because links_count is at most 498.
						linksPool[j].end1x = linksPool[j+1].end1x;
						linksPool[j].end1y = linksPool[j+1].end1y;
						linksPool[j].end2x = linksPool[j+1].end2x;
						linksPool[j].end2y = linksPool[j+1].end2y;
						linksPool[j].linkID = linksPool[j+1].linkID;
					}
					// The count shrinks once per removed entry, so a route made of several entries
					// with the same id loses each of them.
					links_count--;
				}
			}
		}

		/// <summary>
		/// Starts a line at a place: stores the start point and the source, and turns on painting
		/// so MouseMove and OnPaint draw the preview.
		/// </summary>
		public void PaintLink(int x, int y, MiestoUControl swPointer) {
			movedy = y;
			movedx = x;
			painting = true;
			linka_z = true; // vedie z miesta
			miestoSource = swPointer;
		}
		/// <summary>
		/// Starts a line at a transition; AddLink(x, y, MiestoUControl) later reads prechodSource.
		/// </summary>
		public void PaintLink(int x, int y, PrechodUControl swPointer) {
			movedy = y;
			movedx = x;
			painting = true;
			linka_z = false; // vedie z prechodu
			prechodSource = swPointer;
		}
		/// <summary>
		/// Draws the preview line straight onto a temporary Graphics after clearing the whole
		/// surface. Nothing drawn this way is kept, so the next OnPaint paints over it.
		/// </summary>
		public void PaintLink(int mx, int my) {
			Invalidate(new Rectangle(movedx,movedy, mx,my));
			Update();

			// CreateGraphics returns a new object on each call, so it is disposed here.
			Graphics gg = CreateGraphics();
			gg.Clear(BackColor);
			gg.SmoothingMode = SmoothingMode.AntiAlias;
			gg.DrawLine(penNew, movedx, movedy, mx, my);
			gg.Dispose();
		}
		#endregion
		#region AddVec / AddControl
		/// <summary>
		/// Places a new place control at Location and registers a matching model Place. Both use
		/// the current id_num, which AddVec increments afterwards, so control and model share one
		/// id.
		/// </summary>
		public void AddControl(MiestoUControl aControl, Point Location, int TabIndex, string strName) {
			// The id is also the place's name in the model, for example place 7 is named "7".
			TP_library.Business.Place oPlace = new TP_library.Business.Place(this.id_num.ToString(), this.id_num);
			TP_library.Data.TreeData.AddPlace(oPlace);

			aControl.Name = strName;
			// Setting Parent already adds the control to this form's Controls; the later
			// Controls.Add targets the same parent.
			aControl.Parent = this;
			aControl.Location = Location;
			aControl.TabIndex = TabIndex;
			// Places are 38 by 38 units scaled by zoomed, so 57 pixels at zoom 1.5.
			aControl.Width = (int)(38*zoomed);
			aControl.Height = (int)(38*zoomed);
			aControl.BackgroundImage = TP.Properties.Resources.miesto;
			aControl.ID = id_num;

			// The control is hidden and shown again after it is set up.
			aControl.Visible = false;
			aControl.Visible = true;

			aControl.UpdateLabel();
			aControl.UpdateLabelSize();
			// Adding a child fires ControlAdded, which marks the chart unsaved.
			Controls.Add(aControl);
		}
		/// <summary>
		/// Places a transition control and registers two model transits for it, one for each
		/// direction, before setting it up the same way as a place.
		/// </summary>
		public void AddControl(PrechodUControl aControl, Point Location, int TabIndex, string strName) {
			// Vytvoriť prechod s ID aControl.ID
			TP_library.Business.Transit oTransit = new TP_library.Business.Transit(id_num, 1);
			TP_library.Data.TreeData.AddTransit(oTransit);
			// Every transition control owns two model transits, one per direction: id_num and
			// id_num*100, e.g. 16 and 1600. GetPrechodbyID relies on ids above 1000 being such
			// twins, which holds only while id_num stays up to 1000.
			oTransit = new TP_library.Business.Transit(id_num * 100, 1);
			// The second transit is the reverse twin that GetPrechodbyID and the watcher handlers
			// map back to this control.
			TP_library.Data.TreeData.AddTransit(oTransit);

			aControl.Name = strName;
			aControl.Parent = this;
			aControl.Location = Location;
			aControl.TabIndex = TabIndex;
			// Transitions are 20 units wide and 38 high before scaling.
			aControl.Width = (int)(20*zoomed);
			aControl.Height = (int)(38*zoomed);
			aControl.BackgroundImage = TP.Properties.Resources.prechod;
			aControl.ID = id_num;
			aControl.occupied = false;

			aControl.Visible = false;
			aControl.Visible = true;
			
			aControl.UpdateLabel();
			aControl.UpdateLabelSize();
			Controls.Add(aControl);
		}
		/// <summary>
		/// Adds a place when typ is true and a transition when false, centered on the given screen
		/// point, and then takes the next id.
		/// </summary>
		public void AddVec(int corX, int corY, bool typ) {

			// The status line of the parent shows what was added and to which chart.
			Form1 mf = (Form1) MdiParent;
			if (typ == true) {
				mf.toolStripStatusLabel1.Text = "Nové miesto pridané v: " + Name;

				// The offset of half the size centers the place: a click at x 47 with zoom 1 gives
				// a left edge of 28.
				this.AddControl(new MiestoUControl(), new Point((int)(corX - 19*zoomed), (int)(corY - 19*zoomed)), 0, "Control");
				
				// Places and transitions share one counter, so ids are unique across both kinds.
				id_num++;
			}
			if (typ == false) {
				mf.toolStripStatusLabel1.Text = "Nový prechod pridaný v: " + Name;

				this.AddControl(new PrechodUControl(), new Point((int)(corX - 10*zoomed), (int)(corY - 19*zoomed)), 0, "Control");
				
				id_num++;
			}
		}
		/// <summary>
		/// Builds a fixed sample net: 14 places and 16 transitions, each transition linked to two
		/// places, then transit lengths, three agents and their destinations. Every later step
		/// finds objects by the ids handed out here, so call it on an empty chart only.
		/// </summary>
		public void GenerateGui () {
			id_num++; // Id of points counter goes from 1
			// Add places - GUI
			AddVec(47, 205, true);	// M 1
			// With id_num starting at 0 and raised to 1 above, the places get ids 1 to 14 in call
			// order.
			AddVec(187, 205, true); // M 2
			AddVec(300, 20, true);  // M 3
			AddVec(300, 125, true); // M 4
			AddVec(420, 205, true); // M 5
			AddVec(605, 205, true); // M 6
			AddVec(759, 205, true); // M 7
			AddVec(300, 308, true); // M 8
			AddVec(187, 368, true); // M 9
			AddVec(420, 368, true); // M 10
			AddVec(187, 490, true); // M 11
			AddVec(420, 490, true); // M 12
			AddVec(601, 490, true); // M 13
			AddVec(187, 610, true); // M 14
			// Add transitions - GUI
			AddVec(109, 205, false); // P 15
			// Transitions continue the same counter, so they get ids 15 to 30.
			AddVec(253, 158, false); // P 16
			AddVec(300, 80, false);  // P 17
			AddVec(187,277, false);  // P 18
			AddVec(299, 205, false); // P 19
			AddVec(462, 169, false); // P 20
			AddVec(501, 205, false); // P 21
			AddVec(684, 205, false); // P 22
			AddVec(360, 262, false); // P 23
			AddVec(240, 335, false); // P 24
			AddVec(420, 301, false); // P 25
			AddVec(187, 430, false); // P 26
			AddVec(420, 430, false); // P 27
			AddVec(311, 490, false); // P 28
			AddVec(187, 555, false); // P 29
			AddVec(528, 490, false); // P 30
			// create links
			PrechodUControl p1 = GetPrechodbyID(15);
			// Each block repeats what a user does: choose a transition, start a path from it,
			// click the first place, then start again and click the second place. The handlers get
			// null event arguments.
			MiestoUControl m1 = GetMiestobyID(1);
			MiestoUControl m2 = GetMiestobyID(2);
			// painting and linka_z are set directly so the controls' handlers behave as though a
			// path from a transition is being dragged.
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			// Starting the path goes through the transition's own menu handler, which works with
			// this form's drawing state.
			p1.Menu_addPath_Click(p1, null);
			// The click on the place completes the link; place 1 is the first end of transition
			// 15.
			m1.MiestoUControl_MouseClick(m1, null);
			// The second end uses the same source transition with a new destination.
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(16);
			m1 = GetMiestobyID(2);
			m2 = GetMiestobyID(4);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(17);
			m1 = GetMiestobyID(3);
			m2 = GetMiestobyID(4);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// Transition 17 is turned to match its two places, which lie one above the other.
			p1.RotateImage();
			// ----
			p1 = GetPrechodbyID(18);
			m1 = GetMiestobyID(2);
			m2 = GetMiestobyID(9);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			p1.RotateImage();
			// ----
			p1 = GetPrechodbyID(19);
			m1 = GetMiestobyID(2);
			m2 = GetMiestobyID(5);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(20);
			m1 = GetMiestobyID(6);
			m2 = GetMiestobyID(4);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(21);
			m1 = GetMiestobyID(5);
			m2 = GetMiestobyID(6);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(22);
			m1 = GetMiestobyID(6);
			m2 = GetMiestobyID(7);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(23);
			m1 = GetMiestobyID(8);
			m2 = GetMiestobyID(5);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(24);
			m1 = GetMiestobyID(9);
			m2 = GetMiestobyID(8);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(25);
			m1 = GetMiestobyID(5);
			m2 = GetMiestobyID(10);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			p1.RotateImage();
			// ----
			p1 = GetPrechodbyID(26);
			m1 = GetMiestobyID(9);
			m2 = GetMiestobyID(11);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			p1.RotateImage();
			// ----
			p1 = GetPrechodbyID(27);
			m1 = GetMiestobyID(10);
			m2 = GetMiestobyID(12);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			p1.RotateImage();
			// ----
			p1 = GetPrechodbyID(28);
			m1 = GetMiestobyID(11);
			m2 = GetMiestobyID(12);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// ----
			p1 = GetPrechodbyID(29);
			m1 = GetMiestobyID(11);
			m2 = GetMiestobyID(14);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			p1.RotateImage();
			// ----
			p1 = GetPrechodbyID(30);
			m1 = GetMiestobyID(12);
			m2 = GetMiestobyID(13);
			painting = true;
			linka_z = false;
			prechodSource = p1;
			miestoDestin = m1;
			p1.Menu_addPath_Click(p1, null);
			m1.MiestoUControl_MouseClick(m1, null);
			miestoDestin = m2;
			p1.Menu_addPath_Click(p1, null);
			m2.MiestoUControl_MouseClick(m2, null);
			// # links
			painting = false;

			// Set prechodov dlzky
			TP_library.Business.Transit oTransit = TP_library.Data.TreeData.GetTransit(15);
			// Both directions of each transition get the same length: 15 and 1500 get 1, 16 and
			// 1600 get 5, and so on up to 30 and 3000.
			oTransit.Length = 1;
			oTransit = TP_library.Data.TreeData.GetTransit(1500);
			oTransit.Length = 1;
			oTransit = TP_library.Data.TreeData.GetTransit(16);
			oTransit.Length = 5;
			oTransit = TP_library.Data.TreeData.GetTransit(1600);
			oTransit.Length = 5;
			oTransit = TP_library.Data.TreeData.GetTransit(16);
			oTransit.Length = 5;
			oTransit = TP_library.Data.TreeData.GetTransit(1600);
			oTransit.Length = 5;
			oTransit = TP_library.Data.TreeData.GetTransit(17);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(1700);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(18);
			oTransit.Length = 8;
			oTransit = TP_library.Data.TreeData.GetTransit(1800);
			oTransit.Length = 8;
			oTransit = TP_library.Data.TreeData.GetTransit(19);
			oTransit.Length = 6;
			oTransit = TP_library.Data.TreeData.GetTransit(1900);
			oTransit.Length = 6;
			oTransit = TP_library.Data.TreeData.GetTransit(20);
			oTransit.Length = 20;
			oTransit = TP_library.Data.TreeData.GetTransit(2000);
			oTransit.Length = 20;
			oTransit = TP_library.Data.TreeData.GetTransit(21);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(2100);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(22);
			oTransit.Length = 3;
			oTransit = TP_library.Data.TreeData.GetTransit(2200);
			oTransit.Length = 3;
			oTransit = TP_library.Data.TreeData.GetTransit(23);
			oTransit.Length = 6;
			oTransit = TP_library.Data.TreeData.GetTransit(2300);
			oTransit.Length = 6;
			oTransit = TP_library.Data.TreeData.GetTransit(24);
			oTransit.Length = 10;
			oTransit = TP_library.Data.TreeData.GetTransit(2400);
			oTransit.Length = 10;
			oTransit = TP_library.Data.TreeData.GetTransit(25);
			oTransit.Length = 3;
			oTransit = TP_library.Data.TreeData.GetTransit(2500);
			oTransit.Length = 3;
			oTransit = TP_library.Data.TreeData.GetTransit(26);
			oTransit.Length = 4;
			oTransit = TP_library.Data.TreeData.GetTransit(2600);
			oTransit.Length = 4;
			oTransit = TP_library.Data.TreeData.GetTransit(27);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(2700);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(28);
			oTransit.Length = 5;
			oTransit = TP_library.Data.TreeData.GetTransit(2800);
			oTransit.Length = 5;
			oTransit = TP_library.Data.TreeData.GetTransit(29);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(2900);
			oTransit.Length = 2;
			oTransit = TP_library.Data.TreeData.GetTransit(30);
			oTransit.Length = 4;
			oTransit = TP_library.Data.TreeData.GetTransit(3000);
			oTransit.Length = 4;
			// Update prechody
			foreach (System.Windows.Forms.Control c in this.Controls)
			{
				// Labels are refreshed so the new lengths show on the transition controls.
				if (c is PrechodUControl)
				{
					PrechodUControl oPU = (PrechodUControl)c;
					oPU.UpdateLabel();
				}
			}
			// Pridat vozikov
			this.GetMiestobyID(1).Menu_addAGV_Click(this.GetMiestobyID(1),null);
			// Agents are added through the places' own menu handler, on places 1, 7 and 14, and
			// each place's label is resized afterwards.
			this.GetMiestobyID(1).UpdateLabelSize();
			this.GetMiestobyID(7).Menu_addAGV_Click(this.GetMiestobyID(7),null);
			this.GetMiestobyID(7).UpdateLabelSize();
			this.GetMiestobyID(14).Menu_addAGV_Click(this.GetMiestobyID(14), null);
			this.GetMiestobyID(14).UpdateLabelSize();

			// Nastavit cisla destinacie
			this.GetVozikbyID(100).DestinationPlaceId = 13;
			// Destinations by agent id: 100 goes to place 13, 101 to place 3, 102 to place 5.
			// GetVozikbyID throws if any of these ids is missing from oSignInfoList.
			this.GetVozikbyID(101).DestinationPlaceId = 3;
			this.GetVozikbyID(102).DestinationPlaceId = 5;

		}
		#endregion
		/// <summary>
		/// Returns the first agent with this sign id and throws when none matches, unlike
		/// GetVozikByDest, which returns null.
		/// </summary>
		public TP_library.Data.SignInfo GetVozikbyID(int id) {
			foreach (TP_library.Data.SignInfo oSI in this.oSignInfoList)
			{
				if (oSI.SignId == id)
					return oSI;
			}
			// Lookup failure is reported as a general Exception carrying only the message.
			throw new Exception("taku gulu som nenasiel");
		}

		#region GetXbyID
		/// <summary>
		/// Linear search over the child controls for a place with this id; throws when it is
		/// absent.
		/// </summary>
		public MiestoUControl GetMiestobyID(int id) {
			foreach (Control c in Controls) {
				if (c is MiestoUControl) {
					MiestoUControl m = (MiestoUControl)c;
					if (id == m.ID)	return m;
				}
			}
			// Callers such as the watcher handlers get no null and have to handle the exception
			// themselves.
			throw new Exception("nenasiel som ziadne miesto s id " + id);
		}

		/// <summary>
		/// Finds the transition control for either direction's id; throws when none matches.
		/// </summary>
		public PrechodUControl GetPrechodbyID(int id) {
			// Transit ids above 1000 are the reverse-direction twin created as id*100 in
			// AddControl; dividing by 100 maps e.g. 1500 back to 15 so both directions resolve to
			// the same control. The twin of an id up to 10 (at most 1000) is matched as ID*100.
			if(id > 1000)
				id /= 100;
			foreach (Control c in Controls) {
				if (c is PrechodUControl) {
					PrechodUControl p = (PrechodUControl)c;
					if (id == p.ID || id == p.ID * 100)	return p;
				}
			}
			throw new Exception("nenasiel som ziadny prechod s id " + id);
		}
		#endregion

		/// <summary>
		/// Sends every agent with this id back to where it started by making its destination its
		/// source place.
		/// </summary>
		public void ChangeVozikByID(int id)
		{
			foreach (TP_library.Data.SignInfo oSI in this.oSignInfoList)
			{
				if (oSI.SignId == id)
				{
					oSI.DestinationPlaceId = oSI.SourcePlaceId;
				}
			}

		}
		/// <summary>
		/// Removes the first agent with this id. The break is required, because a List must not be
		/// changed while a foreach is walking it and the next step would throw.
		/// </summary>
		public void RemoveVozikByID(int id)
		{
			foreach (TP_library.Data.SignInfo oSI in this.oSignInfoList)
			{
				if (oSI.SignId == id)
				{
					// Only one entry is removed even if several share the id.
					this.oSignInfoList.Remove(oSI);
					break;
				}
			}
		}

		/// <summary>
		/// Returns the first agent bound for this place, or null if there is none.
		/// </summary>
		public TP_library.Data.SignInfo GetVozikByDest(int id)
		{
			foreach (TP_library.Data.SignInfo oSI in oSignInfoList)
			{
				if (oSI.DestinationPlaceId == id)
				{
					return oSI;
				}
			}
			// null here means that no agent is headed to this place.
			return null;
		}

		#region toolInfo
		/// <summary>
		/// Shows the pointer position in stored units on the parent's status bar and keeps the
		/// preview line following the mouse while a link is being drawn.
		/// </summary>
		public void Form2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Check whether it is within editing space
			if (e.X >= 0 && e.X <= Size.Width && e.Y >= 0 && e.Y <= Size.Height) {
				// The bounds test uses the size of the whole form, border included, against client
				// coordinates.
				Form1 mf = (Form1) MdiParent;
				// Displayed coordinates are unzoomed, so pixel (300, 150) at zoom 1.5 reads
				// "200:100".
				mf.toolStripStatusLabel2.Text = (int)(e.X/zoomed) +":"+ (int)(e.Y/zoomed);  // XY coords

				mousePosX = e.X;
				mousePosY = e.Y;
				// Invalidate comes before the new end point is stored, but the repaint only runs
				// at Update, so OnPaint already sees paintX and paintY.
				if (painting) {
					// A line needs a second control to end on; with one or no child the drag is
					// cancelled with a message.
					if (Controls.Count > 1) {
						Invalidate();
						paintX = e.X;
						paintY = e.Y;
						Update();
					} else {
						// The message box appears on every mouse move until painting is cleared on
						// the next line.
						MessageBox.Show("There is no thing to connect to !", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Stop);
						painting = false;
					}
				}
			} else {
				// Outside the form area the coordinate field shows only a colon.
				Form1 mf = (Form1) MdiParent;
				mf.toolStripStatusLabel2.Text = ":";  // empty coords
			}
		}
		/// <summary>
		/// Clears the coordinates and removes the tooltip when the pointer leaves the chart.
		/// </summary>
		private void Form2_MouseLeave(object sender, System.EventArgs e) {
			Form1 mf = (Form1) MdiParent;
			mf.toolStripStatusLabel2.Text = " ";  // empty coords
			// RemoveAll takes away the tooltip text set in Form2_MouseEnter, which sets it again
			// on the next enter.
			toolInfo.RemoveAll();
		}
		/// <summary>
		/// The tooltip is reconfigured on every entry; it appears after one second without fading
		/// or animation.
		/// </summary>
		private void Form2_MouseEnter(object sender, System.EventArgs e) {
			toolInfo.UseFading = false;
			toolInfo.UseAnimation = false;
			toolInfo.IsBalloon = false;
			toolInfo.InitialDelay = 1000;
			toolInfo.ReshowDelay = 500;
			// The hint is bound to the form itself, so child controls do not show it.
			toolInfo.SetToolTip(this, "To Quick-Add object Right-Click here.");
		}
		#endregion

		/// <summary>
		/// Wired to both ControlAdded and ControlRemoved: the first change after a save adds the
		/// unsaved marker "*" to the title once.
		/// </summary>
		private void Form2_ControlAdded(object sender, ControlEventArgs e) {
			if (saved) {
				saved = false;
				this.Text += @"*";
			}
		}
		/// <summary>
		/// A click on empty space cancels a line being drawn, repaints to erase the preview, and
		/// marks the chart unsaved.
		/// </summary>
		private void Form2_MouseClick(object sender, MouseEventArgs e) {
			if (painting) {
				painting = false;
				Invalidate();
				Update();
			}
			if (saved) {
				saved = false;
				this.Text += @"*";
			}
		}
		/// <summary>
		/// The parent refreshes its controls whenever this chart becomes the active child.
		/// </summary>
		private void Form2_Activated(object sender, EventArgs e) {
			Form1 mf = (Form1) MdiParent;
			// Update dropdown list
			mf.UpdateControl ();
		}

		/// <summary>
		/// Empty handler; the designer still has it wired to Click.
		/// </summary>
		private void Form2_Click(object sender, System.EventArgs e) {
		}
		private void Form2_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
		}

		#region SaveFunction
		/// <summary>
		/// Asks for a file name and writes the whole chart as indented XML: window size, then the
		/// model's places, transits and agents, then the GUI layout of places, transitions and
		/// links.
		/// </summary>
		public void SaveMe() {
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "PT Files (*.pt)|*.pt|All Files (*.*)|*.*";
			saveFileDialog1.CreatePrompt = true;
			saveFileDialog1.OverwritePrompt = true;
			saveFileDialog1.Title = "Save file";
			// The suggested name is the title without its last character, which is the "*" added
			// when the chart became unsaved.
			saveFileDialog1.FileName = this.Text.Remove(this.Text.Length - 1);

			if (saveFileDialog1.ShowDialog () == DialogResult.OK)
			{
				// The marker is removed only once the user confirms the dialog; a cancelled dialog
				// leaves the title and the saved flag alone.
				this.Text = this.Text.Remove(this.Text.Length - 1);
				saved = true;
				string strFileName = saveFileDialog1.FileName;
				int curPosition;

				// A null encoding makes XmlTextWriter write UTF-8.
				System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(strFileName, null);
				w.Formatting = System.Xml.Formatting.Indented;
				w.WriteStartDocument();
				// Root element; TreeData and GUI are its two main sections after winInfo.
				w.WriteStartElement("chartFile");

				// write graph info
				w.WriteStartElement("winInfo");
				w.WriteAttributeString("width", this.Width.ToString());
				w.WriteAttributeString("height", this.Height.ToString());
				w.WriteEndElement();

				// Model section, read from the shared TreeData store rather than from the
				// controls.
				w.WriteStartElement("TreeData");
				w.WriteStartElement("Places");
                foreach (TP_library.Business.Place oPlace in TP_library.Data.TreeData.AllPlaces)
				{
					w.WriteStartElement("Place");
					w.WriteAttributeString("id", oPlace.Id.ToString());
					w.WriteAttributeString("signId", oPlace.SignId.ToString());
					w.WriteAttributeString("IsSign", oPlace.IsSign.ToString());
					w.WriteAttributeString("PCB", oPlace.PlaceCanBeUsed.ToString());
					w.WriteEndElement();
				}
				w.WriteEndElement();

				w.WriteStartElement("Transits");
                foreach (TP_library.Business.Transit oTransit in TP_library.Data.TreeData.AllTransits)
				{
					w.WriteStartElement("Transit");
					w.WriteAttributeString("id", oTransit.Id.ToString());
					w.WriteAttributeString("InputPlace", Convert.ToString(oTransit.InputPlace));
					w.WriteAttributeString("OutputPlace", Convert.ToString(oTransit.OutputPlace));
					w.WriteAttributeString("Length", oTransit.Length.ToString());
					w.WriteAttributeString("Time", oTransit.Time.ToString());
					// A transit with an end missing can't run.
					w.WriteAttributeString("IsRunnabled", (oTransit.InputPlace != null && oTransit.OutputPlace != null && oTransit.IsRunnabled).ToString());
					w.WriteEndElement();
				}
				w.WriteEndElement();

				// Agents come from this form's list and keep their source and destination place
				// ids.
				w.WriteStartElement("Signs");
				foreach(TP_library.Data.SignInfo oSI in oSignInfoList)
				{
					w.WriteStartElement("Sign");
					w.WriteAttributeString("SignID", oSI.SignId.ToString());
					w.WriteAttributeString("SourcePlaceId", oSI.SourcePlaceId.ToString());
					w.WriteAttributeString("DestinationPlaceId", oSI.DestinationPlaceId.ToString());
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();

				// write data
					w.WriteStartElement("GUI");
						// Positions are saved in stored units, so a place with left 150 at zoom
						// 1.5 gets locX 100.
						w.WriteStartElement("Miesta");
				foreach (Control c in Controls) {
					if (c is MiestoUControl) {
						MiestoUControl m = (MiestoUControl)c;
							w.WriteStartElement("Miesto");
								curPosition = (int)(m.Left / zoomed);
								w.WriteAttributeString("locX", curPosition.ToString());
								curPosition = (int)(m.Top / zoomed);
								w.WriteAttributeString("locY", curPosition.ToString());
								w.WriteAttributeString("occupied", m.occupied.ToString());
								w.WriteAttributeString("id", m.ID.ToString());

						// save links
						foreach (MiestoUControl.trans_struct trans in m.trans) {
						// Only connected slots are written, each with its link id, its order flag
						// and the transition it leads to.
						if (trans.connected) {
								w.WriteStartElement("tran");
									w.WriteAttributeString("connected", trans.connected.ToString());
									w.WriteAttributeString("linkid", trans.linkid.ToString());
									w.WriteAttributeString("prvy", trans.prvy.ToString());
									w.WriteAttributeString("tid", trans.tran.ToString());
								w.WriteEndElement();
						}
						}
						w.WriteEndElement();
					}
				}
						w.WriteEndElement();

						w.WriteStartElement("Prechody");
				foreach (Control c in Controls) {
					if (c is PrechodUControl) {
						PrechodUControl p = (PrechodUControl)c;
							w.WriteStartElement("Prechod");
								curPosition = (int)(p.Left / zoomed);
								w.WriteAttributeString("locX", curPosition.ToString());
								curPosition = (int)(p.Top / zoomed);
								w.WriteAttributeString("locY", curPosition.ToString());
								w.WriteAttributeString("id", p.ID.ToString());
								w.WriteAttributeString("rotated", p.rotated.ToString());
								w.WriteAttributeString("occupied", p.occupied.ToString());

								w.WriteAttributeString("end1", p.end1.ToString());
								w.WriteAttributeString("end1_connected", p.end1_connected.ToString());
								w.WriteAttributeString("end1_linkid", p.end1_linkid.ToString());
									w.WriteAttributeString("end1_prvy", p.end1_prvy.ToString());

								w.WriteAttributeString("end2", p.end2.ToString());
								w.WriteAttributeString("end2_connected", p.end2_connected.ToString());
								w.WriteAttributeString("end2_linkid", p.end2_linkid.ToString());
									w.WriteAttributeString("end2_prvy", p.end2_prvy.ToString());
							w.WriteEndElement();
					}
				}
						w.WriteEndElement();

						// Link ends are stored as floats; Convert.ToInt32 rounds them to the
						// nearest integer, with .5 going to the even neighbor.
						w.WriteStartElement("Linky");
				for (int i=0; i < links_count; i++) {
							w.WriteStartElement("linka");
								w.WriteAttributeString("linkId", linksPool[i].linkID.ToString());
								w.WriteAttributeString("end1x", Convert.ToInt32(linksPool[i].end1x).ToString());
								w.WriteAttributeString("end1y", Convert.ToInt32(linksPool[i].end1y).ToString());
								w.WriteAttributeString("end2x", Convert.ToInt32(linksPool[i].end2x).ToString());
								w.WriteAttributeString("end2y", Convert.ToInt32(linksPool[i].end2y).ToString());
							w.WriteEndElement();
				}
						w.WriteEndElement();
					w.WriteEndElement();

				w.WriteEndDocument();
				// Flush and Close push the buffered XML to disk and release the file.
				w.Flush();
				w.Close();

				// rename the form
				string str = strFileName;
				// The form takes the file name after the last backslash as its name and title, so
				// a path ending in \chart.pt gives chart.pt.
				curPosition = str.LastIndexOf('\\');
				str = str.Remove(0, curPosition + 1);
				this.Name = str;
				this.Text = str;
			}
			saveFileDialog1.Dispose();
		}
		#endregion
		#region OnFormClosing + cleanup
		/// <summary>
		/// Offers to save an unsaved chart, then tears the chart down or, on Cancel, keeps it open.
		/// The base call comes first, so FormClosing subscribers run before the prompt.
		/// </summary>
		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) {
			// Cleanup is the same whichever way the user closes: dispose the place and transition
			// controls, clear the shared model, restart the watcher, dispose the form, and let the
			// parent check whether this was its last chart.
			base.OnFormClosing (e);
			Form1 mf = (Form1)this.MdiParent;
			// saved is cleared by any click, child change or edit and set again only by a
			// completed SaveMe.
			if (!saved) {
				DialogResult res = MessageBox.Show("Do you want to save " + this.Name + " ?", "Save chart ?",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (res) {
				case DialogResult.Yes: // SAVE
					SaveMe();
						// The loop runs over a copy, because disposing a child removes it from
						// Controls, which must not change while it is being enumerated.
						foreach (Control c in new System.Collections.ArrayList(Controls)) {
							if (c is MiestoUControl) {
								MiestoUControl m = (MiestoUControl)c;
								m.Dispose();
							}
							if (c is PrechodUControl) {
								PrechodUControl p = (PrechodUControl)c;
								p.Dispose();
							}
						}
                        // TreeData and the watcher are shared, so they are reset here to keep this
                        // chart's places, transits and agents out of the next chart.
                        TP_library.Data.TreeData.ClearTree();
                        TP_library.Service.PSController.RestartWatcher();
					// The form is disposed from inside its own closing handler.
					Dispose();
					mf.CheckLastClosed ();        
					break;
				case DialogResult.No: //don't SAVE
						foreach (Control c in new System.Collections.ArrayList(Controls)) {
							if (c is MiestoUControl) {
								MiestoUControl m = (MiestoUControl)c;
								m.Dispose();
							}
							if (c is PrechodUControl) {
								PrechodUControl p = (PrechodUControl)c;
								p.Dispose();
							}
						}
                        TP_library.Data.TreeData.ClearTree();
                        TP_library.Service.PSController.RestartWatcher();
					Dispose();
					mf.CheckLastClosed ();        
					break;        
				// Cancel keeps the form open, and none of the cleanup above runs.
				case DialogResult.Cancel: //don't SAVE) && don't cLOSE
					e.Cancel = true; break;
				}
			} else {
						// An already saved chart is closed without a prompt and with the same
						// cleanup.
						foreach (Control c in new System.Collections.ArrayList(Controls)) {
							if (c is MiestoUControl) {
								MiestoUControl m = (MiestoUControl)c;
								m.Dispose();
							}
							if (c is PrechodUControl) {
								PrechodUControl p = (PrechodUControl)c;
								p.Dispose();
							}
						}
                        TP_library.Data.TreeData.ClearTree();
                        TP_library.Service.PSController.RestartWatcher();
				Dispose();
				mf.CheckLastClosed ();        
			}
		}
		#endregion

		/// <summary>
		/// Resizes the label of each place and transition; other child controls are skipped.
		/// </summary>
		public void UpdateAllControls() {
			// helper function that updates lables after '-' or '+' sign was pressed
			foreach (Control c in Controls) {
				if (c is MiestoUControl) {
					MiestoUControl m = (MiestoUControl)c;
					m.UpdateLabelSize();
				}
				if (c is PrechodUControl) {
					PrechodUControl p = (PrechodUControl)c;
					p.UpdateLabelSize();
				}
			}
		}

		/// <summary>
		/// Forwards to the parent, which shows this place in its info view.
		/// </summary>
		public void ShowInfo(MiestoUControl control) {
			Form1 mf = (Form1) MdiParent;
			mf.ShowInfo(control);
		}
		/// <summary>
		/// Transition counterpart of the overload above.
		/// </summary>
		public void ShowInfo(PrechodUControl control) {
			Form1 mf = (Form1) MdiParent;
			mf.ShowInfo(control);
		}

		/// <summary>
		/// Resizes every child's label. Any child that is not a place is cast to a transition
		/// control, so a child of any other type would throw InvalidCastException.
		/// </summary>
		public void UpdateLabels () {
			foreach (Control c in Controls) {
				if (c is MiestoUControl) {
					MiestoUControl m = (MiestoUControl)c;
					m.UpdateLabelSize();
				}
				else {
					// This cast assumes the chart holds only places and transitions.
					PrechodUControl p = (PrechodUControl)c;
					p.UpdateLabelSize();
				}
			}

		}

		/// <summary>
		/// The context menu adds a place at the last position recorded by MouseMove, which is where
		/// the right-click happened.
		/// </summary>
		private void pridajMiestoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddVec(mousePosX, mousePosY, true);
		}

		/// <summary>
		/// Adds a transition at the same recorded position.
		/// </summary>
		private void pridajPrechodToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddVec(mousePosX, mousePosY, false);
		}
	}
}
