/*
 * Checks a member's payment password. The OK button sends the member id given to the constructor
 * and the typed password to TradeBll. It closes with OK when the check succeeds; otherwise it
 * shows the returned message and stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 支付密码验证
    /// </summary>
    public class FrmPasswordValidation : FrmBase
    {
        private string _memberId;
        private TextBox txtPassword;
        private Label lblMessage;

        public FrmPasswordValidation(string memberId)
        {
            _memberId = memberId;
            SetTitle("支付密码");
            ClientSize = new Size(400, 140);
            txtPassword = AddTextBox("txtPassword", "支付密码：", 18);
            txtPassword.UseSystemPasswordChar = true;
            lblMessage = AddConfirmButtons("btnOK", "确定", 56, btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The password is sent exactly as typed, without trimming, and an empty one is sent
            // too.
            KResult result = new TradeBll().CheckPayPassword(_memberId, txtPassword.Text);
            if (!result.Success)
            {
                lblMessage.Text = result.Message;
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
