namespace NORNEREN.frmDirectory
{
    partial class frmSelectAlternativeEmail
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectAlternativeEmail));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectEmail6 = new System.Windows.Forms.Button();
            this.btnSelectEmail5 = new System.Windows.Forms.Button();
            this.btnSelectEmail4 = new System.Windows.Forms.Button();
            this.btnSelectEmail3 = new System.Windows.Forms.Button();
            this.btnSelectEmail2 = new System.Windows.Forms.Button();
            this.btnSelectEmail1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.txtContactEmailWork3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtContactEmailWork2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txtContactEmailWork1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtContactEmailPrivate3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEmailContactWork = new System.Windows.Forms.Button();
            this.btnEmailContactPrivate = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtContactEmailPrivate1 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtContactEmailPrivate2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.Location = new System.Drawing.Point(448, 186);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(65, 23);
            this.btnSave.TabIndex = 118;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(377, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 23);
            this.btnCancel.TabIndex = 117;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectEmail6
            // 
            this.btnSelectEmail6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectEmail6.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmail6.Image")));
            this.btnSelectEmail6.Location = new System.Drawing.Point(484, 157);
            this.btnSelectEmail6.Name = "btnSelectEmail6";
            this.btnSelectEmail6.Size = new System.Drawing.Size(29, 23);
            this.btnSelectEmail6.TabIndex = 116;
            this.btnSelectEmail6.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelectEmail6, "Select As Main Email");
            this.btnSelectEmail6.UseVisualStyleBackColor = true;
            this.btnSelectEmail6.Click += new System.EventHandler(this.btnSelectEmail6_Click);
            // 
            // btnSelectEmail5
            // 
            this.btnSelectEmail5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectEmail5.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmail5.Image")));
            this.btnSelectEmail5.Location = new System.Drawing.Point(484, 127);
            this.btnSelectEmail5.Name = "btnSelectEmail5";
            this.btnSelectEmail5.Size = new System.Drawing.Size(29, 23);
            this.btnSelectEmail5.TabIndex = 115;
            this.btnSelectEmail5.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelectEmail5, "Select As Main Email");
            this.btnSelectEmail5.UseVisualStyleBackColor = true;
            this.btnSelectEmail5.Click += new System.EventHandler(this.btnSelectEmail5_Click);
            // 
            // btnSelectEmail4
            // 
            this.btnSelectEmail4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectEmail4.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmail4.Image")));
            this.btnSelectEmail4.Location = new System.Drawing.Point(484, 97);
            this.btnSelectEmail4.Name = "btnSelectEmail4";
            this.btnSelectEmail4.Size = new System.Drawing.Size(29, 23);
            this.btnSelectEmail4.TabIndex = 114;
            this.btnSelectEmail4.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelectEmail4, "Select As Main Email");
            this.btnSelectEmail4.UseVisualStyleBackColor = true;
            this.btnSelectEmail4.Click += new System.EventHandler(this.btnSelectEmail4_Click);
            // 
            // btnSelectEmail3
            // 
            this.btnSelectEmail3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectEmail3.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmail3.Image")));
            this.btnSelectEmail3.Location = new System.Drawing.Point(484, 67);
            this.btnSelectEmail3.Name = "btnSelectEmail3";
            this.btnSelectEmail3.Size = new System.Drawing.Size(29, 23);
            this.btnSelectEmail3.TabIndex = 113;
            this.btnSelectEmail3.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelectEmail3, "Select As Main Email");
            this.btnSelectEmail3.UseVisualStyleBackColor = true;
            this.btnSelectEmail3.Click += new System.EventHandler(this.btnSelectEmail3_Click);
            // 
            // btnSelectEmail2
            // 
            this.btnSelectEmail2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectEmail2.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmail2.Image")));
            this.btnSelectEmail2.Location = new System.Drawing.Point(484, 38);
            this.btnSelectEmail2.Name = "btnSelectEmail2";
            this.btnSelectEmail2.Size = new System.Drawing.Size(29, 23);
            this.btnSelectEmail2.TabIndex = 112;
            this.btnSelectEmail2.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelectEmail2, "Select As Main Email");
            this.btnSelectEmail2.UseVisualStyleBackColor = true;
            this.btnSelectEmail2.Click += new System.EventHandler(this.btnSelectEmail2_Click);
            // 
            // btnSelectEmail1
            // 
            this.btnSelectEmail1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectEmail1.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmail1.Image")));
            this.btnSelectEmail1.Location = new System.Drawing.Point(484, 8);
            this.btnSelectEmail1.Name = "btnSelectEmail1";
            this.btnSelectEmail1.Size = new System.Drawing.Size(29, 23);
            this.btnSelectEmail1.TabIndex = 111;
            this.btnSelectEmail1.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSelectEmail1, "Select As Main Email");
            this.btnSelectEmail1.UseVisualStyleBackColor = true;
            this.btnSelectEmail1.Click += new System.EventHandler(this.btnSelectEmail1_Click);
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button3.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.button3.Location = new System.Drawing.Point(449, 157);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(29, 23);
            this.button3.TabIndex = 110;
            this.button3.TabStop = false;
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button4.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.button4.Location = new System.Drawing.Point(449, 127);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(29, 23);
            this.button4.TabIndex = 109;
            this.button4.TabStop = false;
            this.button4.UseVisualStyleBackColor = true;
            // 
            // txtContactEmailWork3
            // 
            this.txtContactEmailWork3.Location = new System.Drawing.Point(84, 159);
            this.txtContactEmailWork3.Name = "txtContactEmailWork3";
            this.txtContactEmailWork3.Size = new System.Drawing.Size(359, 20);
            this.txtContactEmailWork3.TabIndex = 106;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(13, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 108;
            this.label3.Text = "Email (Alt. 6)";
            // 
            // txtContactEmailWork2
            // 
            this.txtContactEmailWork2.Location = new System.Drawing.Point(84, 129);
            this.txtContactEmailWork2.Name = "txtContactEmailWork2";
            this.txtContactEmailWork2.Size = new System.Drawing.Size(359, 20);
            this.txtContactEmailWork2.TabIndex = 105;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(13, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 107;
            this.label4.Text = "Email (Alt. 5)";
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.button1.Location = new System.Drawing.Point(449, 97);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 23);
            this.button1.TabIndex = 104;
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button2.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.button2.Location = new System.Drawing.Point(449, 67);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(29, 23);
            this.button2.TabIndex = 103;
            this.button2.TabStop = false;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // txtContactEmailWork1
            // 
            this.txtContactEmailWork1.Location = new System.Drawing.Point(84, 99);
            this.txtContactEmailWork1.Name = "txtContactEmailWork1";
            this.txtContactEmailWork1.Size = new System.Drawing.Size(359, 20);
            this.txtContactEmailWork1.TabIndex = 100;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(13, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 102;
            this.label1.Text = "Email (Alt. 4)";
            // 
            // txtContactEmailPrivate3
            // 
            this.txtContactEmailPrivate3.Location = new System.Drawing.Point(84, 69);
            this.txtContactEmailPrivate3.Name = "txtContactEmailPrivate3";
            this.txtContactEmailPrivate3.Size = new System.Drawing.Size(359, 20);
            this.txtContactEmailPrivate3.TabIndex = 99;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(13, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 101;
            this.label2.Text = "Email (Alt. 3)";
            // 
            // btnEmailContactWork
            // 
            this.btnEmailContactWork.Enabled = false;
            this.btnEmailContactWork.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEmailContactWork.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.btnEmailContactWork.Location = new System.Drawing.Point(449, 38);
            this.btnEmailContactWork.Name = "btnEmailContactWork";
            this.btnEmailContactWork.Size = new System.Drawing.Size(29, 23);
            this.btnEmailContactWork.TabIndex = 98;
            this.btnEmailContactWork.TabStop = false;
            this.btnEmailContactWork.UseVisualStyleBackColor = true;
            // 
            // btnEmailContactPrivate
            // 
            this.btnEmailContactPrivate.Enabled = false;
            this.btnEmailContactPrivate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEmailContactPrivate.Image = global::NORNEREN.Properties.Resources.mail_send1;
            this.btnEmailContactPrivate.Location = new System.Drawing.Point(449, 8);
            this.btnEmailContactPrivate.Name = "btnEmailContactPrivate";
            this.btnEmailContactPrivate.Size = new System.Drawing.Size(29, 23);
            this.btnEmailContactPrivate.TabIndex = 97;
            this.btnEmailContactPrivate.TabStop = false;
            this.btnEmailContactPrivate.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(13, 43);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 13);
            this.label23.TabIndex = 96;
            this.label23.Text = "Email (Alt. 2)";
            // 
            // txtContactEmailPrivate1
            // 
            this.txtContactEmailPrivate1.Location = new System.Drawing.Point(84, 10);
            this.txtContactEmailPrivate1.Name = "txtContactEmailPrivate1";
            this.txtContactEmailPrivate1.Size = new System.Drawing.Size(359, 20);
            this.txtContactEmailPrivate1.TabIndex = 93;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(13, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 13);
            this.label22.TabIndex = 95;
            this.label22.Text = "Email (Alt. 1)";
            // 
            // txtContactEmailPrivate2
            // 
            this.txtContactEmailPrivate2.Location = new System.Drawing.Point(84, 40);
            this.txtContactEmailPrivate2.Name = "txtContactEmailPrivate2";
            this.txtContactEmailPrivate2.Size = new System.Drawing.Size(359, 20);
            this.txtContactEmailPrivate2.TabIndex = 94;
            // 
            // frmSelectAlternativeEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 216);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelectEmail6);
            this.Controls.Add(this.btnSelectEmail5);
            this.Controls.Add(this.btnSelectEmail4);
            this.Controls.Add(this.btnSelectEmail3);
            this.Controls.Add(this.btnSelectEmail2);
            this.Controls.Add(this.btnSelectEmail1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.txtContactEmailWork3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtContactEmailWork2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.txtContactEmailWork1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtContactEmailPrivate3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnEmailContactWork);
            this.Controls.Add(this.btnEmailContactPrivate);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtContactEmailPrivate1);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.txtContactEmailPrivate2);
            this.Name = "frmSelectAlternativeEmail";
            this.Text = "Alternative Emails";
            this.Load += new System.EventHandler(this.frmSelectAlternativeEmail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelectEmail6;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSelectEmail5;
        private System.Windows.Forms.Button btnSelectEmail4;
        private System.Windows.Forms.Button btnSelectEmail3;
        private System.Windows.Forms.Button btnSelectEmail2;
        private System.Windows.Forms.Button btnSelectEmail1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox txtContactEmailWork3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtContactEmailWork2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtContactEmailWork1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtContactEmailPrivate3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnEmailContactWork;
        private System.Windows.Forms.Button btnEmailContactPrivate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtContactEmailPrivate1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtContactEmailPrivate2;
    }
}
