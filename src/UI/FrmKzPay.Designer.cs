namespace JALVINO.GarnoNix.UI
{
    partial class FrmKzPay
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
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblPaidAmt = new System.Windows.Forms.Label();
            this.lblPayableAmt = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.dgvCoupon = new System.Windows.Forms.DataGridView();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvUsedCoupon = new System.Windows.Forms.DataGridView();
            this.ColSerialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPayNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValidAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRemainAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOper = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pnlUsedCoupon = new UPanel();
            this.tabInput = new System.Windows.Forms.TabControl();
            this.tpCoupon = new System.Windows.Forms.TabPage();
            this.pnlCoupon = new UPanel();
            this.tpKeyboard = new System.Windows.Forms.TabPage();
            this.uNumKey1 = new UNumKey();
            this.btnAutoUse = new System.Windows.Forms.Button();
            this.lblInfo3 = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoupon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsedCoupon)).BeginInit();
            this.pnlUsedCoupon.SuspendLayout();
            this.tabInput.SuspendLayout();
            this.tpCoupon.SuspendLayout();
            this.pnlCoupon.SuspendLayout();
            this.tpKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo1.Location = new System.Drawing.Point(13, 84);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(114, 20);
            this.lblInfo1.TabIndex = 0;
            this.lblInfo1.Text = "应收金额：";
            // 
            // lblInfo2
            // 
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo2.Location = new System.Drawing.Point(13, 131);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(114, 20);
            this.lblInfo2.TabIndex = 1;
            this.lblInfo2.Text = "卡券已付：";
            // 
            // lblPaidAmt
            // 
            this.lblPaidAmt.AutoSize = true;
            this.lblPaidAmt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaidAmt.ForeColor = System.Drawing.Color.FromArgb(11, 183, 81);
            this.lblPaidAmt.Location = new System.Drawing.Point(258, 131);
            this.lblPaidAmt.Name = "lblPaidAmt";
            this.lblPaidAmt.Size = new System.Drawing.Size(58, 22);
            this.lblPaidAmt.TabIndex = 3;
            this.lblPaidAmt.Text = "0.00";
            // 
            // lblPayableAmt
            // 
            this.lblPayableAmt.AutoSize = true;
            this.lblPayableAmt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayableAmt.ForeColor = System.Drawing.Color.FromArgb(244, 74, 74);
            this.lblPayableAmt.Location = new System.Drawing.Point(258, 82);
            this.lblPayableAmt.Name = "lblPayableAmt";
            this.lblPayableAmt.Size = new System.Drawing.Size(58, 22);
            this.lblPayableAmt.TabIndex = 2;
            this.lblPayableAmt.Text = "0.00";
            // 
            // txtInput
            // 
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInput.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.Location = new System.Drawing.Point(18, 168);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(248, 38);
            this.txtInput.TabIndex = 4;
            this.txtInput.UseSystemPasswordChar = true;
            // 
            // btnRead
            // 
            this.btnRead.BackColor = System.Drawing.Color.FromArgb(242, 132, 0);
            this.btnRead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRead.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRead.ForeColor = System.Drawing.Color.White;
            this.btnRead.Location = new System.Drawing.Point(272, 168);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 40);
            this.btnRead.TabIndex = 5;
            this.btnRead.Text = "读IC卡(F1)";
            this.btnRead.UseVisualStyleBackColor = false;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Location = new System.Drawing.Point(18, 324);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(150, 50);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.Text = "确认支付(F2)";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // dgvCoupon
            // 
            this.dgvCoupon.AllowUserToAddRows = false;
            this.dgvCoupon.AllowUserToDeleteRows = false;
            this.dgvCoupon.BackgroundColor = System.Drawing.Color.White;
            this.dgvCoupon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCoupon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCoupon.ColumnHeadersVisible = false;
            this.dgvCoupon.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDescription});
            this.dgvCoupon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCoupon.Location = new System.Drawing.Point(1, 1);
            this.dgvCoupon.Name = "dgvCoupon";
            this.dgvCoupon.RowHeadersVisible = false;
            this.dgvCoupon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvCoupon.RowTemplate.Height = 36;
            this.dgvCoupon.Size = new System.Drawing.Size(386, 264);
            this.dgvCoupon.TabIndex = 7;
            this.dgvCoupon.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCoupon_CellClick);
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.DataPropertyName = "Description";
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // dgvUsedCoupon
            // 
            this.dgvUsedCoupon.AllowUserToAddRows = false;
            this.dgvUsedCoupon.AllowUserToDeleteRows = false;
            this.dgvUsedCoupon.BackgroundColor = System.Drawing.Color.White;
            this.dgvUsedCoupon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvUsedCoupon.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvUsedCoupon.ColumnHeadersHeight = 25;
            this.dgvUsedCoupon.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSerialNo,
            this.ColTypeName,
            this.ColPayName,
            this.ColPayNo,
            this.ColValidAmt,
            this.ColRemainAmt,
            this.ColOper});
            this.dgvUsedCoupon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUsedCoupon.Location = new System.Drawing.Point(1, 1);
            this.dgvUsedCoupon.Name = "dgvUsedCoupon";
            this.dgvUsedCoupon.RowHeadersVisible = false;
            this.dgvUsedCoupon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvUsedCoupon.RowTemplate.Height = 36;
            this.dgvUsedCoupon.Size = new System.Drawing.Size(749, 130);
            this.dgvUsedCoupon.TabIndex = 9;
            this.dgvUsedCoupon.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUsedCoupon_CellClick);
            // 
            // ColSerialNo
            // 
            this.ColSerialNo.DataPropertyName = "SerialNo";
            this.ColSerialNo.HeaderText = "序号";
            this.ColSerialNo.Name = "ColSerialNo";
            this.ColSerialNo.ReadOnly = true;
            this.ColSerialNo.Width = 50;
            // 
            // ColTypeName
            // 
            this.ColTypeName.DataPropertyName = "Type";
            this.ColTypeName.HeaderText = "支付方式";
            this.ColTypeName.Name = "ColTypeName";
            this.ColTypeName.ReadOnly = true;
            this.ColTypeName.Width = 120;
            // 
            // ColPayName
            // 
            this.ColPayName.DataPropertyName = "PayName";
            this.ColPayName.HeaderText = "支付名称";
            this.ColPayName.Name = "ColPayName";
            this.ColPayName.ReadOnly = true;
            this.ColPayName.Width = 120;
            // 
            // ColPayNo
            // 
            this.ColPayNo.DataPropertyName = "PayNo";
            this.ColPayNo.HeaderText = "卡号/券号";
            this.ColPayNo.Name = "ColPayNo";
            this.ColPayNo.ReadOnly = true;
            this.ColPayNo.Width = 175;
            // 
            // ColValidAmt
            // 
            this.ColValidAmt.DataPropertyName = "ValidAmt";
            this.ColValidAmt.HeaderText = "支付金额";
            this.ColValidAmt.Name = "ColValidAmt";
            this.ColValidAmt.ReadOnly = true;
            this.ColValidAmt.Width = 80;
            // 
            // ColRemainAmt
            // 
            this.ColRemainAmt.DataPropertyName = "RemainAmt";
            this.ColRemainAmt.HeaderText = "支付后余额/积分";
            this.ColRemainAmt.Name = "ColRemainAmt";
            this.ColRemainAmt.ReadOnly = true;
            this.ColRemainAmt.Width = 120;
            // 
            // ColOper
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.NullValue = "删除(F7)";
            this.ColOper.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColOper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColOper.HeaderText = "操作";
            this.ColOper.Name = "ColOper";
            this.ColOper.ReadOnly = true;
            this.ColOper.Width = 80;
            // 
            // pnlUsedCoupon
            // 
            this.pnlUsedCoupon.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.pnlUsedCoupon.BorderSide = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.pnlUsedCoupon.Controls.Add(this.dgvUsedCoupon);
            this.pnlUsedCoupon.Location = new System.Drawing.Point(17, 387);
            this.pnlUsedCoupon.Name = "pnlUsedCoupon";
            this.pnlUsedCoupon.Padding = new System.Windows.Forms.Padding(1);
            this.pnlUsedCoupon.Size = new System.Drawing.Size(751, 132);
            this.pnlUsedCoupon.TabIndex = 10;
            // 
            // tabInput
            // 
            this.tabInput.Controls.Add(this.tpCoupon);
            this.tabInput.Controls.Add(this.tpKeyboard);
            this.tabInput.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabInput.ItemSize = new System.Drawing.Size(76, 30);
            this.tabInput.Location = new System.Drawing.Point(366, 68);
            this.tabInput.Name = "tabInput";
            this.tabInput.SelectedIndex = 0;
            this.tabInput.Size = new System.Drawing.Size(402, 310);
            this.tabInput.TabIndex = 11;
            // 
            // tpCoupon
            // 
            this.tpCoupon.Controls.Add(this.pnlCoupon);
            this.tpCoupon.Location = new System.Drawing.Point(4, 34);
            this.tpCoupon.Name = "tpCoupon";
            this.tpCoupon.Padding = new System.Windows.Forms.Padding(3);
            this.tpCoupon.Size = new System.Drawing.Size(394, 272);
            this.tpCoupon.TabIndex = 0;
            this.tpCoupon.Text = "(F3)卡券";
            this.tpCoupon.UseVisualStyleBackColor = true;
            // 
            // pnlCoupon
            // 
            this.pnlCoupon.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.pnlCoupon.BorderSide = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.pnlCoupon.Controls.Add(this.dgvCoupon);
            this.pnlCoupon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCoupon.Location = new System.Drawing.Point(3, 3);
            this.pnlCoupon.Name = "pnlCoupon";
            this.pnlCoupon.Padding = new System.Windows.Forms.Padding(1);
            this.pnlCoupon.Size = new System.Drawing.Size(388, 266);
            this.pnlCoupon.TabIndex = 8;
            // 
            // tpKeyboard
            // 
            this.tpKeyboard.Controls.Add(this.uNumKey1);
            this.tpKeyboard.Location = new System.Drawing.Point(4, 34);
            this.tpKeyboard.Name = "tpKeyboard";
            this.tpKeyboard.Padding = new System.Windows.Forms.Padding(3);
            this.tpKeyboard.Size = new System.Drawing.Size(394, 272);
            this.tpKeyboard.TabIndex = 1;
            this.tpKeyboard.Text = "(F4)键盘";
            this.tpKeyboard.UseVisualStyleBackColor = true;
            // 
            // uNumKey1
            // 
            this.uNumKey1.BackColor = System.Drawing.Color.FromArgb(230, 231, 232);
            this.uNumKey1.Location = new System.Drawing.Point(16, 9);
            this.uNumKey1.Name = "uNumKey1";
            this.uNumKey1.Size = new System.Drawing.Size(362, 255);
            this.uNumKey1.TabIndex = 0;
            // 
            // btnAutoUse
            // 
            this.btnAutoUse.BackColor = System.Drawing.Color.FromArgb(244, 74, 74);
            this.btnAutoUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoUse.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAutoUse.ForeColor = System.Drawing.Color.White;
            this.btnAutoUse.Location = new System.Drawing.Point(197, 324);
            this.btnAutoUse.Name = "btnAutoUse";
            this.btnAutoUse.Size = new System.Drawing.Size(150, 50);
            this.btnAutoUse.TabIndex = 12;
            this.btnAutoUse.Text = "自动用券";
            this.btnAutoUse.UseVisualStyleBackColor = false;
            this.btnAutoUse.Visible = false;
            this.btnAutoUse.Click += new System.EventHandler(this.btnAutoUse_Click);
            // 
            // lblInfo3
            // 
            this.lblInfo3.AutoSize = true;
            this.lblInfo3.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo3.Location = new System.Drawing.Point(14, 224);
            this.lblInfo3.Name = "lblInfo3";
            this.lblInfo3.Size = new System.Drawing.Size(135, 20);
            this.lblInfo3.TabIndex = 13;
            this.lblInfo3.Text = "套餐流水号：";
            // 
            // lblCode
            // 
            this.lblCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCode.Location = new System.Drawing.Point(15, 253);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(322, 57);
            this.lblCode.TabIndex = 14;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("宋体", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(15, 55);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(284, 13);
            this.lblTip.TabIndex = 15;
            this.lblTip.Text = "(F5)焦点定位到输入框，(F6)使用当前选中卡券";
            // 
            // FrmKzPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 537);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblInfo3);
            this.Controls.Add(this.btnAutoUse);
            this.Controls.Add(this.tabInput);
            this.Controls.Add(this.pnlUsedCoupon);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblInfo1);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblInfo2);
            this.Controls.Add(this.lblPaidAmt);
            this.Controls.Add(this.lblPayableAmt);
            this.KeyPreview = true;
            this.Name = "FrmKzPay";
            this.Text = "FrmKzPay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKzPay_FormClosing);
            this.Load += new System.EventHandler(this.FrmKzPay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmKzPay_KeyDown);
            this.Controls.SetChildIndex(this.lblPayableAmt, 0);
            this.Controls.SetChildIndex(this.lblPaidAmt, 0);
            this.Controls.SetChildIndex(this.lblInfo2, 0);
            this.Controls.SetChildIndex(this.txtInput, 0);
            this.Controls.SetChildIndex(this.lblInfo1, 0);
            this.Controls.SetChildIndex(this.btnRead, 0);
            this.Controls.SetChildIndex(this.btnConfirm, 0);
            this.Controls.SetChildIndex(this.pnlUsedCoupon, 0);
            this.Controls.SetChildIndex(this.tabInput, 0);
            this.Controls.SetChildIndex(this.btnAutoUse, 0);
            this.Controls.SetChildIndex(this.lblInfo3, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.lblTip, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoupon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsedCoupon)).EndInit();
            this.pnlUsedCoupon.ResumeLayout(false);
            this.tabInput.ResumeLayout(false);
            this.tpCoupon.ResumeLayout(false);
            this.pnlCoupon.ResumeLayout(false);
            this.tpKeyboard.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblPaidAmt;
        private System.Windows.Forms.Label lblPayableAmt;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.DataGridView dgvCoupon;
        private System.Windows.Forms.DataGridView dgvUsedCoupon;
        private UPanel pnlUsedCoupon;
        private System.Windows.Forms.TabControl tabInput;
        private System.Windows.Forms.TabPage tpCoupon;
        private System.Windows.Forms.TabPage tpKeyboard;
        private UNumKey uNumKey1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private UPanel pnlCoupon;
        private System.Windows.Forms.Button btnAutoUse;
        private System.Windows.Forms.Label lblInfo3;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSerialNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPayNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValidAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRemainAmt;
        private System.Windows.Forms.DataGridViewButtonColumn ColOper;
        private System.Windows.Forms.Label lblTip;
    }
}
