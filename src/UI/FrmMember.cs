/*
 * Logs a member in by card number or mobile number. The login button trims the input and asks
 * MemberBll to log in. On success it keeps the returned member in Member and closes the dialog
 * with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 会员登录：输入卡号或手机号
    /// </summary>
    public class FrmMember : FrmBase
    {
        private TextBox txtCode;
        private Label lblMessage;

        /// <summary>
        /// 登录成功的会员，未登录为null
        /// </summary>
        public KMember Member { get; private set; }

        public FrmMember()
        {
            SetTitle("会员登录");
            ClientSize = new Size(400, 140);
            txtCode = AddTextBox("txtCode", "卡号/手机号：", 18);
            lblMessage = AddConfirmButtons("btnLogin", "登录", 56, btnLogin_Click);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string code = txtCode.Text.Trim();
            // Blank input does nothing and shows no message.
            if (code.Length == 0)
            {
                return;
            }
            KMember member = new MemberBll().LoginMember(code);
            // A failed login leaves Member unset and the dialog open, with the returned message
            // shown, so the cashier can try again.
            if (!member.Success)
            {
                lblMessage.Text = member.Message;
                return;
            }
            Member = member;
            DialogResult = DialogResult.OK;
        }
    }
}
