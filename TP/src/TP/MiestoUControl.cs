/*
 * A 38-by-38 octagonal node control placed on a Form2 canvas, which it reaches by casting its
 * Parent. Users can drag it, link it to PrechodUControl instances, mark it as occupied by an AGV,
 * and remove it. Each link is kept in one of 20 trans slots, together with the link ID and the ID
 * of the transition at its other end. While a node is dragged, MouseDown stores the current centre
 * in oldX/oldY. Each MouseMove then computes a new centre, passes the change to Form2.Redraw for
 * every connected slot, and makes the new centre the next baseline. Removal updates TreeData, the
 * AGV list, the links and the connected transitions, and disposes the control last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TP_library.Business;
using TP_library.Data;


namespace TP
{
    public partial class MiestoUControl : UserControl
    {
        #region atributy

        /// <summary>
        /// Caps the number of links per node; a node with all 20 slots connected refuses further
        /// links with a message.
        /// </summary>
        private const int MAX_TRANS = 20;
        private ToolTip toolInfo = new ToolTip();
        public bool ioccupied;
        /// <summary>
        /// X and Y are the node's centre in parent coordinates: Location plus 19*zoomed. For
        /// example, Location (100,50) at zoom 1 gives (119,69). These are the endpoints handed to
        /// PaintLink and AddLink.
        /// </summary>
        public int X;
        public int Y;
        private int iID; //unikatne id
        /// <summary>
        /// curX and curY are the top-left position computed during a drag. Each keeps its previous
        /// value when the pointer is outside the allowed margin.
        /// </summary>
        private int curX;
        private int curY;
        /// <summary>
        /// The centre at the previous drag step, so each MouseMove can send Redraw only the
        /// movement since then.
        /// </summary>
        public int oldX;
        public int oldY;

        /// <summary>
        /// One link slot. prvy is true when this node is the link's source (SaveDrawedLink) and
        /// false when it is the target (MouseClick). tran holds the ID of the PrechodUControl at
        /// the other end.
        /// </summary>
        public struct trans_struct
        {
            public bool connected;
            public int linkid;
            public bool prvy;
            public int tran;
        }
        public trans_struct[] trans = new trans_struct[MAX_TRANS];   //per item prechod
        #endregion atributy

        #region konstruktor

        /// <summary>
        /// Free slots hold -1 for tran and linkid. This stops RemoveDrawedLink from matching an
        /// empty slot when it is given link ID 0.
        /// </summary>
        public MiestoUControl()
        {
            InitializeComponent();
            this.ID = 0;
            for (int i = 0; i < MAX_TRANS; i++)
            {
                trans[i].connected = false;
                trans[i].tran = -1;
                trans[i].linkid = -1;
                trans[i].prvy = true;
            }
        }
        #endregion konstruktor

        #region properties

        public int ID
        {
            get { return iID; }
            set { this.iID = value; }
        }

        public bool occupied
        {
            get { return this.ioccupied; }
            set { this.ioccupied = value; }
        }
        #endregion properties

        #region metody
        /// <summary>
        /// metoda: mnu_MouseMove
        /// </summary>
        private void mnu_MouseMove(object sender, MouseEventArgs e)
        {
            int counter = 0;
            // From the label, e is moved by the label's offset so it is relative to this node.
            if (sender != this)
                e = new MouseEventArgs(e.Button, e.Clicks, e.X + ((Control)sender).Left, e.Y + ((Control)sender).Top, e.Delta);

            Form2 mdiForm = (Form2)this.Parent;
            // With no button down and neither painting nor quickPaths active, the status bar shows
            // the pointer in unzoomed units. For example, Left 200, e.X 10 and zoom 2 show 105.
            if (e.Button == MouseButtons.None && mdiForm.painting == false && mdiForm.quickPaths == false)
            {
                Form1 mf = (Form1)mdiForm.MdiParent;
                mf.toolStripStatusLabel2.Text = (int)((this.Left + e.X)/mdiForm.zoomed) + ":" + (int)((this.Top +e.Y)/mdiForm.zoomed);
          
            }
            if (e.Button == MouseButtons.Left && mdiForm.painting == false && mdiForm.quickPaths==false)
            {
                // The node only follows the pointer inside the margins (19 to width-19 across, 19
                // to height-38 down), so it stops at the canvas edge. Subtracting 19*zoomed
                // centres the node on the pointer: a pointer at x 150 at zoom 1 gives curX 131 and
                // X 150.
                if (this.Left + e.X < mdiForm.Width - 19 && this.Left + e.X > 19)
                {
                    curX = (int)(this.Left + e.X - 19*mdiForm.zoomed);
                }
                if (this.Top + e.Y < mdiForm.Height - 38 && this.Top + e.Y > 19)
                {
                    curY = (int)(this.Top + e.Y - 19*mdiForm.zoomed);
                }
                X = (int)(curX + 19 * mdiForm.zoomed);
                Y = (int) (curY + 19 * mdiForm.zoomed);
                for (int i = 0; i < MAX_TRANS; i++)
                {
                    if (this.trans[i].connected == true)
                    {
                        counter++;
                    }
                }
                if (counter != 0)
                {
                    for (int i = 0;i<MAX_TRANS;i++)
                    {
                        if(trans[i].connected==true)
                        {
                            // Redraw receives the change since the last step, for example oldX 119
                            // and X 125 give 6, plus the link ID and prvy, so it can move the
                            // correct end of the link. The transition at the other end then
                            // rotates its image.
                            mdiForm.Redraw(X - oldX, Y - oldY, this.trans[i].linkid, this.trans[i].prvy);
                            PrechodUControl pu = mdiForm.GetPrechodbyID(this.trans[i].tran);
                            pu.RotateImage();
                        }
                    }
                }
                // The baseline is updated only after every link has been moved, so the next step's
                // change starts from here.
                oldX = X;
                oldY = Y;

                this.Location = new Point(curX, curY);
                this.Update();
                // Invalidates only the zoomed square at the new location, then calls Update to
                // repaint it immediately.
                Rectangle updateRegion = new Rectangle(this.Left, this.Top, (int)(38 * mdiForm.zoomed), (int)(38 * mdiForm.zoomed));
                mdiForm.Invalidate(updateRegion);
                mdiForm.Update();
            }
        }

        private void mnu_MouseEnter(object sender, EventArgs e)
        {
            // While a link is being painted, entering the node passes its centre to PaintLink.
            Form2 mdiForm = (Form2)this.Parent;
            if (mdiForm.painting == true)
            {
                
                mdiForm.PaintLink(X, Y);
            }
        }
        private void mnu_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// metoda: MiestoUControl_VisibleChanged
        /// </summary>
        private void MiestoUControl_VisibleChanged(object sender, EventArgs e)
        {
            // Recomputes the centre from Location whenever visibility changes. Any exception, for
            // example when Parent is not a Form2, is shown in a message box instead of
            // propagating.
            try{
                Form2 mdiForm = (Form2)this.Parent;
                X = (int)(this.Location.X + 19 * mdiForm.zoomed);
                Y = (int)(this.Location.Y + 19 * mdiForm.zoomed);
            }
            catch(Exception er){
                MessageBox.Show(er.ToString());
            }
 
        }

        /// <summary>
        /// metoda: SaveDrawedLink
        /// </summary>
        public void SaveDrawedLink(PrechodUControl swPointer, int ln_num)
        {
            // Takes the first free slot and records this node as the link's source. counter stays
            // 0 only when all slots are connected, in which case nothing is stored.
            int counter = 0;
            for (int i = 0; i < MAX_TRANS; i++)
            {
                if (this.trans[i].connected == false)
                {
                    counter++;
                    trans[i].connected = true;
                    trans[i].tran = swPointer.ID;
                    trans[i].linkid = ln_num;
                    trans[i].prvy = true;           //lebo je to zdroj
                    break;
                }
            }
            if (counter == 0)
            {
                MessageBox.Show("Toto miesto už nemôže mať viac prechodov");
            }
        }
        public void RemoveDrawedLink(int ln_num)
        {
            // Clears the first slot whose linkid matches and leaves prvy unchanged. If no slot
            // matches, nothing changes.
            for(int i=0;i<MAX_TRANS;i++)
            {
                if (trans[i].linkid == ln_num)
                {
                    trans[i].connected = false;
                    trans[i].tran = -1;
                    trans[i].linkid = -1;
                    break;
                }
            }

        }
        public void UpdateLabel()
        {
            // The label shows the Place ID from TreeData. A two-character ID moves the label from
            // the designer's x of 12 to 7; IDs of other lengths keep the current position.
            Place p = TreeData.GetPlace(this.ID);
            label1.Text = p.Id.ToString();
            if (label1.Text.Length == 2)
                label1.Location = new Point(7, 0);
        }
        private delegate void UpdateLabelSizeDelegat();
        public void UpdateLabelSize()
        {
            // When called from another thread, re-enters itself on the control's UI thread through
            // Invoke.
            if (InvokeRequired)
            {
                UpdateLabelSizeDelegat d = new UpdateLabelSizeDelegat(this.UpdateLabelSize);
                this.Invoke(d);
            }
            else
            {
                Form2 mdiForm = (Form2)this.Parent;

                // The corners of the 38-unit square are cut 10 units in from each side, and
                // everything is scaled by zoom. At zoom 2 the square is 76 units with 20-unit
                // cuts.
                PointF[] points =    //ramceky miesta
                {
                    new PointF(0, 10*mdiForm.zoomed),
				    new PointF(0,27*mdiForm.zoomed),
                    new PointF(10*mdiForm.zoomed,38*mdiForm.zoomed),
				    new PointF(27*mdiForm.zoomed,38*mdiForm.zoomed),
                    new PointF(38*mdiForm.zoomed,27*mdiForm.zoomed),
                    new PointF(38*mdiForm.zoomed,10*mdiForm.zoomed),
                    new PointF(27*mdiForm.zoomed,0),
                    new PointF(10*mdiForm.zoomed,0),
                };

                // One point type per point. It must stay the same length as points; the last one
                // (129) closes the figure, or libgdiplus makes an empty region of it.
                byte[] byteArray =  //ramceky miesta
                {
                    1,1,1,1,1,1,1,129
                };

                GraphicsPath gp = new GraphicsPath(points, byteArray);
                // The octagon region clips the control, so the cut-off corners show what lies
                // behind the node.
                this.Region = new Region(gp);    // set transparent
                gp.Dispose();
                if (!this.occupied)
                {
                    this.BackgroundImage = global::TP.Properties.Resources.miesto;
                }
                if(occupied)
                {
                    this.BackgroundImage = global::TP.Properties.Resources.miesto1;
                }
                // The label font scales with zoom, and its visibility follows the form's viewIDs
                // setting.
                this.label1.Font = new System.Drawing.Font("Verdana", 9*mdiForm.zoomed, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.label1.Visible = mdiForm.viewIDs;
                this.Invalidate();
                this.Update();
            }
        }
        public void MiestoUControl_MouseClick(object sender, MouseEventArgs e)
        {
            // If Form2 is painting and linka_z is false, this node becomes the link's target. The
            // first free slot records prechodSource's ID and ln_num with prvy false, and AddLink
            // gets the centre. Otherwise quickPaths starts a link from here, or ShowInfo is
            // called.
            int counter = 0;
            Form2 mdiForm = (Form2)this.Parent;
            if (mdiForm.painting == true && mdiForm.linka_z==false)
            { 
                //zaznamenat ze prud z prechodu s danym ID je teraz pripojeny k miestu s danym ID

                PrechodUControl swx = mdiForm.prechodSource;
                for (int i = 0; i < MAX_TRANS; i++)
                {
                    if (trans[i].connected == false)
                    {
                        counter++;
                        trans[i].connected = true;
                        trans[i].tran = swx.ID;          //nastavi sa prechod
                        trans[i].linkid = mdiForm.ln_num;
                        trans[i].prvy = false;           //lebo je to ciel za prechodom
                        mdiForm.AddLink(X, Y, this);
                        break;
                    }
                }
                // When every slot is connected, the message is shown and neither AddLink nor a
                // slot change happens.
                if (counter == 0)
                {
                    MessageBox.Show("Toto miesto už nemôže mať viac prechodov");
                    return;
                }
            }
            else
            {
                if (mdiForm.quickPaths)
                {
                    mdiForm.PaintLink(this.X, this.Y, this);
                }
                else
                {
                    mdiForm.ShowInfo(this);
                }
            }

        }
        private void MiestoUControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the drag baseline before any MouseMove.
            this.oldX = this.X;
            this.oldY = this.Y;
        }
        private void MiestoUControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click behaves like the Add Path menu item.
            Menu_addPath_Click(this, null);
        }
        public void Menu_addAGV_Click(object sender, EventArgs e)
        {
            // Adding an AGV marks the Place with the form's next sign_num and adds a SignInfo that
            // uses this node's ID as both source and destination. The counter is then incremented,
            // so every AGV gets a new ID.
            if (this.occupied == false)
            {
                Form2 mdiForm = (Form2)this.Parent;
                this.occupied = true;
                this.BackgroundImage = global::TP.Properties.Resources.miesto1;
                this.addAGVToolStripMenuItem.Text = "Remove AGV";     //zmeni polozku v menu na odobranie AGV
                Place pl = TreeData.GetPlace(this.ID);
                pl.IsSign = true;
                pl.SignId = mdiForm.sign_num;
                mdiForm.oSignInfoList.Add(new SignInfo(mdiForm.sign_num, this.ID, this.ID));
                mdiForm.sign_num++;
            }
            else
            {
                // Removing an AGV finds its SignInfo through the Place's SignId, drops it from the
                // list and resets SignId to -1. The menu text switches back.
                this.occupied = false;
                this.BackgroundImage = global::TP.Properties.Resources.miesto;
                this.addAGVToolStripMenuItem.Text = "Add AGV";

                Form2 mdiForm = (Form2)this.Parent;
                Place pl = TreeData.GetPlace(this.ID);
                SignInfo si = mdiForm.GetVozikbyID(pl.SignId);
                mdiForm.oSignInfoList.Remove(si);
                pl.IsSign = false;
                pl.SignId = -1;
                
            }
        }
        private void Menu_addPath_Click(object sender, EventArgs e)
        {
            Form2 mdiForm = (Form2)this.Parent;
            // Starts drawing a link from this node's centre.
            mdiForm.PaintLink(this.X, this.Y, this);
        }
        private void Menu_remove_Click(object sender, EventArgs e)
        {
            Form2 mdiForm = (Form2)this.Parent;
            Place pl = TreeData.GetPlace(this.iID);
            // An AGV is dropped only when both occupied and the Place's IsSign flag are set.
            if (this.occupied == true && pl.IsSign == true)
            {
                SignInfo si = mdiForm.GetVozikbyID(pl.SignId);
                mdiForm.oSignInfoList.Remove(si);
                MessageBox.Show("Vami zmazané miesto obsahodalo AVG. To bolo automaticky zmazané!");
            }
            // An AGV whose destination is this node has its destination changed through
            // ChangeVozikByID before the place disappears.
            SignInfo sign = mdiForm.GetVozikByDest(this.ID);
            if (sign != null)
            {
                mdiForm.ChangeVozikByID(sign.SignId);
                MessageBox.Show("Vami zmazané miesto bolo ako cieľ pre AGV " + sign.SignId + " so štartom z Miesta " +
                    sign.SourcePlaceId + ". Cieľ bol automaticky zmenený.");
            }
            TreeData.RemovePlace(pl.Id);
            // Runs after RemovePlace, so both transits (id and id*100) of each connected
            // transition are updated once the place is gone from TreeData.
            foreach (trans_struct temptrans in trans)
            {
                if (temptrans.connected == true)
                {
                    TreeData.UpdateTransit(temptrans.tran);
                    TreeData.UpdateTransit(temptrans.tran * 100);
                }
            }

            // Each connected link is removed from the form's list and from the transition at its
            // other end, using the IDs stored in the slot.
            for (int i = 0; i < MAX_TRANS; i++)     //tu su ulozene id prechodu a id linky
            {
                if (trans[i].connected == true)
                {
                    mdiForm.RemoveLink(trans[i].linkid);         //odoberie z listu line v danom forme
                    PrechodUControl swx = mdiForm.GetPrechodbyID(trans[i].tran);
                    swx.RemoveDrawedLink(trans[i].linkid);        //z prechodu odoberie ulozenu linku
                }
            }
            // The main form's tabControl1 is hidden, and the canvas is repainted so the removed
            // links disappear.
            Form1 mf = (Form1)mdiForm.MdiParent;
            mf.tabControl1.Visible = false;
            mdiForm.Invalidate();
            mdiForm.Update();
            // The control is disposed last, because every step above still reads its ID and trans
            // slots.
            this.Dispose();
        }
        #endregion metody
    }
}
