namespace JALVINO.GarnoNix.UI
{
    partial class FrmKzReturn
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.Label lblTotalAmt;
        private System.Windows.Forms.Label lblRefundAmt;
        private UPanel pnlInfo;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label lblInstruction;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblTotalAmt = new System.Windows.Forms.Label();
            this.lblRefundAmt = new System.Windows.Forms.Label();
            this.pnlInfo = new JALVINO.GarnoNix.UI.UPanel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo1.Location = new System.Drawing.Point(90, 145);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(114, 20);
            this.lblInfo1.TabIndex = 1;
            this.lblInfo1.Text = "卡券支付：";
            // 
            // lblInfo2
            // 
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo2.Location = new System.Drawing.Point(27, 91);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(177, 20);
            this.lblInfo2.TabIndex = 2;
            this.lblInfo2.Text = "本次退款总金额：";
            // 
            // lblTotalAmt
            // 
            this.lblTotalAmt.AutoSize = true;
            this.lblTotalAmt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.lblTotalAmt.Location = new System.Drawing.Point(240, 90);
            this.lblTotalAmt.Name = "lblTotalAmt";
            this.lblTotalAmt.Size = new System.Drawing.Size(58, 22);
            this.lblTotalAmt.TabIndex = 3;
            this.lblTotalAmt.Text = "0.00";
            // 
            // lblRefundAmt
            // 
            this.lblRefundAmt.AutoSize = true;
            this.lblRefundAmt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRefundAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(183)))), ((int)(((byte)(81)))));
            this.lblRefundAmt.Location = new System.Drawing.Point(240, 144);
            this.lblRefundAmt.Name = "lblRefundAmt";
            this.lblRefundAmt.Size = new System.Drawing.Size(58, 22);
            this.lblRefundAmt.TabIndex = 4;
            this.lblRefundAmt.Text = "0.00";
            // 
            // pnlInfo
            // 
            this.pnlInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pnlInfo.BorderSide = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.pnlInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInfo.Location = new System.Drawing.Point(369, 63);
            this.pnlInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(3);
            this.pnlInfo.Size = new System.Drawing.Size(396, 402);
            this.pnlInfo.TabIndex = 5;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Location = new System.Drawing.Point(97, 415);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(150, 50);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.Text = "确认退款(F2)";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblInstruction
            // 
            this.lblInstruction.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInstruction.Location = new System.Drawing.Point(15, 241);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(348, 136);
            this.lblInstruction.TabIndex = 7;
            this.lblInstruction.Text = "卡券退款按原支付方式退款并按退款金额扣减成长值、积分，原赠送的卡、券全部从会员账户中删除（微信红包除外）。\r\n【注意】原支付方式（套餐、券）过期、作废等非正常状态也会原路退还，退款成功后这部分非正常状态的支付方式将不能再次支付。\r\n退款" +
    "优先级：券支付 > 积分 > 业务套餐 > 储值余额。";
            // 
            // FrmKzReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 480);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.lblRefundAmt);
            this.Controls.Add(this.lblTotalAmt);
            this.Controls.Add(this.lblInfo2);
            this.Controls.Add(this.lblInfo1);
            this.KeyPreview = true;
            this.Name = "FrmKzReturn";
            this.Text = "FrmKzReturn";
            this.Load += new System.EventHandler(this.FrmKzReturn_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmKzReturn_KeyDown);
            this.Controls.SetChildIndex(this.lblInfo1, 0);
            this.Controls.SetChildIndex(this.lblInfo2, 0);
            this.Controls.SetChildIndex(this.lblTotalAmt, 0);
            this.Controls.SetChildIndex(this.lblRefundAmt, 0);
            this.Controls.SetChildIndex(this.pnlInfo, 0);
            this.Controls.SetChildIndex(this.btnConfirm, 0);
            this.Controls.SetChildIndex(this.lblInstruction, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
