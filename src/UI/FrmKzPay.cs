/*
 * Runs card and coupon payment for one trade. It starts from a KTradeResult holding the available
 * coupons and those already used. Each action goes through TradeBll.ConfirmPay: 0 for a typed or
 * card-read code, 1 for a coupon picked from dgvCoupon, and 2 to cancel a used coupon. After each
 * success the returned CouponList replaces the available list, used coupons go to the front of
 * _usedCoupon, and RefreshData redraws the amounts and rows. Confirming settles WorkFlow.Current.
 * Closing with payments but no confirmation offers to cancel the trade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Util;

namespace JALVINO.GarnoNix.UI
{
    public partial class FrmKzPay : FrmBase
    {
        /// <summary>
        /// Set only by the KTradeResult constructor; Load reads it without a null check, so the
        /// form needs that constructor.
        /// </summary>
        KTradeResult _tradeResult;
        /// <summary>
        /// Set only after a successful confirm, so FormClosing skips its cancel prompt.
        /// </summary>
        bool _confirmPay = false;
        /// <summary>
        /// Once true it stays true for the form's life, so later coupons skip the password prompt
        /// whatever their member.
        /// </summary>
        bool _isPwdChecked = false;
        TradeBll _tradeBll = new TradeBll();
        /// <summary>
        /// Kept newest first; RefreshData allows cancelling only index 0.
        /// </summary>
        List<KCoupon> _usedCoupon = new List<KCoupon>();
        /// <summary>
        /// List&lt;T&gt; raises no change events, so the grid binds through this source and
        /// RefreshData calls ResetBindings after each change.
        /// </summary>
        BindingSource _usedCouponSource = new BindingSource();

        public KResult Result { get; set; }

        public FrmKzPay()
        {
            InitializeComponent();
            this.SetTitle("卡券支付");
            dgvUsedCoupon.DataSource = _usedCouponSource;
            // Column generation is off, so only the designer columns show, filled through their
            // DataPropertyName.
            dgvCoupon.AutoGenerateColumns = false;
            dgvUsedCoupon.AutoGenerateColumns = false;

            // Keypad presses go into txtInput, and its Enter key runs the same lookup as the
            // Return key.
            uNumKey1.BindControl(txtInput);
            uNumKey1.EnterKeyPress += uNumKey1_EnterKeyPress;
            this.Result = new KResult();
        }

        private void uNumKey1_EnterKeyPress(object obj)
        {
            Query();
        }

        public FrmKzPay(KTradeResult result)
            : this()
        {
            _tradeResult = result;
        }

        private void FrmKzPay_Load(object sender, EventArgs e)
        {
            // Inserting each at index 0 reverses the incoming order: [A, B] becomes [B, A].
            foreach (KCoupon coupon in _tradeResult.UsedCouponList)
            {
                _usedCoupon.Insert(0, coupon);
            }
            dgvCoupon.DataSource = _tradeResult.CouponList;
            _usedCouponSource.DataSource = _usedCoupon;
            RefreshData();
            // With no available coupons, the keyboard tab opens instead.
            if (dgvCoupon.Rows.Count == 0)
            {
                tabInput.SelectedIndex = 1;
            }

            if (_tradeResult.EnableAutoUseCoupon)
            {
                btnAutoUse.Visible = true;
            }

            txtInput.Focus();
            txtInput.Select();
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
            KCoupon coupon = dgvCoupon.CurrentRow.DataBoundItem as KCoupon;
            // PayAmt is reset first. Only a type "3" coupon with point editing allowed and
            // positive point values gets an amount, from FrmPointPay; cancelling that dialog drops
            // the whole use.
            coupon.PayAmt = 0;
            if (coupon.Type.Id == "3" && _tradeResult.EnableEditPoint && coupon.ValidPoint > 0 && coupon.CashToPointRate > 0)
            {
                using (FrmPointPay form = new FrmPointPay(coupon))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    coupon.PayAmt = form.PayAmt;
                }
            }

            // Asked only for member coupons flagged "Y" whose type code is KSA or KBP.
            if (!_isPwdChecked && coupon.IsCheckPayPwd == "Y" && !string.IsNullOrEmpty(coupon.MemberId))
            {
                if (coupon.Type.Code == "KSA" || coupon.Type.Code == "KBP")
                {
                    using (FrmPasswordValidation form = new FrmPasswordValidation(coupon.MemberId))
                    {
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        _isPwdChecked = true;
                    }
                }
            }

            // On success only the first returned used coupon is added, and its Id goes to lblCode.
            KTradeResult result = _tradeBll.ConfirmPay(coupon, 1);
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                return;
            }

            if (result.UsedCouponList != null && result.UsedCouponList.Count > 0)
            {
                _usedCoupon.Insert(0, result.UsedCouponList[0]);
                this.lblCode.Text = result.UsedCouponList[0].Id;
            }
            dgvCoupon.DataSource = result.CouponList;
            RefreshData();
        }

        private void dgvUsedCoupon_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header clicks.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (dgvUsedCoupon.Columns[e.ColumnIndex].Name != "ColOper")
            {
                return;
            }

            CancelPay(e.RowIndex);
        }

        /// <summary>
        /// Only the row with AllowCancel, which RefreshData sets for the newest coupon, can be
        /// cancelled, so cancellations unwind in reverse order of use.
        /// </summary>
        void CancelPay(int rowIndex)
        {
            KCoupon coupon = dgvUsedCoupon.Rows[rowIndex].DataBoundItem as KCoupon;
            if (!coupon.AllowCancel)
            {
                return;
            }

            KTradeResult result = _tradeBll.ConfirmPay(coupon, 2);
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                return;
            }
            // Removal is by reference, so the bound item itself must be in _usedCoupon.
            _usedCoupon.Remove(coupon);
            dgvCoupon.DataSource = result.CouponList;
            RefreshData();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // An empty box triggers a card read; a non-empty message means the read failed and
            // stops the lookup.
            string code = txtInput.Text.Trim();
            if (code.Length == 0)
            {
                string message = string.Empty;
                code = CardReader.ReadCard(out message);
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(message);
                    return;
                }
                txtInput.Text = code;
            }
            Query();
        }

        void Query()
        {
            string code = txtInput.Text.Trim();
            if (code.Length == 0)
            {
                return;
            }
            // A code matching any used coupon's PayNo is refused before reaching the server.
            KCoupon coupon = _usedCoupon.Find(u => u.PayNo == code);
            if (coupon != null)
            {
                MessageBox.Show(string.Format("[{0}]卡券已使用！", code));
                txtInput.Focus();
                txtInput.SelectAll();
                return;
            }

            // The lookup sends a bare coupon whose Id is the typed code.
            coupon = new KCoupon();
            coupon.Id = code;
            KTradeResult result = _tradeBll.ConfirmPay(coupon, 0);
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                txtInput.Text = string.Empty;
                txtInput.Focus();
                txtInput.Select();
                return;
            }

            if (result.UsedCouponList != null && result.UsedCouponList.Count > 0)
            {
                // lblCode is updated even when the coupon is not added; only a positive ValidAmt
                // puts it in the used list.
                this.lblCode.Text = result.UsedCouponList[0].Id;
                if (result.UsedCouponList[0].ValidAmt > 0)
                {
                    _usedCoupon.Insert(0, result.UsedCouponList[0]);
                }
            }
            dgvCoupon.DataSource = result.CouponList;
            RefreshData();

            // Coupons returned by the lookup bring the coupon tab forward.
            if (dgvCoupon.Rows.Count > 0)
            {
                tabInput.SelectedIndex = 0;
            }

            txtInput.Text = string.Empty;
            txtInput.Focus();
            txtInput.Select();
        }

        private void FrmKzPay_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control; handlers
            // called with null sender and args do not read them.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.Return:
                    Query();
                    break;
                case Keys.F1:
                    btnRead_Click(null, null);
                    break;
                case Keys.F2:
                    btnConfirm_Click(null, null);
                    break;
                case Keys.F3:
                    tabInput.SelectedIndex = 0;
                    dgvCoupon.Focus();
                    break;
                case Keys.F4:
                    tabInput.SelectedIndex = 1;
                    txtInput.Focus();
                    txtInput.SelectAll();
                    break;
                case Keys.F5:
                    txtInput.Focus();
                    txtInput.SelectAll();
                    break;
                case Keys.F6:
                    UseCoupon();
                    break;
                case Keys.F7:
                    if (dgvUsedCoupon.CurrentCell != null)
                    {
                        CancelPay(dgvUsedCoupon.CurrentCell.RowIndex);
                    }
                    break;
                case Keys.Up:
                    SelectRow(-1);
                    break;
                case Keys.Down:
                    SelectRow(1);
                    break;
            }
        }

        private void FrmKzPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This also runs when confirming closes the form, where _confirmPay stops the prompt.
            // Answering No keeps the form open. A failed cancel only shows its message, and the
            // form still closes.
            if (WorkFlow.Current.PayList.Count > 0 && !_confirmPay)
            {
                DialogResult result = MessageBox.Show("是否取消付款？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                KResult ret = _tradeBll.CancelTrade(WorkFlow.Current);
                if (!ret.Success)
                {
                    MessageBox.Show(ret.Message);
                }
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Nothing is settled until at least one coupon is used.
            if (this.dgvUsedCoupon.Rows.Count == 0)
            {
                return;
            }
            KResult result = _tradeBll.ConfirmPay(WorkFlow.Current);
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                return;
            }
            // Setting DialogResult closes the modal form, so Result must be assigned first.
            this.Result = result;
            _confirmPay = true;
            this.DialogResult = DialogResult.OK;
        }

        void RefreshData()
        {
            // Shows what is still due: PayableAmt 100 and PaidAmt 30 give "70.00".
            lblPayableAmt.Text = (WorkFlow.Current.PayableAmt - WorkFlow.Current.PaidAmt).ToString("F2");
            lblPaidAmt.Text = WorkFlow.Current.PaidAmt.ToString("F2");
            int c = this.dgvCoupon.Rows.Count;
            // Three rows give "(F3)卡券[3]"; zero rows drop the bracket.
            this.tpCoupon.Text = string.Format("(F3)卡券{0}", c == 0 ? string.Empty : string.Format("[{0}]", c));

            if (this._usedCoupon.Count == 0)
            {
                btnConfirm.BackColor = System.Drawing.Color.FromArgb(178, 178, 178);
            }
            else
            {
                btnConfirm.BackColor = System.Drawing.Color.FromArgb(11, 183, 81);
            }
            // With three used coupons, serials become 1, 2, 3, and only serial 1 (the newest) is
            // cancellable.
            for (int i = 0; i < _usedCoupon.Count; i++)
            {
                _usedCoupon[i].SerialNo = i + 1;
                _usedCoupon[i].AllowCancel = (i == 0);
            }

            _usedCouponSource.ResetBindings(false);

            // Runs after ResetBindings so the rows match the list. White text on the white grid
            // hides "删除(F7)" on rows that cannot be cancelled.
            foreach (DataGridViewRow row in dgvUsedCoupon.Rows)
            {
                var coupon = (KCoupon)row.DataBoundItem;
                if (!coupon.AllowCancel)
                {
                    row.Cells["ColOper"].Style.ForeColor = System.Drawing.Color.White;
                }
            }

            txtInput.Focus();
            txtInput.Select();
        }

        private void btnAutoUse_Click(object sender, EventArgs e)
        {
            // AutoUseCoupon returns a proposal; its Message is shown through FrmConfirmPay and
            // then sent back unchanged to ConfirmAutoUseCoupon.
            KResult autoPayResult = _tradeBll.AutoUseCoupon();
            if (!autoPayResult.Success)
            {

                MessageBox.Show(autoPayResult.Message);
                return;
            }

            using (FrmConfirmPay form = new FrmConfirmPay(autoPayResult))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            KTradeResult result = _tradeBll.ConfirmAutoUseCoupon(autoPayResult.Message);
            if (!result.Success)
            {
                MessageBox.Show(result.Message);
                return;
            }

            // Each returned coupon goes to the front, so the last in the list ends up first and is
            // the one that can be cancelled.
            foreach (KCoupon coupon in result.UsedCouponList)
            {
                _usedCoupon.Insert(0, coupon);
            }
            dgvCoupon.DataSource = result.CouponList;
            RefreshData();
        }

        void SelectRow(int offset)
        {
            // Arrow keys move the coupon selection only while txtInput has focus on the coupon
            // tab. When the grid has focus, its own arrow handling is used.
            if (dgvCoupon.Rows.Count == 0 || dgvCoupon.Focused)
            {
                return;
            }

            if (!txtInput.Focused || tabInput.SelectedIndex != 0)
            {
                return;
            }

            // With no current cell, counting starts at row 0, so Down selects row 1.
            int rowIndex = -1;
            if (dgvCoupon.CurrentCell == null)
            {
                rowIndex = 0;
            }
            else
            {
                rowIndex = dgvCoupon.CurrentCell.RowIndex;
            }
            rowIndex += offset;
            // Moving past either end is ignored rather than wrapped: from row 0, Up gives -1 and
            // nothing changes.
            if (rowIndex < 0 || rowIndex >= dgvCoupon.Rows.Count)
            {
                return;
            }

            if (dgvCoupon.CurrentCell != null)
            {
                dgvCoupon.CurrentCell.Selected = false;
            }
            dgvCoupon.CurrentCell = dgvCoupon[0, rowIndex];
            dgvCoupon.CurrentCell.Selected = true;
        }

    }
}
