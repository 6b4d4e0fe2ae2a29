/*
 * A draggable two-ended element on a Form2 canvas, with up to one link on each end to a
 * MiestoUControl. Links reach it in two ways: a click while the parent is painting completes a
 * link here, and SaveDrawedLink records one that ended here. When both ends are filled, it stores
 * a TreeData transit in each direction and disables Add Path. Mouse moves drag it and ask the
 * parent to shift the attached links by the same step. RotateImage turns it between its tall and
 * wide layouts from the slopes of both links. UpdateLabelSize redraws its image and labels from
 * the parent's zoom and view flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TP_library.Data;
using TP_library.Business;

namespace TP
{
    /// <summary>
    /// Its parent must be a Form2: nearly every handler casts Parent to one.
    /// </summary>
    public class PrechodUControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ToolTip toolInfo = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// ID of the MiestoUControl on the first end, or -1 when the end is free; end2 is the same
        /// for the second end.
        /// </summary>
        public int end1;
        public int end2;
        /// <summary>
        /// Set once a link is attached to that end; when both are set, Add Path is disabled and the
        /// transits are written.
        /// </summary>
        public bool end1_connected;
        public bool end2_connected;
        /// <summary>
        /// Number of the link on each end; RemoveDrawedLink matches against it, and the parent's
        /// Redraw and RemoveLink calls receive it.
        /// </summary>
        public int end1_linkid;
        public int end2_linkid;
        /// <summary>
        /// True when SaveDrawedLink filled the end and false when a click here filled it; it is
        /// passed unchanged to the parent's Redraw and RedrawRotate.
        /// </summary>
        public bool end1_prvy;
        public bool end2_prvy;
        public int iID;
        public bool ioccupied;
        public bool irotated;

        /// <summary>
        /// Anchor point for link ends in parent coordinates: the control's location plus 10 and 19,
        /// scaled by the parent's zoom.
        /// </summary>
        public int X;
        public int Y;
        /// <summary>
        /// Next top-left corner during a drag; near the parent's edge it keeps its last value on
        /// that axis.
        /// </summary>
        int curX;
        int curY;
        /// <summary>
        /// Anchor at the previous drag step, so X - oldX is the offset handed to Redraw.
        /// </summary>
        public int oldX;
        public int oldY;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;

        /// <summary>
        /// Every end starts free and marked -1. ID stays -1 until assigned, and length and
        /// UpdateLabel look up TreeData with it.
        /// </summary>
        public PrechodUControl()
        {
            this.InitializeComponent();
            end1 = -1;
            end2 = -1;
            iID = -1;
            end1_connected = false;
            end2_connected = false;
            end1_linkid = -1;
            end2_linkid = -1;
            this.occupied = false;
            this.rotated = false;
        }

        /// <summary>
        /// Key of the forward transit in TreeData; the reverse transit is stored under ID * 100.
        /// </summary>
        public int ID
        {
            get
            {
                return iID;
            }
            set
            {
                iID = value;
            }
        }
        /// <summary>
        /// Only selects which background image UpdateLabelSize uses.
        /// </summary>
        public bool occupied
        {
            get
            {
                return ioccupied;
            }
            set
            {
                ioccupied = value;
            }
        }
        /// <summary>
        /// Tracks whether the width and height are swapped; RotateImage toggles it, and
        /// UpdateLabelSize turns the image when it is set.
        /// </summary>
        public bool rotated
        {
            get
            {
                return irotated;
            }
            set
            {
                irotated = value;
            }
        }

        /// <summary>
        /// Reads the length of the TreeData transit with this ID and writes it to both transits
        /// (ID and ID * 100), so ID must be set before this is used; setting it also refreshes
        /// the labels.
        /// </summary>
        public int length
        {
            get
            {
                return TreeData.GetTransit(this.ID).Length;
            }
            set
            {
                TreeData.GetTransit(this.ID).Length = value;
                TreeData.GetTransit(this.ID * 100).Length = value;
                this.UpdateLabel();
                this.Refresh();
            }
        }

        /// <summary>
        /// Shared by the control and both labels; e from a label is moved by the label's offset,
        /// so this.Left + e.X is the canvas position.
        /// </summary>
        private void mnu_MouseMove(object sender, MouseEventArgs e)
        {
            // For example, X = 3 on label1, which sits at Left -1, becomes X = 2 in this control.
            if (sender != this)
                e = new MouseEventArgs(e.Button, e.Clicks, e.X + ((Control)sender).Left, e.Y + ((Control)sender).Top, e.Delta);
            Form2 form2 = (Form2)this.Parent;
            // With no button held and no drawing mode active, the pointer position is only
            // reported in the main window's status bar.
            if ((e.Button == MouseButtons.None) && (form2.painting == false) && (form2.quickPaths == false))
            {
                    Form1 mf = (Form1)form2.MdiParent;
                    // Dividing by zoom gives unzoomed units; for example, Left 100 plus X 10 at
                    // zoom 2 shows 55.
                    string reportText = Convert.ToString((int)((this.Left + e.X) / form2.zoomed));
                    reportText = reportText + ":";
                    reportText = reportText + Convert.ToString((int)((this.Top + e.Y) / form2.zoomed));
                    mf.toolStripStatusLabel2.Text = reportText;
                
            }
            else if ((e.Button == MouseButtons.Left) && (form2.painting == false)&& (form2.quickPaths == false))
            {
                // Moves that come within the margin of the parent's edge are ignored on that axis,
                // so the control stops at the border.
                if ((this.Left + e.X < form2.Width - 10) && (this.Left + e.X > 10))
                {
                    // Places the control so that the pointer sits 11 zoomed pixels in from its
                    // left edge.
                    this.curX = (int)(this.Left + e.X - 11 * form2.zoomed);
                }
                if ((this.Top + e.Y < form2.Height - 38) && (this.Top + e.Y > 19))
                {
                    this.curY = (int)(this.Top + e.Y - 19 * form2.zoomed);
                }
                /* Prepocitanie suradnic a prekreslenie linky */
                X = (int)(this.curX + 10 * form2.zoomed);
                Y = (int)(this.curY + 19 * form2.zoomed);
                // Each attached link moves by the same step as the anchor; for example, an anchor
                // going from 50 to 60 shifts the link end by 10.
                if (end1_connected == true || end2_connected == true)
                {
                    if (end1_connected == true)
                    {
                        form2.Redraw(X - oldX, Y - oldY, this.end1_linkid, end1_prvy);
                    }
                    if (end2_connected == true)
                    {
                        form2.Redraw(X - oldX, Y - oldY, this.end2_linkid, end2_prvy);
                    }
                }
                // Saving the anchor now makes the next move pass only the step taken since this
                // one.
                oldX = X;
                oldY = Y;
                this.Location = new Point(this.curX, this.curY);
                this.Update();
                /* Updatovanie oblasti na formu = invalidate + update */
                Rectangle u;
                // Repaints the control's zoomed area at its new spot: 20 by 38 times zoom, the
                // same as the designer size.
                u = new Rectangle(this.Left, this.Top, (int)(20 * form2.zoomed), (int)(38 * form2.zoomed));
                form2.Invalidate(u);
                form2.Update();
            }
        }
        private void mnu_MouseEnter(object sender, System.EventArgs e)
        {
            Form2 form2 = (Form2)this.Parent;
            /* Pokial sa kresli linka odadaj suradnice na kreslenie */
            if (form2.painting == true)
            {
                // While the parent is drawing a link, entering this control or a label hands the
                // anchor to the parent as the current point.
                form2.PaintLink(this.X, this.Y);
            }
        }
        private void mnu_MouseLeave(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs when this control, either label or the context menu changes visibility, and keeps
        /// the anchor in step with the location and zoom.
        /// </summary>
        private void PrechodUControl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                Form2 parent = (Form2)this.Parent;
                X = (int)(this.Location.X + 10 * parent.zoomed);
                Y = (int)(this.Location.Y + 19 * parent.zoomed);
            }
            catch(Exception xe)
            {
                // Any failure, such as a missing parent or one that is not a Form2, is shown in a
                // message box instead of being thrown.
                MessageBox.Show(xe.ToString());
            }
        }

        /// <summary>
        /// Records a link that ended here, coming from swPointer, on the first free end. If both
        /// ends are already taken, it only shows a message.
        /// </summary>
        public void SaveDrawedLink(MiestoUControl swPointer, int ln_num)
        {
            if (this.end1_connected == false)
            {
                this.end1_connected = true;
                this.end1 = swPointer.ID;
                this.end1_linkid = ln_num;
                this.end1_prvy = true;
                if (this.end2_connected == true)
                {
                    /* Ak su obe konce obsadene disabled context menu */
                    this.addPathToolStripMenuItem.Enabled = false;
                    // Both endpoints are known only at this point, so the forward transit (end1 to
                    // end2) and the reverse one are stored now.
                    TreeData.SetTransit(this.ID, end1, end2);
                    TreeData.SetTransit((this.ID) * 100, end2, end1);
                }
            }
            else if (this.end2_connected == false)
            {
                this.end2_connected = true;
                this.end2 = swPointer.ID;
                this.end2_linkid = ln_num;
                this.end2_prvy = true;
                /* Ak su obe konce prechodu obsadene linkou
                 * ([end1,..,-1,end2] a [end2,..-1,..,end1])
                 * disbale context menu */
                if (this.end1_connected == true)
                {
                    this.addPathToolStripMenuItem.Enabled = false;
                    /* Kedze som doratoval link, treba in hned ulozit do
                       databazy */
                    TreeData.SetTransit(this.ID, end1, end2);
                    TreeData.SetTransit((this.ID) * 100, end2, end1);
                }
            }
            else
            {
                /* Chyba. Som prekresovany iba v tom pripade pokial
                 * sa linka nemoze dalej kreslit a tj obsadenost oboch koncov*/
                MessageBox.Show("Z tohto prechodu sa ani nemala dať začať kresliť linka");
            }
        }

        /// <summary>
        /// Frees any end that carries link ln_num, possibly both, and enables Add Path again; the
        /// transits in TreeData are not touched.
        /// </summary>
        public void RemoveDrawedLink(int ln_num)
        {
            if (this.end1_linkid == ln_num)
            {
                this.end1 = -1;
                this.end1_connected = false;
                this.end1_linkid = -1;
                this.addPathToolStripMenuItem.Enabled = true;
            }
            if (this.end2_linkid == ln_num)
            {
                this.end2 = -1;
                this.end2_connected = false;
                this.end2_linkid = -1;
                this.addPathToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Lets UpdateLabelSize call itself again on the control's own thread.
        /// </summary>
        private delegate void UpdateLabelSizeDelegate();
        /// <summary>
        /// label1 shows the stored transit's length and label2 its Id, so ID must already be set.
        /// </summary>
        public void UpdateLabel()
        {
            Transit vah  = TreeData.GetTransit(this.ID);
            this.label1.Text = vah.Length.ToString();
            this.label2.Text = vah.Id.ToString();
        }
        /// <summary>
        /// When called from another thread, it re-runs itself through Invoke, which waits until the
        /// call completes. Otherwise it picks the image from occupied and rotated, rescales both
        /// label fonts and applies the parent's view flags.
        /// </summary>
        public void UpdateLabelSize()
        {
            if (this.InvokeRequired == false)
            {
                Form2 parent = (Form2)this.Parent;
                if (this.rotated == false)
                {
                    if (this.occupied == false)
                    {
                        this.BackgroundImage = TP.Properties.Resources.prechod;
                    }
                    if (this.occupied == true)
                    {
                        this.BackgroundImage = TP.Properties.Resources.prechod1;
                    }
                    // Font size is 9 points times zoom, for example 13.5 at zoom 1.5, with the
                    // same charset value as the designer font.
                    label1.Font = new Font("Verdana", 9 * parent.zoomed, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));

                    label2.Font = new Font("Verdana", 9 * parent.zoomed, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));
                    // label1 is shown only when the parent shows lengths, and label2 only when it
                    // shows IDs.
                    label1.Visible = parent.viewTransLength;
                    label2.Visible = parent.viewIDs;
                }
                if (this.rotated == true)
                {
                    if (this.occupied == false)
                    {
                        this.BackgroundImage = TP.Properties.Resources.prechod;
                        // In the rotated state the image is turned 90 degrees to match the swapped
                        // width and height.
                        this.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }
                    if (this.occupied == true)
                    {
                        this.BackgroundImage = TP.Properties.Resources.prechod1;
                        this.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }
                    
                    label1.Font = new Font("Verdana", 9 * parent.zoomed, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));

                    label2.Font = new Font("Verdana", 9 * parent.zoomed, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));
                    label1.Visible = parent.viewTransLength;
                    label2.Visible = parent.viewIDs;
                }
                this.Invalidate();
                this.Update();
            }
            else
            {
                UpdateLabelSizeDelegate m_Del = new UpdateLabelSizeDelegate(UpdateLabelSize);
                this.Invoke(m_Del);
            }
        }

        /// <summary>
        /// Acts only when both ends are linked. It checks whether the line from each linked
        /// MiestoUControl to the anchor is steeper than 45 degrees. If both are steep, it swaps to
        /// the rotated layout; if both are flat, it swaps back; a mixed pair leaves the control as
        /// it is.
        /// </summary>
        public void RotateImage()
        {
            if (this.end1_connected == true && this.end2_connected == true)
            {
                Form2 parent = (Form2)this.Parent;
                MiestoUControl s_mesto, d_mesto;
                s_mesto = parent.GetMiestobyID(this.end1);
                d_mesto = parent.GetMiestobyID(this.end2);
                int msx, msy, mdx, mdy;
                msx = s_mesto.X;
                msy = s_mesto.Y;
                mdx = d_mesto.X;
                mdy = d_mesto.Y;
                bool fromvertical, tovertical;
                fromvertical = false;
                tovertical = false;
                double angle;
                /* Aku cast prechodu kreslime v tvare skolmice */
                if (msx != X)
                {
                    // For example, dy 30 and dx 10 give about 71.6 degrees, which counts as
                    // vertical.
                    angle = Math.Atan((double)Math.Abs(msy - Y) / Math.Abs(msx - X));
                    if (angle * 180 / Math.PI > 45)
                    {
                        fromvertical = true;
                    }
                }
                else
                {
                    // Equal X values form a vertical line, so it is marked vertical directly
                    // without taking an angle.
                    fromvertical = true;
                }
                if (mdx != X)
                {
                    angle = Math.Atan((double)Math.Abs(mdy - Y) / Math.Abs(mdx - X));
                    if (angle * 180 / Math.PI > 45)
                    {
                        tovertical = true;
                    }
                }
                else
                {
                    tovertical = true;
                }
                /* Zatial som vo vertikalnom uhle -> pokial to neni rotovane
                 * rotuj o 90 prechodovu linku */
                if (fromvertical)
                {
                    if (tovertical && rotated == false)
                    {
                        // Rotate
                        int oldLocationX = this.Left;
                        int oldLocationY = this.Top;
                        int oldWidth = this.Width;
                        // Width and height swap; at zoom 1, 20 by 38 becomes 38 by 20.
                        this.Width = this.Height;
                        this.Height = oldWidth;
                        this.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        // The shift keeps the centre fixed: at zoom 1 the old centre (Left+10,
                        // Top+19) equals new Left+19, Top+10 after moving 9 left and 9 down.
                        this.Left = oldLocationX - 9;
                        this.Top = oldLocationY + 9;
                        if (end1_connected == true)
                        {
                            // Link ends are re-anchored to the centre of the wide shape, which is
                            // the same point as before.
                            parent.RedrawRotate(this.Left + 19, this.Top + 10, end1_linkid, this.end1_prvy);
                        }
                        if (end2_connected == true)
                        {
                            parent.RedrawRotate(this.Left + 19, this.Top + 10, end2_linkid, this.end2_prvy);
                        }
                        // The labels move to sit side by side across the wide shape.
                        label1.Location = new Point(-1, 5);
                        label2.Location = new Point(18, 5);
                        this.rotated = true;
                    }
                }
                else
                {
                    if (tovertical == false)
                    {
                        /* Ak je obrazok rotovany natacaj o 90 stupnov v reverznom poradi */
                        if (this.rotated == true)
                        {
                            // Rotate
                            int oldLocationX = this.Left;
                            int oldLocationY = this.Top;
                            int oldWidth = this.Width;
                            this.Width = this.Height;
                            this.Height = oldWidth;
                            this.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            // The opposite shift, 9 right and 9 up, restores the tall corner while
                            // the centre stays in place.
                            this.Left = oldLocationX + 9;
                            this.Top = oldLocationY - 9;
                            if (this.end1_connected == true)
                            {
                                parent.RedrawRotate(this.Left + 10, this.Top + 19, end1_linkid, this.end1_prvy);
                            }
                            if (this.end2_connected == true)
                            {
                                parent.RedrawRotate(this.Left + 10, this.Top + 19, end2_linkid, this.end2_prvy);
                            }
                            // The labels go back to their designer positions.
                            label1.Location = new Point(-1, 23);
                            label2.Location = new Point(-1, 0);
                            this.rotated = false;
                        }
                        this.Invalidate();
                        this.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Three modes. While the parent is painting with its linka_z flag set, the link is
        /// finished on the first free end using the parent's miestoSource. In quick-path mode a
        /// link starts here. Otherwise the control's info is shown.
        /// </summary>
        private void PrechodUControl_MouseClick(object sender, MouseEventArgs e)
        {
            Form2 form2 = (Form2)this.Parent;
            if (form2.painting == true && form2.linka_z == true)
            {
                MiestoUControl swPointer;
                swPointer = form2.miestoSource;
                /* Je mozne vykreslovat linku, treba ajst prvy neobsadeny
                 * koniec prechodu a pouzit ho na nakreslenie
                 */
                if (this.end1_connected == false)
                {
                    /* Na 1.vstup nebola zatial vykreslena linka */
                    this.end1 = swPointer.ID;
                    this.end1_linkid = form2.ln_num;
                    this.end1_connected = true;
                    this.end1_prvy = false;
                    // The parent receives this anchor to complete the link drawn from the source.
                    form2.AddLink(this.X, this.Y, this);
                    if (this.end2_connected == true)
                    {
                        this.addPathToolStripMenuItem.Enabled = false;
                        // Forward and reverse transits use different keys; for example, ID 7
                        // stores end1 to end2 under 7 and end2 to end1 under 700.
                        TreeData.SetTransit(this.ID, end1, end2);
                        TreeData.SetTransit((this.ID)*100, end2, end1);
                    }
                }
                else if (this.end2_connected == false)
                {
                    /* Na 2.vstup nebola zatial vykreslena linka*/
                    this.end2 = swPointer.ID;
                    this.end2_linkid = form2.ln_num;
                    this.end2_connected = true;
                    this.end2_prvy = false;
                    form2.AddLink(this.X, this.Y, this);
                    /* Ak boli obidva konce zoradovo obsadene
                       treba zakazat kontext menu */
                    if (this.end1_connected == true)
                    {
                        this.addPathToolStripMenuItem.Enabled = false;
                        /* Kedze som doratoval link, treba in hned ulozit do
                           databazy */
                        TreeData.SetTransit(this.ID, end1, end2);
                        TreeData.SetTransit((this.ID)*100, end2, end1);
                    }
                }
                else
                {
                    /* Preletel som cez prechod krizom */
                    MessageBox.Show("Tento prechod už má maximálny počet liniek!");
                }
            }
            else
            {
                if (form2.quickPaths == true)
                {
                    // In quick-path mode a click begins a new link at this anchor.
                    form2.PaintLink(X, Y, this);
                }
                else
                {
                    form2.ShowInfo(this);
                }
            }
        }

        /// <summary>
        /// Starting each drag from the current anchor makes the first move's delta relative to
        /// where the control was.
        /// </summary>
        private void PrechodUControl_MouseDown(object sender, MouseEventArgs e)
        {
            oldX = X;
            oldY = Y;
        }

        /// <summary>
        /// A double click on the control or a label acts like the Add Path menu item.
        /// </summary>
        private void PrechodUControl_DoubleClick(object sender, MouseEventArgs e)
        {
            this.Menu_addPath_Click(this, null);
        }

        public void Menu_addPath_Click(object sender, System.EventArgs e)
        {
            // A new link can start here only while at least one end is free.
            if (this.end1_connected == false || this.end2_connected == false)
            {
                Form2 form2 = (Form2)this.Parent;
                form2.PaintLink(this.X, this.Y, this);
            }
            else
            {
                MessageBox.Show("Prechod uz má maximálny počet liniek");
            }
        }

        /// <summary>
        /// Deletes the element. It removes each link from the parent, detaches each link from the
        /// MiestoUControl at its other end, drops both transits, hides the main window's tab
        /// control and disposes this control. The end fields are never cleared, so the IDs read
        /// here stay valid until the end.
        /// </summary>
        private void Menu_remove_Click(object sender, System.EventArgs e)
        {
            Form2 parent = (Form2)this.Parent;
            if (end1_connected == true)
            {
                parent.RemoveLink(this.end1_linkid);
            }
            if (end2_connected == true)
            {
                parent.RemoveLink(this.end2_linkid);
            }
            if (this.end1_connected == true)
            {
                MiestoUControl mSource = parent.GetMiestobyID(this.end1);
                mSource.RemoveDrawedLink(this.end1_linkid);
            }
            if (this.end2_connected == true)
            {
                MiestoUControl mSource = parent.GetMiestobyID(this.end2);
                mSource.RemoveDrawedLink(this.end2_linkid);
            }
            // Both directions are deleted: the entries under ID and under ID * 100.
            TreeData.RemoveTransit(this.ID);
            TreeData.RemoveTransit((this.ID) * 100);
            Form1 mf = (Form1)parent.MdiParent;
            mf.tabControl1.Visible = false;
            parent.Invalidate();
            parent.Update();
            // Disposing also takes the control off the parent, so nothing may use it after this.
            this.Dispose();
        }

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base control
        /// and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPathToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(99, 48);
            this.contextMenuStrip1.VisibleChanged += new System.EventHandler(this.PrechodUControl_VisibleChanged);
            // 
            // addPathToolStripMenuItem
            // 
            this.addPathToolStripMenuItem.Name = "addPathToolStripMenuItem";
            this.addPathToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.addPathToolStripMenuItem.Text = "Add Path";
            this.addPathToolStripMenuItem.Click += new System.EventHandler(this.Menu_addPath_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.Menu_remove_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(-1, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "20";
            this.label1.VisibleChanged += new System.EventHandler(this.PrechodUControl_VisibleChanged);
            this.label1.MouseLeave += new System.EventHandler(this.mnu_MouseLeave);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mnu_MouseMove);
            this.label1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_DoubleClick);
            this.label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_MouseClick);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_MouseDown);
            this.label1.MouseEnter += new System.EventHandler(this.mnu_MouseEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label2.Location = new System.Drawing.Point(-1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "0";
            this.label2.VisibleChanged += new System.EventHandler(this.PrechodUControl_VisibleChanged);
            this.label2.MouseLeave += new System.EventHandler(this.mnu_MouseLeave);
            this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mnu_MouseMove);
            this.label2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_DoubleClick);
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_MouseClick);
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_MouseDown);
            this.label2.MouseEnter += new System.EventHandler(this.mnu_MouseEnter);
            // 
            // PrechodUControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::TP.Properties.Resources.prechod;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "PrechodUControl";
            this.Size = new System.Drawing.Size(20, 38);
            this.VisibleChanged += new System.EventHandler(this.PrechodUControl_VisibleChanged);
            this.MouseLeave += new System.EventHandler(this.mnu_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mnu_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_DoubleClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PrechodUControl_MouseDown);
            this.MouseEnter += new System.EventHandler(this.mnu_MouseEnter);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
