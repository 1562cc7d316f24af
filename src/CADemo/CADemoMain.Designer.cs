namespace CADemo
{
    partial class CADemoMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CADemoMain));
            this.tbWizzard = new System.Windows.Forms.TabControl();
            this.tpData = new System.Windows.Forms.TabPage();
            this.bProject2D = new System.Windows.Forms.Button();
            this.bChid = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.txtSep = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.txtDecSep = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.txtPrec = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.bHelp = new System.Windows.Forms.ToolStripButton();
            this.dgData = new System.Windows.Forms.DataGridView();
            this.bsData = new System.Windows.Forms.BindingSource(this.components);
            this.tpGraph = new System.Windows.Forms.TabPage();
            this.pGraph = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.bCol = new System.Windows.Forms.ToolStripButton();
            this.bRow = new System.Windows.Forms.ToolStripButton();
            this.bSymm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bMass = new System.Windows.Forms.ToolStripButton();
            this.OFDlg = new System.Windows.Forms.OpenFileDialog();
            this.tbWizzard.SuspendLayout();
            this.tpData.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
            this.tpGraph.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbWizzard
            // 
            this.tbWizzard.Controls.Add(this.tpData);
            this.tbWizzard.Controls.Add(this.tpGraph);
            this.tbWizzard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWizzard.Location = new System.Drawing.Point(0, 0);
            this.tbWizzard.Name = "tbWizzard";
            this.tbWizzard.SelectedIndex = 0;
            this.tbWizzard.Size = new System.Drawing.Size(634, 445);
            this.tbWizzard.TabIndex = 0;
            // 
            // tpData
            // 
            this.tpData.Controls.Add(this.bProject2D);
            this.tpData.Controls.Add(this.bChid);
            this.tpData.Controls.Add(this.panel1);
            this.tpData.Controls.Add(this.dgData);
            this.tpData.Location = new System.Drawing.Point(4, 22);
            this.tpData.Name = "tpData";
            this.tpData.Padding = new System.Windows.Forms.Padding(3);
            this.tpData.Size = new System.Drawing.Size(626, 419);
            this.tpData.TabIndex = 0;
            this.tpData.Text = "Data";
            this.tpData.UseVisualStyleBackColor = true;
            // 
            // bProject2D
            // 
            this.bProject2D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bProject2D.Enabled = false;
            this.bProject2D.Location = new System.Drawing.Point(104, 381);
            this.bProject2D.Name = "bProject2D";
            this.bProject2D.Size = new System.Drawing.Size(93, 23);
            this.bProject2D.TabIndex = 3;
            this.bProject2D.Text = "2D Projection";
            this.bProject2D.UseVisualStyleBackColor = true;
            this.bProject2D.Click += new System.EventHandler(this.bProject2D_Click);
            // 
            // bChid
            // 
            this.bChid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bChid.Enabled = false;
            this.bChid.Location = new System.Drawing.Point(9, 381);
            this.bChid.Name = "bChid";
            this.bChid.Size = new System.Drawing.Size(75, 23);
            this.bChid.TabIndex = 2;
            this.bChid.Text = "Chi-Dist";
            this.bChid.UseVisualStyleBackColor = true;
            this.bChid.Click += new System.EventHandler(this.bChid_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(620, 25);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bOpen,
            this.toolStripLabel1,
            this.txtSep,
            this.toolStripLabel2,
            this.txtDecSep,
            this.toolStripSeparator1,
            this.toolStripLabel3,
            this.txtPrec,
            this.toolStripSeparator3,
            this.bHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(620, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bOpen
            // 
            this.bOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bOpen.Image = ((System.Drawing.Image)(resources.GetObject("bOpen.Image")));
            this.bOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(23, 22);
            this.bOpen.Text = "Open...";
            this.bOpen.ToolTipText = "Open csv File";
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(103, 22);
            this.toolStripLabel1.Text = "Column Separator";
            // 
            // txtSep
            // 
            this.txtSep.Name = "txtSep";
            this.txtSep.Size = new System.Drawing.Size(20, 25);
            this.txtSep.Text = ",";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(103, 22);
            this.toolStripLabel2.Text = "Decimal Separator";
            // 
            // txtDecSep
            // 
            this.txtDecSep.Name = "txtDecSep";
            this.txtDecSep.Size = new System.Drawing.Size(20, 25);
            this.txtDecSep.Text = ".";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(55, 22);
            this.toolStripLabel3.Text = "Precision";
            // 
            // txtPrec
            // 
            this.txtPrec.Name = "txtPrec";
            this.txtPrec.Size = new System.Drawing.Size(20, 25);
            this.txtPrec.Text = "6";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // bHelp
            // 
            this.bHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bHelp.Image = ((System.Drawing.Image)(resources.GetObject("bHelp.Image")));
            this.bHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(23, 22);
            this.bHelp.Text = "toolStripButton1";
            this.bHelp.ToolTipText = "Get Help";
            this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
            // 
            // dgData
            // 
            this.dgData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgData.AutoGenerateColumns = false;
            this.dgData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.DataSource = this.bsData;
            this.dgData.Location = new System.Drawing.Point(8, 62);
            this.dgData.Name = "dgData";
            this.dgData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgData.Size = new System.Drawing.Size(610, 299);
            this.dgData.TabIndex = 0;
            // 
            // tpGraph
            // 
            this.tpGraph.Controls.Add(this.pGraph);
            this.tpGraph.Controls.Add(this.panel2);
            this.tpGraph.Location = new System.Drawing.Point(4, 22);
            this.tpGraph.Name = "tpGraph";
            this.tpGraph.Size = new System.Drawing.Size(626, 419);
            this.tpGraph.TabIndex = 1;
            this.tpGraph.Text = "Graph";
            this.tpGraph.UseVisualStyleBackColor = true;
            // 
            // pGraph
            // 
            this.pGraph.BackColor = System.Drawing.Color.White;
            this.pGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGraph.Location = new System.Drawing.Point(0, 25);
            this.pGraph.Name = "pGraph";
            this.pGraph.Size = new System.Drawing.Size(626, 394);
            this.pGraph.TabIndex = 1;
            this.pGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pGraph_Paint);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStrip2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(626, 25);
            this.panel2.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bCol,
            this.bRow,
            this.bSymm,
            this.toolStripSeparator2,
            this.bMass});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(626, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // bCol
            // 
            this.bCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bCol.Image = ((System.Drawing.Image)(resources.GetObject("bCol.Image")));
            this.bCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bCol.Name = "bCol";
            this.bCol.Size = new System.Drawing.Size(81, 22);
            this.bCol.Text = "Col. Principal";
            this.bCol.ToolTipText = "Plot using columns as principal coordinates";
            this.bCol.Click += new System.EventHandler(this.bCol_Click);
            // 
            // bRow
            // 
            this.bRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bRow.Image = ((System.Drawing.Image)(resources.GetObject("bRow.Image")));
            this.bRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bRow.Name = "bRow";
            this.bRow.Size = new System.Drawing.Size(83, 22);
            this.bRow.Text = "Row Principal";
            this.bRow.ToolTipText = "Plot using rows as principal coordinates";
            this.bRow.Click += new System.EventHandler(this.bRow_Click);
            // 
            // bSymm
            // 
            this.bSymm.Checked = true;
            this.bSymm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bSymm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bSymm.Image = ((System.Drawing.Image)(resources.GetObject("bSymm.Image")));
            this.bSymm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bSymm.Name = "bSymm";
            this.bSymm.Size = new System.Drawing.Size(68, 22);
            this.bSymm.Text = "Symmetric";
            this.bSymm.ToolTipText = "Use principal coordinates both for columns and rows";
            this.bSymm.Click += new System.EventHandler(this.bSymm_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bMass
            // 
            this.bMass.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bMass.Image = ((System.Drawing.Image)(resources.GetObject("bMass.Image")));
            this.bMass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bMass.Name = "bMass";
            this.bMass.Size = new System.Drawing.Size(38, 22);
            this.bMass.Text = "Mass";
            this.bMass.ToolTipText = "Scale points by mass";
            this.bMass.Click += new System.EventHandler(this.bMass_Click);
            // 
            // OFDlg
            // 
            this.OFDlg.Filter = "csv files (*.csv)|*.csv";
            this.OFDlg.Title = "Open Data Array";
            // 
            // CADemoMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 445);
            this.Controls.Add(this.tbWizzard);
            this.Name = "CADemoMain";
            this.Text = "Correspondence Analysis Demo";
            this.tbWizzard.ResumeLayout(false);
            this.tpData.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
            this.tpGraph.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbWizzard;
        private System.Windows.Forms.TabPage tpData;
        private System.Windows.Forms.DataGridView dgData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bOpen;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox txtSep;
        private System.Windows.Forms.OpenFileDialog OFDlg;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox txtDecSep;
        private System.Windows.Forms.BindingSource bsData;
        private System.Windows.Forms.Button bChid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripTextBox txtPrec;
        private System.Windows.Forms.Button bProject2D;
        private System.Windows.Forms.TabPage tpGraph;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.Panel pGraph;
        private System.Windows.Forms.ToolStripButton bCol;
        private System.Windows.Forms.ToolStripButton bRow;
        private System.Windows.Forms.ToolStripButton bSymm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton bMass;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton bHelp;
    }
}
