/*
 * Shows a suggested coupon taken from KResult.Message and its deduction taken from RefundAmt, with
 * OK and Cancel buttons. The caller reads DialogResult to accept or decline. F2 turns 12.5 into
 * 12.50.
 */
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 确认自动用券：显示建议的券与抵扣金额
    /// </summary>
    public class FrmConfirmPay : FrmBase
    {
        public FrmConfirmPay(KResult result)
        {
            SetTitle("自动用券");
            ClientSize = new Size(400, 150);
            // The label is made 40 high so a long coupon text can wrap onto two lines.
            AddLabel("lblCoupon", string.Format("使用卡券：{0}", result.Message), 10, 14, 380).Height = 40;
            AddLabel("lblAmt", string.Format("抵扣金额：{0:F2}", result.RefundAmt), 10, 60, 380);
            AcceptButton = AddButton("btnOK", "确定", DialogResult.OK);
            CancelButton = AddButton("btnCancel", "取消", DialogResult.Cancel);
        }
    }
}
