namespace TP
{
    partial class MiestoUControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
            this.addAGVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPathToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.addAGVToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(99, 70);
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
            // addAGVToolStripMenuItem
            // 
            this.addAGVToolStripMenuItem.Name = "addAGVToolStripMenuItem";
            this.addAGVToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.addAGVToolStripMenuItem.Text = "Add AGV";
            this.addAGVToolStripMenuItem.Click += new System.EventHandler(this.Menu_addAGV_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label1.Location = new System.Drawing.Point(12, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "0";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.VisibleChanged += new System.EventHandler(this.MiestoUControl_VisibleChanged);
            this.label1.MouseLeave += new System.EventHandler(this.mnu_MouseLeave);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mnu_MouseMove);
            this.label1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MiestoUControl_MouseDoubleClick);
            this.label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MiestoUControl_MouseClick);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MiestoUControl_MouseDown);
            this.label1.MouseEnter += new System.EventHandler(this.mnu_MouseEnter);
            // 
            // MiestoUControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::TP.Properties.Resources.miesto;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "MiestoUControl";
            this.Size = new System.Drawing.Size(38, 38);
            this.VisibleChanged += new System.EventHandler(this.MiestoUControl_VisibleChanged);
            this.MouseLeave += new System.EventHandler(this.mnu_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mnu_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MiestoUControl_MouseDoubleClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MiestoUControl_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MiestoUControl_MouseDown);
            this.MouseEnter += new System.EventHandler(this.mnu_MouseEnter);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAGVToolStripMenuItem;
        private System.Windows.Forms.Label label1;
    }
}
