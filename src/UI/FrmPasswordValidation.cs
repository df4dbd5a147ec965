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
        private TextBox txtPassword = new TextBox();
        private Label lblMessage;

        public FrmPasswordValidation(string memberId)
        {
            _memberId = memberId;
            SetTitle("支付密码");
            ClientSize = new Size(400, 140);
            AddLabel("lblPassword", "支付密码：", 10, 22, 100);
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.Location = new Point(110, 18);
            txtPassword.Width = 270;
            Controls.Add(txtPassword);
            lblMessage = AddLabel("lblMessage", string.Empty, 10, 56, 380);
            lblMessage.ForeColor = Color.Red;
            Button btnOK = AddButton("btnOK", "确定", DialogResult.None);
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            CancelButton = AddButton("btnCancel", "取消", DialogResult.Cancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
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
