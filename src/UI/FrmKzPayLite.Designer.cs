namespace JALVINO.GarnoNix.UI
{
    partial class FrmKzPayLite
    {
        /// <summary>
        /// 设计器所需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.DataGridView dgvCoupon;
        private System.Windows.Forms.DataGridView dgvUsedCoupon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblPayableAmt;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.Label lblPaidAmt;
        private JALVINO.GarnoNix.UI.UPanelT pnlConfirm;
        private JALVINO.GarnoNix.UI.UPanelT pnlCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSerialNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPayNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValidAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRemainAmt;
        private System.Windows.Forms.DataGridViewButtonColumn ColOper;
        private System.Windows.Forms.Panel pnlAmtInfo;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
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
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblPaidAmt = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblPayableAmt = new System.Windows.Forms.Label();
            this.pnlAmtInfo = new System.Windows.Forms.Panel();
            this.pnlCancel = new JALVINO.GarnoNix.UI.UPanelT();
            this.pnlConfirm = new JALVINO.GarnoNix.UI.UPanelT();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoupon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsedCoupon)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlAmtInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.dgvCoupon, 0, 1);
            this.tlpMain.Controls.Add(this.dgvUsedCoupon, 0, 2);
            this.tlpMain.Controls.Add(this.pnlBottom, 0, 3);
            this.tlpMain.Controls.Add(this.pnlTop, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(1, 1);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpMain.Size = new System.Drawing.Size(898, 748);
            this.tlpMain.TabIndex = 0;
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
            this.dgvCoupon.Location = new System.Drawing.Point(1, 41);
            this.dgvCoupon.Margin = new System.Windows.Forms.Padding(1);
            this.dgvCoupon.Name = "dgvCoupon";
            this.dgvCoupon.RowHeadersVisible = false;
            this.dgvCoupon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 16.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvCoupon.RowTemplate.Height = 50;
            this.dgvCoupon.Size = new System.Drawing.Size(896, 377);
            this.dgvCoupon.TabIndex = 0;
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUsedCoupon.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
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
            this.dgvUsedCoupon.Location = new System.Drawing.Point(1, 420);
            this.dgvUsedCoupon.Margin = new System.Windows.Forms.Padding(1);
            this.dgvUsedCoupon.Name = "dgvUsedCoupon";
            this.dgvUsedCoupon.RowHeadersVisible = false;
            this.dgvUsedCoupon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 16.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvUsedCoupon.RowTemplate.Height = 50;
            this.dgvUsedCoupon.Size = new System.Drawing.Size(896, 251);
            this.dgvUsedCoupon.TabIndex = 1;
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
            this.ColTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypeName.DataPropertyName = "Type";
            this.ColTypeName.FillWeight = 15F;
            this.ColTypeName.HeaderText = "支付方式";
            this.ColTypeName.Name = "ColTypeName";
            this.ColTypeName.ReadOnly = true;
            // 
            // ColPayName
            // 
            this.ColPayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPayName.DataPropertyName = "PayName";
            this.ColPayName.FillWeight = 25F;
            this.ColPayName.HeaderText = "支付名称";
            this.ColPayName.Name = "ColPayName";
            this.ColPayName.ReadOnly = true;
            // 
            // ColPayNo
            // 
            this.ColPayNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPayNo.DataPropertyName = "PayNo";
            this.ColPayNo.FillWeight = 30F;
            this.ColPayNo.HeaderText = "卡号/券号";
            this.ColPayNo.Name = "ColPayNo";
            this.ColPayNo.ReadOnly = true;
            // 
            // ColValidAmt
            // 
            this.ColValidAmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValidAmt.DataPropertyName = "ValidAmt";
            this.ColValidAmt.FillWeight = 10F;
            this.ColValidAmt.HeaderText = "支付金额";
            this.ColValidAmt.Name = "ColValidAmt";
            this.ColValidAmt.ReadOnly = true;
            // 
            // ColRemainAmt
            // 
            this.ColRemainAmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRemainAmt.DataPropertyName = "RemainAmt";
            this.ColRemainAmt.FillWeight = 20F;
            this.ColRemainAmt.HeaderText = "支付后余额/积分";
            this.ColRemainAmt.Name = "ColRemainAmt";
            this.ColRemainAmt.ReadOnly = true;
            // 
            // ColOper
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.NullValue = "删除";
            this.ColOper.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColOper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColOper.HeaderText = "操作";
            this.ColOper.Name = "ColOper";
            this.ColOper.ReadOnly = true;
            this.ColOper.Width = 80;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlCancel);
            this.pnlBottom.Controls.Add(this.pnlConfirm);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(1, 673);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(896, 74);
            this.pnlBottom.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlAmtInfo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(1, 1);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(1);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(896, 38);
            this.pnlTop.TabIndex = 3;
            // 
            // lblInfo2
            // 
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo2.Location = new System.Drawing.Point(323, 8);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(130, 23);
            this.lblInfo2.TabIndex = 5;
            this.lblInfo2.Text = "卡券已付：";
            // 
            // lblPaidAmt
            // 
            this.lblPaidAmt.AutoSize = true;
            this.lblPaidAmt.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaidAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(183)))), ((int)(((byte)(81)))));
            this.lblPaidAmt.Location = new System.Drawing.Point(461, 8);
            this.lblPaidAmt.Name = "lblPaidAmt";
            this.lblPaidAmt.Size = new System.Drawing.Size(62, 23);
            this.lblPaidAmt.TabIndex = 6;
            this.lblPaidAmt.Text = "0.00";
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo1.Location = new System.Drawing.Point(0, 8);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(130, 23);
            this.lblInfo1.TabIndex = 3;
            this.lblInfo1.Text = "应收金额：";
            // 
            // lblPayableAmt
            // 
            this.lblPayableAmt.AutoSize = true;
            this.lblPayableAmt.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayableAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.lblPayableAmt.Location = new System.Drawing.Point(138, 8);
            this.lblPayableAmt.Name = "lblPayableAmt";
            this.lblPayableAmt.Size = new System.Drawing.Size(62, 23);
            this.lblPayableAmt.TabIndex = 4;
            this.lblPayableAmt.Text = "0.00";
            // 
            // pnlAmtInfo
            // 
            this.pnlAmtInfo.Controls.Add(this.lblInfo1);
            this.pnlAmtInfo.Controls.Add(this.lblInfo2);
            this.pnlAmtInfo.Controls.Add(this.lblPaidAmt);
            this.pnlAmtInfo.Controls.Add(this.lblPayableAmt);
            this.pnlAmtInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlAmtInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAmtInfo.Name = "pnlAmtInfo";
            this.pnlAmtInfo.Size = new System.Drawing.Size(620, 38);
            this.pnlAmtInfo.TabIndex = 7;
            // 
            // pnlCancel
            // 
            this.pnlCancel.BackgroundImage = global::JALVINO.GarnoNix.Properties.Resources.btn_white;
            this.pnlCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlCancel.DisplayText = "取消";
            this.pnlCancel.Location = new System.Drawing.Point(500, 0);
            this.pnlCancel.Name = "pnlCancel";
            this.pnlCancel.Size = new System.Drawing.Size(160, 70);
            this.pnlCancel.TabIndex = 1;
            this.pnlCancel.Click += new System.EventHandler(this.pnlCancel_Click);
            // 
            // pnlConfirm
            // 
            this.pnlConfirm.BackgroundImage = global::JALVINO.GarnoNix.Properties.Resources.btn_blue;
            this.pnlConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlConfirm.DisplayText = "确定";
            this.pnlConfirm.ForeColor = System.Drawing.Color.White;
            this.pnlConfirm.Location = new System.Drawing.Point(150, 0);
            this.pnlConfirm.Name = "pnlConfirm";
            this.pnlConfirm.Size = new System.Drawing.Size(160, 70);
            this.pnlConfirm.TabIndex = 0;
            this.pnlConfirm.Click += new System.EventHandler(this.pnlConfirm_Click);
            // 
            // FrmKzPayLite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 750);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmKzPayLite";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmKzPayPos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKzPayLite_FormClosing);
            this.Load += new System.EventHandler(this.FrmKzPayLite_Load);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoupon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsedCoupon)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlAmtInfo.ResumeLayout(false);
            this.pnlAmtInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
