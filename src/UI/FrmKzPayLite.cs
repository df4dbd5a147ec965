/*
 * Runs a coupon payment dialog with two grids: the upper one lists coupons that can be applied,
 * and the lower one lists coupons already applied, newest first. Clicking an available coupon
 * calls TradeBll.ConfirmPay in mode 1, puts the first returned used coupon at the top and rebinds
 * the available list from the same result. The 删除 button on the top used row calls mode 2 and
 * removes that row. After each change, RefreshData recomputes the amount labels from
 * WorkFlow.Current and renumbers the rows so that only the newest one can be cancelled. Confirm
 * validates the whole WorkFlow.Current and sets Result; closing without confirming, when payments
 * exist, asks whether to roll them back with CancelTrade.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    public partial class FrmKzPayLite : Form
    {
        /// <summary>
        /// Colour of the one-pixel frame drawn in OnPaint, since the designer removes the system
        /// border.
        /// </summary>
        private Color _borderColor = Color.FromArgb(18, 141, 242);

        private TradeBll _tradeBll = new TradeBll();
        /// <summary>
        /// Applied coupons in display order, with index 0 the most recent; RefreshData relies on
        /// this order to let only the first row be cancelled.
        /// </summary>
        private List<KCoupon> _usedCoupon = new List<KCoupon>();
        private BindingSource _usedCouponSource = new BindingSource();
        public KResult Result { get; set; }
        /// <summary>
        /// Set only by the two-argument constructor and read in FrmKzPayLite_Load, so the form must
        /// be created through that constructor.
        /// </summary>
        private KTradeResult _tradeResult;

        // 已确认是否付款成功
        private Boolean _confirmPay;
        public FrmKzPayLite()
        {
            InitializeComponent();

            // Binding through a BindingSource lets RefreshData call ResetBindings after
            // _usedCoupon is changed in place, instead of reassigning DataSource.
            dgvUsedCoupon.DataSource = _usedCouponSource;
            dgvCoupon.AutoGenerateColumns = false;
            dgvUsedCoupon.AutoGenerateColumns = false;
            Result = new KResult();
        }

        public FrmKzPayLite(KTradeResult result, UserFormStyle style) : this()
        {
            _tradeResult = result;
          

             this.Width = style.FormWidth;
            this.Height = style.FormHeight;
            lblInfo1.Font = new System.Drawing.Font("宋体", style.TopFontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPayableAmt.Font = new System.Drawing.Font("宋体", style.TopFontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblInfo2.Font = new System.Drawing.Font("宋体",style.TopFontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPaidAmt.Font = new System.Drawing.Font("宋体",style.TopFontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dgvCoupon.RowTemplate.Height = style.RowHeight;
            dgvCoupon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", style.FontSize,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
            dgvUsedCoupon.RowTemplate.Height = style.RowHeight;
            dgvUsedCoupon.RowTemplate.DefaultCellStyle.Font= new System.Drawing.Font("宋体", style.FontSize,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
            tlpMain.RowStyles[3].Height = style.ButtonHeight;
            pnlConfirm.Width = style.ButtonWidth;
            pnlConfirm.Height = style.ButtonHeight;
            pnlCancel.Width = style.ButtonWidth;
            pnlCancel.Height = style.ButtonHeight;

            int topPanelLeft = (pnlTop.Width - pnlAmtInfo.Width) / 2;
            if(topPanelLeft < 0)
            {
                topPanelLeft = 0;
            }
            pnlAmtInfo.Left = topPanelLeft;


            // buttonLeft is the gap between the two buttons; with the designer sizes, (896 - 160 -
            // 160 - 300) / 2 = 138 puts Confirm at 138 and Cancel at 598. If the sum is negative,
            // Confirm goes to 0 and the gap shrinks to 2.
            int buttonLeft = 300;
            int buttonMid = (pnlBottom.Width - pnlConfirm.Width - pnlCancel.Width - buttonLeft) / 2;
            if (buttonMid < 0)
            {
                buttonMid = 0;
                buttonLeft = 2;
            }

            pnlConfirm.Left = buttonMid;
            pnlCancel.Left = buttonMid + pnlConfirm.Width + buttonLeft;

        }
        protected  override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen Pen = new Pen(_borderColor))
            {
                e.Graphics.DrawRectangle(Pen, 0, 0, this.Width - 1, this.Height - 1);             
            }
        }


        /// <summary>
        /// Inserting each item at index 0 reverses the trade's used list, so its last item ends up
        /// on the top row.
        /// </summary>
        private void FrmKzPayLite_Load(object sender, EventArgs e)
        {

            foreach(var item  in _tradeResult.UsedCouponList)
            {
                _usedCoupon.Insert(0, item);
            }
            dgvCoupon.DataSource = _tradeResult.CouponList;
            _usedCouponSource.DataSource = _usedCoupon;
            RefreshData();
        }
        private void RefreshData()
        {
            // Shows the amount still outstanding rather than the full payable amount, e.g. payable
            // 100 and paid 30 gives 70.00.
            lblPayableAmt.Text = (WorkFlow.Current.PayableAmt - WorkFlow.Current.PaidAmt).ToString("F2");
            lblPaidAmt.Text = WorkFlow.Current.PaidAmt.ToString("F2");
            // Serial numbers are 1-based in display order, and only row 0 may be cancelled, so
            // payments are undone newest first.
            for(int i = 0; i < _usedCoupon.Count; i++)
            {
                _usedCoupon[i].SerialNo = i + 1;
                _usedCoupon[i].AllowCancel = i == 0;
            }
            _usedCouponSource.ResetBindings(false);
            // Hides the 删除 text on rows that cannot be cancelled by painting it white; this must
            // run after ResetBindings so the rows match the renumbered list.
            foreach(DataGridViewRow row in dgvUsedCoupon.Rows)
            {
                var item = row.DataBoundItem as KCoupon;
                if(item.AllowCancel == false)
                {
                    row.Cells["ColOper"].Style.ForeColor = Color.White;
                }
            }
        }


        private void dgvCoupon_CellClick(object sender, DataGridViewCellEventArgs e)
        {



            UseCoupon();
        }
        private void UseCoupon()
        {
            if (dgvCoupon.CurrentRow == null)
            {
                return;
            }
            var coupon = dgvCoupon.CurrentRow.DataBoundItem as KCoupon;
            // PayAmt stays 0 unless the point dialog below supplies an amount.
            coupon.PayAmt = 0;
            // Point coupons (type id "3") open FrmPointPay only when editing is enabled and both
            // points and rate are positive; closing that dialog without OK applies nothing.
            if (coupon.Type.Id == "3" && _tradeResult.EnableEditPoint == true
                && coupon.ValidPoint > 0 && coupon.CashToPointRate > 0)
            {
                using (var frm = new FrmPointPay(coupon))
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    coupon.PayAmt = frm.PayAmt;
                }
            }




            var tradeResult = _tradeBll.ConfirmPay(coupon, 1);
            if (!tradeResult.Success)
            {
                MessageBox.Show(tradeResult.Message);
                return;
            }
            // Only the first used coupon in the result is added to the list, while the available
            // list is replaced by the whole returned CouponList.
            if (tradeResult.UsedCouponList != null && tradeResult.UsedCouponList.Count > 0)
            {
                _usedCoupon.Insert(0, tradeResult.UsedCouponList[0]);
            }
            dgvCoupon.DataSource = tradeResult.CouponList;
            RefreshData();
        }

        private void dgvUsedCoupon_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            var colName = dgvUsedCoupon.Columns[e.ColumnIndex].Name;
            if (colName != "ColOper")
            {
                return;
            }

            CancelPay(e.RowIndex);
        }

        /// <summary>
        /// Mode 2 reverses an applied coupon, and the AllowCancel check limits it to the top row.
        /// The row is removed locally only after the call succeeds.
        /// </summary>
        private void CancelPay(int rowIndex)
        {
            var coupon = dgvUsedCoupon.Rows[rowIndex].DataBoundItem as KCoupon;
            if (!coupon.AllowCancel)
            {
                return;
            }

            var tradeResult = _tradeBll.ConfirmPay(coupon, 2);
            if (!tradeResult.Success)
            {
                MessageBox.Show(tradeResult.Message);
                return;
            }

            _usedCoupon.Remove(coupon);

            dgvCoupon.DataSource = tradeResult.CouponList;
            RefreshData();
        }

        private void FrmKzPayLite_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when payments exist and Confirm has not succeeded. Answering
            // No keeps the form open, and a failed CancelTrade is reported while the form still
            // closes.
            if (WorkFlow.Current.PayList.Count > 0)
            {
                if (!_confirmPay)
                {
                    var dr = MessageBox.Show("是否取消付款？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    var result = _tradeBll.CancelTrade(WorkFlow.Current);
                    if (!result.Success)
                    {
                        MessageBox.Show(result.Message);
                    }
                }
                
            }
        }


        private void btnAutoUse_Click(object sender, EventArgs e)
        {
            // AutoUseCoupon returns a proposal that the user checks in FrmConfirmPay; its Message
            // is then passed to ConfirmAutoUseCoupon to apply it.
            var result = _tradeBll.AutoUseCoupon();
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                return;
            }

            using (var frm = new FrmConfirmPay(result))
            {

                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                
            }

            var tradeResult = _tradeBll.ConfirmAutoUseCoupon(result.Message);
            if (!tradeResult.Success)
            {
                MessageBox.Show(tradeResult.Message);
                return;
            }
            // Each returned coupon is inserted at the top, so they appear in reverse of the
            // returned order.
            foreach (var item in tradeResult.UsedCouponList)
            {
                _usedCoupon.Insert(0, item);
            }

            dgvCoupon.DataSource = tradeResult.CouponList;
            RefreshData();
        }

        private void pnlConfirm_Click(object sender, EventArgs e)
        {
            // Confirm does nothing while no coupon has been applied.
            if (dgvUsedCoupon.Rows.Count == 0)
            {
                return;
            }

            var result = _tradeBll.ConfirmPay(WorkFlow.Current);
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                return;
            }
            this.Result = result;
            // Setting _confirmPay before DialogResult makes the closing that follows skip the
            // cancel prompt in FrmKzPayLite_FormClosing.
            _confirmPay = true;
            DialogResult = DialogResult.OK;
        }

        private void pnlCancel_Click(object sender, EventArgs e)
        {
            // Closing goes through FrmKzPayLite_FormClosing, which may roll back payments already
            // made.
            this.Close();
        }

    }
}
