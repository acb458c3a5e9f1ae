namespace GalteZa
{
    partial class Form1
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.lblSummary = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnThisQuarter = new System.Windows.Forms.Button();
            this.btnLastMonth = new System.Windows.Forms.Button();
            this.btnThisMonth = new System.Windows.Forms.Button();
            this.btnYesterday = new System.Windows.Forms.Button();
            this.btnToday = new System.Windows.Forms.Button();
            this.cmbPrinters = new System.Windows.Forms.ComboBox();
            this.labelPrinter = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.cmbCashRate = new System.Windows.Forms.ComboBox();
            this.labelCashRate = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.printPreviewControl1);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelRight);
            this.splitContainer1.Size = new System.Drawing.Size(1200, 700);
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterDistance = 900;
            // 
            // printPreviewControl1
            // 
            this.printPreviewControl1.AutoZoom = false;
            this.printPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl1.Location = new System.Drawing.Point(0, 0);
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.Size = new System.Drawing.Size(900, 700);
            this.printPreviewControl1.TabIndex = 1;
            this.printPreviewControl1.Visible = false;
            this.printPreviewControl1.Zoom = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 28;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Padding = new System.Windows.Forms.Padding(20, 30, 20, 20);
            this.panelRight.Controls.Add(this.lblSummary);
            this.panelRight.Controls.Add(this.btnPrint);
            this.panelRight.Controls.Add(this.btnLoad);
            this.panelRight.Controls.Add(this.btnThisQuarter);
            this.panelRight.Controls.Add(this.btnLastMonth);
            this.panelRight.Controls.Add(this.btnThisMonth);
            this.panelRight.Controls.Add(this.btnYesterday);
            this.panelRight.Controls.Add(this.btnToday);
            this.panelRight.Controls.Add(this.cmbPrinters);
            this.panelRight.Controls.Add(this.labelPrinter);
            this.panelRight.Controls.Add(this.cmbMode);
            this.panelRight.Controls.Add(this.labelMode);
            this.panelRight.Controls.Add(this.cmbCashRate);
            this.panelRight.Controls.Add(this.labelCashRate);
            this.panelRight.Controls.Add(this.dtpEnd);
            this.panelRight.Controls.Add(this.dtpStart);
            this.panelRight.Controls.Add(this.labelEnd);
            this.panelRight.Controls.Add(this.labelStart);
            this.panelRight.Controls.Add(this.lblTitle);
            this.panelRight.Name = "panelRight";
            this.panelRight.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(20, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(320, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Informe diario Obsaren";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStart
            // 
            this.labelStart.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.labelStart.Location = new System.Drawing.Point(22, 55);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(120, 25);
            this.labelStart.TabIndex = 1;
            this.labelStart.Text = "Fecha inicio:";
            this.labelStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStart
            // 
            this.dtpStart.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(150, 55);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(210, 27);
            this.dtpStart.TabIndex = 2;
            // 
            // labelEnd
            // 
            this.labelEnd.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.labelEnd.Location = new System.Drawing.Point(22, 90);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(120, 25);
            this.labelEnd.TabIndex = 3;
            this.labelEnd.Text = "Fecha fin:";
            this.labelEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(150, 90);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(210, 27);
            this.dtpEnd.TabIndex = 4;
            // 
            // labelCashRate
            // 
            this.labelCashRate.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.labelCashRate.Location = new System.Drawing.Point(22, 125);
            this.labelCashRate.Name = "labelCashRate";
            this.labelCashRate.Size = new System.Drawing.Size(120, 25);
            this.labelCashRate.TabIndex = 5;
            this.labelCashRate.Text = "Efectivo %:";
            this.labelCashRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCashRate
            // 
            this.cmbCashRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashRate.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbCashRate.Location = new System.Drawing.Point(150, 125);
            this.cmbCashRate.Name = "cmbCashRate";
            this.cmbCashRate.Size = new System.Drawing.Size(120, 28);
            this.cmbCashRate.TabIndex = 6;
            this.cmbCashRate.SelectedIndexChanged += new System.EventHandler(this.cmbCashRate_SelectedIndexChanged);
            // 
            // labelMode
            // 
            this.labelMode.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.labelMode.Location = new System.Drawing.Point(22, 160);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(120, 25);
            this.labelMode.TabIndex = 7;
            this.labelMode.Text = "Modo:";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbMode.Location = new System.Drawing.Point(150, 160);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(230, 28);
            this.cmbMode.TabIndex = 8;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // labelPrinter
            // 
            this.labelPrinter.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.labelPrinter.Location = new System.Drawing.Point(22, 195);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Size = new System.Drawing.Size(120, 25);
            this.labelPrinter.TabIndex = 9;
            this.labelPrinter.Text = "Impresora:";
            this.labelPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPrinters
            // 
            this.cmbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinters.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbPrinters.Location = new System.Drawing.Point(150, 195);
            this.cmbPrinters.Name = "cmbPrinters";
            this.cmbPrinters.Size = new System.Drawing.Size(230, 28);
            this.cmbPrinters.TabIndex = 10;
            // 
            // btnToday
            // 
            this.btnToday.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnToday.Location = new System.Drawing.Point(25, 235);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new System.Drawing.Size(80, 30);
            this.btnToday.TabIndex = 11;
            this.btnToday.Text = "Hoy";
            this.btnToday.UseVisualStyleBackColor = true;
            this.btnToday.Click += new System.EventHandler(this.btnToday_Click);
            // 
            // btnYesterday
            // 
            this.btnYesterday.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnYesterday.Location = new System.Drawing.Point(115, 235);
            this.btnYesterday.Name = "btnYesterday";
            this.btnYesterday.Size = new System.Drawing.Size(80, 30);
            this.btnYesterday.TabIndex = 12;
            this.btnYesterday.Text = "Ayer";
            this.btnYesterday.UseVisualStyleBackColor = true;
            this.btnYesterday.Click += new System.EventHandler(this.btnYesterday_Click);
            // 
            // btnThisMonth
            // 
            this.btnThisMonth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnThisMonth.Location = new System.Drawing.Point(205, 235);
            this.btnThisMonth.Name = "btnThisMonth";
            this.btnThisMonth.Size = new System.Drawing.Size(80, 30);
            this.btnThisMonth.TabIndex = 13;
            this.btnThisMonth.Text = "Mes act.";
            this.btnThisMonth.UseVisualStyleBackColor = true;
            this.btnThisMonth.Click += new System.EventHandler(this.btnThisMonth_Click);
            // 
            // btnLastMonth
            // 
            this.btnLastMonth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnLastMonth.Location = new System.Drawing.Point(295, 235);
            this.btnLastMonth.Name = "btnLastMonth";
            this.btnLastMonth.Size = new System.Drawing.Size(80, 30);
            this.btnLastMonth.TabIndex = 14;
            this.btnLastMonth.Text = "Mes ant.";
            this.btnLastMonth.UseVisualStyleBackColor = true;
            this.btnLastMonth.Click += new System.EventHandler(this.btnLastMonth_Click);
            // 
            // btnThisQuarter
            // 
            this.btnThisQuarter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnThisQuarter.Location = new System.Drawing.Point(25, 270);
            this.btnThisQuarter.Name = "btnThisQuarter";
            this.btnThisQuarter.Size = new System.Drawing.Size(160, 30);
            this.btnThisQuarter.TabIndex = 15;
            this.btnThisQuarter.Text = "Trimestre act.";
            this.btnThisQuarter.UseVisualStyleBackColor = true;
            this.btnThisQuarter.Click += new System.EventHandler(this.btnThisQuarter_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnLoad.Location = new System.Drawing.Point(25, 315);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(170, 60);
            this.btnLoad.TabIndex = 16;
            this.btnLoad.Text = "Consultar";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnPrint.Location = new System.Drawing.Point(205, 315);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(170, 60);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Imprimir";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblSummary
            // 
            this.lblSummary.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSummary.Location = new System.Drawing.Point(25, 390);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(360, 80);
            this.lblSummary.TabIndex = 18;
            this.lblSummary.Text = "";
            this.lblSummary.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "Form1";
            this.Text = "Informe diario Obsaren";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnThisQuarter;
        private System.Windows.Forms.Button btnLastMonth;
        private System.Windows.Forms.Button btnThisMonth;
        private System.Windows.Forms.Button btnYesterday;
        private System.Windows.Forms.Button btnToday;
        private System.Windows.Forms.ComboBox cmbPrinters;
        private System.Windows.Forms.Label labelPrinter;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.ComboBox cmbCashRate;
        private System.Windows.Forms.Label labelCashRate;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label lblTitle;
    }
}
