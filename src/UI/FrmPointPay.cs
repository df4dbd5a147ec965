/*
 * Lets the cashier choose how many of a member's points to spend and converts them to a cash
 * amount in PayAmt. PayAmt is set only when a valid entry closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Util;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 积分抵扣：输入使用的积分
    /// </summary>
    public class FrmPointPay : FrmBase
    {
        private KCoupon _coupon;
        private TextBox txtPoint;
        private Label lblMessage;

        /// <summary>
        /// 抵扣金额 = 积分 / 积分兑换比例，截取2位小数
        /// </summary>
        public double PayAmt { get; private set; }

        public FrmPointPay(KCoupon coupon)
        {
            _coupon = coupon;
            SetTitle("积分支付");
            ClientSize = new Size(400, 160);
            AddLabel("lblInfo", string.Format("可用积分{0}，{1}积分抵1元", coupon.ValidPoint, coupon.CashToPointRate), 10, 14, 380);
            txtPoint = AddTextBox("txtPoint", "使用积分：", 44);
            // The box starts filled with all available points.
            txtPoint.Text = coupon.ValidPoint.ToString();
            lblMessage = AddConfirmButtons("btnOK", "确定", 80, btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal point = UtilData.TryParseDecimal(txtPoint.Text.Trim());
            // Non-numeric text parses to 0 and is rejected here. Fractional point counts within
            // the range are accepted.
            if (point <= 0 || point > _coupon.ValidPoint)
            {
                lblMessage.Text = string.Format("积分须大于0且不超过{0}", _coupon.ValidPoint);
                return;
            }
            // Example: 250 points at 100 per yuan give 2.50. 199 points at 300 per yuan give
            // 0.6633…, which is truncated to 0.66 and never rounded up.
            PayAmt = (double)UtilData.TruncateDecimalTo2(point / _coupon.CashToPointRate);
            DialogResult = DialogResult.OK;
        }
    }
}
