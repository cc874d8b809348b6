namespace NORNEREN.frmPlanning
{
    partial class uc20WeekLoading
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.txtWeek21 = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtWeek20 = new System.Windows.Forms.TextBox();
            this.txtWeek19 = new System.Windows.Forms.TextBox();
            this.txtWeek18 = new System.Windows.Forms.TextBox();
            this.txtWeek17 = new System.Windows.Forms.TextBox();
            this.txtWeek16 = new System.Windows.Forms.TextBox();
            this.txtWeek15 = new System.Windows.Forms.TextBox();
            this.txtWeek14 = new System.Windows.Forms.TextBox();
            this.txtWeek13 = new System.Windows.Forms.TextBox();
            this.txtWeek12 = new System.Windows.Forms.TextBox();
            this.txtWeek11 = new System.Windows.Forms.TextBox();
            this.txtPrevious = new System.Windows.Forms.TextBox();
            this.txtWeek1 = new System.Windows.Forms.TextBox();
            this.txtWeek3 = new System.Windows.Forms.TextBox();
            this.txtWeek4 = new System.Windows.Forms.TextBox();
            this.txtWeek5 = new System.Windows.Forms.TextBox();
            this.txtWeek6 = new System.Windows.Forms.TextBox();
            this.txtWeek7 = new System.Windows.Forms.TextBox();
            this.txtWeek2 = new System.Windows.Forms.TextBox();
            this.txtWeek10 = new System.Windows.Forms.TextBox();
            this.txtWeek9 = new System.Windows.Forms.TextBox();
            this.txtWeek8 = new System.Windows.Forms.TextBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvRecords = new System.Windows.Forms.DataGridView();
            this.Work_Centre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weekly_Capacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Day_Capacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Previous = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week_20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Week21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dtpDate = new NORNEREN.DALSATOR.AutoDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.txtWeek21);
            this.pnlBottom.Controls.Add(this.txtTotal);
            this.pnlBottom.Controls.Add(this.txtWeek20);
            this.pnlBottom.Controls.Add(this.txtWeek19);
            this.pnlBottom.Controls.Add(this.txtWeek18);
            this.pnlBottom.Controls.Add(this.txtWeek17);
            this.pnlBottom.Controls.Add(this.txtWeek16);
            this.pnlBottom.Controls.Add(this.txtWeek15);
            this.pnlBottom.Controls.Add(this.txtWeek14);
            this.pnlBottom.Controls.Add(this.txtWeek13);
            this.pnlBottom.Controls.Add(this.txtWeek12);
            this.pnlBottom.Controls.Add(this.txtWeek11);
            this.pnlBottom.Controls.Add(this.txtPrevious);
            this.pnlBottom.Controls.Add(this.txtWeek1);
            this.pnlBottom.Controls.Add(this.txtWeek3);
            this.pnlBottom.Controls.Add(this.txtWeek4);
            this.pnlBottom.Controls.Add(this.txtWeek5);
            this.pnlBottom.Controls.Add(this.txtWeek6);
            this.pnlBottom.Controls.Add(this.txtWeek7);
            this.pnlBottom.Controls.Add(this.txtWeek2);
            this.pnlBottom.Controls.Add(this.txtWeek10);
            this.pnlBottom.Controls.Add(this.txtWeek9);
            this.pnlBottom.Controls.Add(this.txtWeek8);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 484);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1645, 34);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // txtWeek21
            // 
            this.txtWeek21.Location = new System.Drawing.Point(754, 7);
            this.txtWeek21.Name = "txtWeek21";
            this.txtWeek21.ReadOnly = true;
            this.txtWeek21.Size = new System.Drawing.Size(58, 20);
            this.txtWeek21.TabIndex = 23;
            this.txtWeek21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek21.Visible = false;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(17, 7);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(58, 20);
            this.txtTotal.TabIndex = 22;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.Visible = false;
            // 
            // txtWeek20
            // 
            this.txtWeek20.Location = new System.Drawing.Point(730, 7);
            this.txtWeek20.Name = "txtWeek20";
            this.txtWeek20.ReadOnly = true;
            this.txtWeek20.Size = new System.Drawing.Size(58, 20);
            this.txtWeek20.TabIndex = 21;
            this.txtWeek20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek20.Visible = false;
            // 
            // txtWeek19
            // 
            this.txtWeek19.Location = new System.Drawing.Point(714, 7);
            this.txtWeek19.Name = "txtWeek19";
            this.txtWeek19.ReadOnly = true;
            this.txtWeek19.Size = new System.Drawing.Size(58, 20);
            this.txtWeek19.TabIndex = 20;
            this.txtWeek19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek19.Visible = false;
            // 
            // txtWeek18
            // 
            this.txtWeek18.Location = new System.Drawing.Point(690, 7);
            this.txtWeek18.Name = "txtWeek18";
            this.txtWeek18.ReadOnly = true;
            this.txtWeek18.Size = new System.Drawing.Size(58, 20);
            this.txtWeek18.TabIndex = 19;
            this.txtWeek18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek18.Visible = false;
            // 
            // txtWeek17
            // 
            this.txtWeek17.Location = new System.Drawing.Point(660, 7);
            this.txtWeek17.Name = "txtWeek17";
            this.txtWeek17.ReadOnly = true;
            this.txtWeek17.Size = new System.Drawing.Size(58, 20);
            this.txtWeek17.TabIndex = 18;
            this.txtWeek17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek17.Visible = false;
            // 
            // txtWeek16
            // 
            this.txtWeek16.Location = new System.Drawing.Point(626, 7);
            this.txtWeek16.Name = "txtWeek16";
            this.txtWeek16.ReadOnly = true;
            this.txtWeek16.Size = new System.Drawing.Size(58, 20);
            this.txtWeek16.TabIndex = 17;
            this.txtWeek16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek16.Visible = false;
            // 
            // txtWeek15
            // 
            this.txtWeek15.Location = new System.Drawing.Point(596, 7);
            this.txtWeek15.Name = "txtWeek15";
            this.txtWeek15.ReadOnly = true;
            this.txtWeek15.Size = new System.Drawing.Size(58, 20);
            this.txtWeek15.TabIndex = 16;
            this.txtWeek15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek15.Visible = false;
            // 
            // txtWeek14
            // 
            this.txtWeek14.Location = new System.Drawing.Point(581, 7);
            this.txtWeek14.Name = "txtWeek14";
            this.txtWeek14.ReadOnly = true;
            this.txtWeek14.Size = new System.Drawing.Size(58, 20);
            this.txtWeek14.TabIndex = 15;
            this.txtWeek14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek14.Visible = false;
            // 
            // txtWeek13
            // 
            this.txtWeek13.Location = new System.Drawing.Point(553, 7);
            this.txtWeek13.Name = "txtWeek13";
            this.txtWeek13.ReadOnly = true;
            this.txtWeek13.Size = new System.Drawing.Size(58, 20);
            this.txtWeek13.TabIndex = 14;
            this.txtWeek13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek13.Visible = false;
            // 
            // txtWeek12
            // 
            this.txtWeek12.Location = new System.Drawing.Point(532, 7);
            this.txtWeek12.Name = "txtWeek12";
            this.txtWeek12.ReadOnly = true;
            this.txtWeek12.Size = new System.Drawing.Size(58, 20);
            this.txtWeek12.TabIndex = 13;
            this.txtWeek12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek12.Visible = false;
            // 
            // txtWeek11
            // 
            this.txtWeek11.Location = new System.Drawing.Point(500, 7);
            this.txtWeek11.Name = "txtWeek11";
            this.txtWeek11.ReadOnly = true;
            this.txtWeek11.Size = new System.Drawing.Size(58, 20);
            this.txtWeek11.TabIndex = 12;
            this.txtWeek11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek11.Visible = false;
            // 
            // txtPrevious
            // 
            this.txtPrevious.Location = new System.Drawing.Point(33, 7);
            this.txtPrevious.Name = "txtPrevious";
            this.txtPrevious.ReadOnly = true;
            this.txtPrevious.Size = new System.Drawing.Size(58, 20);
            this.txtPrevious.TabIndex = 11;
            this.txtPrevious.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrevious.Visible = false;
            // 
            // txtWeek1
            // 
            this.txtWeek1.Location = new System.Drawing.Point(81, 7);
            this.txtWeek1.Name = "txtWeek1";
            this.txtWeek1.ReadOnly = true;
            this.txtWeek1.Size = new System.Drawing.Size(58, 20);
            this.txtWeek1.TabIndex = 10;
            this.txtWeek1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek1.Visible = false;
            // 
            // txtWeek3
            // 
            this.txtWeek3.Location = new System.Drawing.Point(171, 7);
            this.txtWeek3.Name = "txtWeek3";
            this.txtWeek3.ReadOnly = true;
            this.txtWeek3.Size = new System.Drawing.Size(58, 20);
            this.txtWeek3.TabIndex = 9;
            this.txtWeek3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek3.Visible = false;
            // 
            // txtWeek4
            // 
            this.txtWeek4.Location = new System.Drawing.Point(210, 7);
            this.txtWeek4.Name = "txtWeek4";
            this.txtWeek4.ReadOnly = true;
            this.txtWeek4.Size = new System.Drawing.Size(58, 20);
            this.txtWeek4.TabIndex = 8;
            this.txtWeek4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek4.Visible = false;
            // 
            // txtWeek5
            // 
            this.txtWeek5.Location = new System.Drawing.Point(251, 7);
            this.txtWeek5.Name = "txtWeek5";
            this.txtWeek5.ReadOnly = true;
            this.txtWeek5.Size = new System.Drawing.Size(58, 20);
            this.txtWeek5.TabIndex = 7;
            this.txtWeek5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek5.Visible = false;
            // 
            // txtWeek6
            // 
            this.txtWeek6.Location = new System.Drawing.Point(298, 7);
            this.txtWeek6.Name = "txtWeek6";
            this.txtWeek6.ReadOnly = true;
            this.txtWeek6.Size = new System.Drawing.Size(58, 20);
            this.txtWeek6.TabIndex = 6;
            this.txtWeek6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek6.Visible = false;
            // 
            // txtWeek7
            // 
            this.txtWeek7.Location = new System.Drawing.Point(349, 7);
            this.txtWeek7.Name = "txtWeek7";
            this.txtWeek7.ReadOnly = true;
            this.txtWeek7.Size = new System.Drawing.Size(58, 20);
            this.txtWeek7.TabIndex = 5;
            this.txtWeek7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek7.Visible = false;
            // 
            // txtWeek2
            // 
            this.txtWeek2.Location = new System.Drawing.Point(134, 7);
            this.txtWeek2.Name = "txtWeek2";
            this.txtWeek2.ReadOnly = true;
            this.txtWeek2.Size = new System.Drawing.Size(58, 20);
            this.txtWeek2.TabIndex = 4;
            this.txtWeek2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek2.Visible = false;
            // 
            // txtWeek10
            // 
            this.txtWeek10.Location = new System.Drawing.Point(468, 7);
            this.txtWeek10.Name = "txtWeek10";
            this.txtWeek10.ReadOnly = true;
            this.txtWeek10.Size = new System.Drawing.Size(58, 20);
            this.txtWeek10.TabIndex = 3;
            this.txtWeek10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek10.Visible = false;
            // 
            // txtWeek9
            // 
            this.txtWeek9.Location = new System.Drawing.Point(436, 7);
            this.txtWeek9.Name = "txtWeek9";
            this.txtWeek9.ReadOnly = true;
            this.txtWeek9.Size = new System.Drawing.Size(58, 20);
            this.txtWeek9.TabIndex = 2;
            this.txtWeek9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek9.Visible = false;
            // 
            // txtWeek8
            // 
            this.txtWeek8.Location = new System.Drawing.Point(404, 7);
            this.txtWeek8.Name = "txtWeek8";
            this.txtWeek8.ReadOnly = true;
            this.txtWeek8.Size = new System.Drawing.Size(58, 20);
            this.txtWeek8.TabIndex = 1;
            this.txtWeek8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeek8.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.dgvRecords);
            this.pnlTop.Controls.Add(this.panel1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6);
            this.pnlTop.Size = new System.Drawing.Size(1645, 484);
            this.pnlTop.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(690, 232);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(265, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "Loading Records, Please Wait...";
            this.label2.Visible = false;
            // 
            // dgvRecords
            // 
            this.dgvRecords.AllowUserToAddRows = false;
            this.dgvRecords.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRecords.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Work_Centre,
            this.Total,
            this.Weekly_Capacity,
            this.Day_Capacity,
            this.Previous,
            this.Week_1,
            this.Week_2,
            this.Week_3,
            this.Week_4,
            this.Week_5,
            this.Week_6,
            this.Week_7,
            this.Week_8,
            this.Week_9,
            this.Week_10,
            this.Week_11,
            this.Week_12,
            this.Week_13,
            this.Week_14,
            this.Week_15,
            this.Week_16,
            this.Week_17,
            this.Week_18,
            this.Week_19,
            this.Week_20,
            this.Week21,
            this.NoDate});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRecords.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecords.Location = new System.Drawing.Point(6, 36);
            this.dgvRecords.Name = "dgvRecords";
            this.dgvRecords.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRecords.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRecords.Size = new System.Drawing.Size(1633, 442);
            this.dgvRecords.TabIndex = 0;
            this.dgvRecords.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecords_CellContentClick);
            this.dgvRecords.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecords_CellDoubleClick);
            this.dgvRecords.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvRecords_DataBindingComplete);
            this.dgvRecords.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvRecords_Paint);
            // 
            // Work_Centre
            // 
            this.Work_Centre.DataPropertyName = "WorkCentre";
            this.Work_Centre.HeaderText = "Work Centre";
            this.Work_Centre.Name = "Work_Centre";
            this.Work_Centre.ReadOnly = true;
            this.Work_Centre.Width = 80;
            // 
            // Total
            // 
            this.Total.DataPropertyName = "Total";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.Total.DefaultCellStyle = dataGridViewCellStyle4;
            this.Total.HeaderText = "Total";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Total.Width = 60;
            // 
            // Weekly_Capacity
            // 
            this.Weekly_Capacity.DataPropertyName = "Weekly_Capacity";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Weekly_Capacity.DefaultCellStyle = dataGridViewCellStyle5;
            this.Weekly_Capacity.HeaderText = "Max Hrs P/Week";
            this.Weekly_Capacity.Name = "Weekly_Capacity";
            this.Weekly_Capacity.ReadOnly = true;
            this.Weekly_Capacity.Width = 60;
            // 
            // Day_Capacity
            // 
            this.Day_Capacity.DataPropertyName = "Day_Capacity";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            this.Day_Capacity.DefaultCellStyle = dataGridViewCellStyle6;
            this.Day_Capacity.HeaderText = "Day Capacity";
            this.Day_Capacity.Name = "Day_Capacity";
            this.Day_Capacity.ReadOnly = true;
            this.Day_Capacity.Width = 60;
            // 
            // Previous
            // 
            this.Previous.DataPropertyName = "Previous";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle7.Format = "N2";
            this.Previous.DefaultCellStyle = dataGridViewCellStyle7;
            this.Previous.HeaderText = "Arrears";
            this.Previous.Name = "Previous";
            this.Previous.ReadOnly = true;
            this.Previous.ToolTipText = "The amount of work that is in arrears. These hours are plotted from Week 1 onwards depending on the duration of the job.";
            this.Previous.Width = 60;
            // 
            // Week_1
            // 
            this.Week_1.DataPropertyName = "Week1";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.Week_1.DefaultCellStyle = dataGridViewCellStyle8;
            this.Week_1.HeaderText = "Week 1";
            this.Week_1.Name = "Week_1";
            this.Week_1.ReadOnly = true;
            this.Week_1.Width = 60;
            // 
            // Week_2
            // 
            this.Week_2.DataPropertyName = "Week2";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            this.Week_2.DefaultCellStyle = dataGridViewCellStyle9;
            this.Week_2.HeaderText = "Week 2";
            this.Week_2.Name = "Week_2";
            this.Week_2.ReadOnly = true;
            this.Week_2.Width = 60;
            // 
            // Week_3
            // 
            this.Week_3.DataPropertyName = "Week3";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N2";
            this.Week_3.DefaultCellStyle = dataGridViewCellStyle10;
            this.Week_3.HeaderText = "Week 3";
            this.Week_3.Name = "Week_3";
            this.Week_3.ReadOnly = true;
            this.Week_3.Width = 60;
            // 
            // Week_4
            // 
            this.Week_4.DataPropertyName = "Week4";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            this.Week_4.DefaultCellStyle = dataGridViewCellStyle11;
            this.Week_4.HeaderText = "Week 4";
            this.Week_4.Name = "Week_4";
            this.Week_4.ReadOnly = true;
            this.Week_4.Width = 60;
            // 
            // Week_5
            // 
            this.Week_5.DataPropertyName = "Week5";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            this.Week_5.DefaultCellStyle = dataGridViewCellStyle12;
            this.Week_5.HeaderText = "Week 5";
            this.Week_5.Name = "Week_5";
            this.Week_5.ReadOnly = true;
            this.Week_5.Width = 60;
            // 
            // Week_6
            // 
            this.Week_6.DataPropertyName = "Week6";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N2";
            this.Week_6.DefaultCellStyle = dataGridViewCellStyle13;
            this.Week_6.HeaderText = "Week 6";
            this.Week_6.Name = "Week_6";
            this.Week_6.ReadOnly = true;
            this.Week_6.Width = 60;
            // 
            // Week_7
            // 
            this.Week_7.DataPropertyName = "Week7";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N2";
            this.Week_7.DefaultCellStyle = dataGridViewCellStyle14;
            this.Week_7.HeaderText = "Week 7";
            this.Week_7.Name = "Week_7";
            this.Week_7.ReadOnly = true;
            this.Week_7.Width = 60;
            // 
            // Week_8
            // 
            this.Week_8.DataPropertyName = "Week8";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            this.Week_8.DefaultCellStyle = dataGridViewCellStyle15;
            this.Week_8.HeaderText = "Week 8";
            this.Week_8.Name = "Week_8";
            this.Week_8.ReadOnly = true;
            this.Week_8.Width = 60;
            // 
            // Week_9
            // 
            this.Week_9.DataPropertyName = "Week9";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N2";
            this.Week_9.DefaultCellStyle = dataGridViewCellStyle16;
            this.Week_9.HeaderText = "Week 9";
            this.Week_9.Name = "Week_9";
            this.Week_9.ReadOnly = true;
            this.Week_9.Width = 60;
            // 
            // Week_10
            // 
            this.Week_10.DataPropertyName = "Week10";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N2";
            this.Week_10.DefaultCellStyle = dataGridViewCellStyle17;
            this.Week_10.HeaderText = "Week 10";
            this.Week_10.Name = "Week_10";
            this.Week_10.ReadOnly = true;
            this.Week_10.Width = 60;
            // 
            // Week_11
            // 
            this.Week_11.DataPropertyName = "Week11";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "N2";
            this.Week_11.DefaultCellStyle = dataGridViewCellStyle18;
            this.Week_11.HeaderText = "Week 11";
            this.Week_11.Name = "Week_11";
            this.Week_11.ReadOnly = true;
            this.Week_11.Width = 60;
            // 
            // Week_12
            // 
            this.Week_12.DataPropertyName = "Week12";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "N2";
            this.Week_12.DefaultCellStyle = dataGridViewCellStyle19;
            this.Week_12.HeaderText = "Week 12";
            this.Week_12.Name = "Week_12";
            this.Week_12.ReadOnly = true;
            this.Week_12.Width = 60;
            // 
            // Week_13
            // 
            this.Week_13.DataPropertyName = "Week13";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "N2";
            this.Week_13.DefaultCellStyle = dataGridViewCellStyle20;
            this.Week_13.HeaderText = "Week 13";
            this.Week_13.Name = "Week_13";
            this.Week_13.ReadOnly = true;
            this.Week_13.Width = 60;
            // 
            // Week_14
            // 
            this.Week_14.DataPropertyName = "Week14";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "N2";
            this.Week_14.DefaultCellStyle = dataGridViewCellStyle21;
            this.Week_14.HeaderText = "Week 14";
            this.Week_14.Name = "Week_14";
            this.Week_14.ReadOnly = true;
            this.Week_14.Width = 60;
            // 
            // Week_15
            // 
            this.Week_15.DataPropertyName = "Week15";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "N2";
            this.Week_15.DefaultCellStyle = dataGridViewCellStyle22;
            this.Week_15.HeaderText = "Week 15";
            this.Week_15.Name = "Week_15";
            this.Week_15.ReadOnly = true;
            this.Week_15.Width = 60;
            // 
            // Week_16
            // 
            this.Week_16.DataPropertyName = "Week16";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "N2";
            this.Week_16.DefaultCellStyle = dataGridViewCellStyle23;
            this.Week_16.HeaderText = "Week 16";
            this.Week_16.Name = "Week_16";
            this.Week_16.ReadOnly = true;
            this.Week_16.Width = 60;
            // 
            // Week_17
            // 
            this.Week_17.DataPropertyName = "Week17";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "N2";
            this.Week_17.DefaultCellStyle = dataGridViewCellStyle24;
            this.Week_17.HeaderText = "Week 17";
            this.Week_17.Name = "Week_17";
            this.Week_17.ReadOnly = true;
            this.Week_17.Width = 60;
            // 
            // Week_18
            // 
            this.Week_18.DataPropertyName = "Week18";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "N2";
            this.Week_18.DefaultCellStyle = dataGridViewCellStyle25;
            this.Week_18.HeaderText = "Week 18";
            this.Week_18.Name = "Week_18";
            this.Week_18.ReadOnly = true;
            this.Week_18.Width = 60;
            // 
            // Week_19
            // 
            this.Week_19.DataPropertyName = "Week19";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "N2";
            this.Week_19.DefaultCellStyle = dataGridViewCellStyle26;
            this.Week_19.HeaderText = "Week 19";
            this.Week_19.Name = "Week_19";
            this.Week_19.ReadOnly = true;
            this.Week_19.Width = 60;
            // 
            // Week_20
            // 
            this.Week_20.DataPropertyName = "Week20";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Format = "N2";
            this.Week_20.DefaultCellStyle = dataGridViewCellStyle27;
            this.Week_20.HeaderText = "Week 20";
            this.Week_20.Name = "Week_20";
            this.Week_20.ReadOnly = true;
            this.Week_20.Width = 60;
            // 
            // Week21
            // 
            this.Week21.DataPropertyName = "Week21";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "N2";
            this.Week21.DefaultCellStyle = dataGridViewCellStyle28;
            this.Week21.HeaderText = "Week 21+";
            this.Week21.Name = "Week21";
            this.Week21.ReadOnly = true;
            this.Week21.Width = 60;
            // 
            // NoDate
            // 
            this.NoDate.DataPropertyName = "NoDate";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "N2";
            this.NoDate.DefaultCellStyle = dataGridViewCellStyle29;
            this.NoDate.HeaderText = "No Date";
            this.NoDate.Name = "NoDate";
            this.NoDate.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.dtpDate);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(6);
            this.panel1.Size = new System.Drawing.Size(1633, 30);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = global::NORNEREN.Properties.Resources.refresh_icon3;
            this.btnRefresh.Location = new System.Drawing.Point(1591, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(38, 25);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(1489, 5);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDate.TabIndex = 1;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1455, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uc20WeekLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "uc20WeekLoading";
            this.Size = new System.Drawing.Size(1645, 518);
            this.Load += new System.EventHandler(this.uc20WeekLoading_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.DataGridView dgvRecords;
        private System.Windows.Forms.Panel panel1;
        private NORNEREN.DALSATOR.AutoDateTimePicker dtpDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWeek20;
        private System.Windows.Forms.TextBox txtWeek19;
        private System.Windows.Forms.TextBox txtWeek18;
        private System.Windows.Forms.TextBox txtWeek17;
        private System.Windows.Forms.TextBox txtWeek16;
        private System.Windows.Forms.TextBox txtWeek15;
        private System.Windows.Forms.TextBox txtWeek14;
        private System.Windows.Forms.TextBox txtWeek13;
        private System.Windows.Forms.TextBox txtWeek12;
        private System.Windows.Forms.TextBox txtWeek11;
        private System.Windows.Forms.TextBox txtPrevious;
        private System.Windows.Forms.TextBox txtWeek1;
        private System.Windows.Forms.TextBox txtWeek3;
        private System.Windows.Forms.TextBox txtWeek4;
        private System.Windows.Forms.TextBox txtWeek5;
        private System.Windows.Forms.TextBox txtWeek6;
        private System.Windows.Forms.TextBox txtWeek7;
        private System.Windows.Forms.TextBox txtWeek2;
        private System.Windows.Forms.TextBox txtWeek10;
        private System.Windows.Forms.TextBox txtWeek9;
        private System.Windows.Forms.TextBox txtWeek8;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWeek21;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGridViewTextBoxColumn Work_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weekly_Capacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Day_Capacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Previous;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week_20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Week21;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoDate;
    }
}
