// Stand-in for the maker's KzMemberPay component (KzMemberPay.dll), which cannot be had here.
// It asks the cashier for the pick-up code, and talks to the server named by InterfaceAddress in
// KzConfig.ini of the program folder (the member platform stand-in, stubs/KzServer).
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using KzMemberPay.Model;
using KzMemberPay.Model.Professional;
using Newtonsoft.Json;

namespace KzMemberPay.Command
{
    public class PaymentMethod
    {
        public const string SelfDeliveryPath = "/kzMemberPay/posSelfDelivery";
        public const string ConfirmDeliveryPath = "/kzMemberPay/confirmSelfDelivery";

        private static string ConfigFile
        {
            get { return Path.Combine(Application.StartupPath, "KzConfig.ini"); }
        }

        /// <summary>
        /// 查询自提订单；code为空时请收银员输入提货码，取消时返回空retCode
        /// </summary>
        public StorageCardRet PosSelfDelivery(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                code = AskCode();
                if (code == null)
                {
                    return new StorageCardRet { retCode = string.Empty };
                }
            }
            return Post<StorageCardRet>(SelfDeliveryPath, new { extractingCode = code });
        }

        /// <summary>
        /// 提交自提结果
        /// </summary>
        public DelSelfDeliveryIntoShopServletRet ConfirmSelfDelivery(DelSelfDeliveryIntoShopServletSendRet send, string s)
        {
            return Post<DelSelfDeliveryIntoShopServletRet>(ConfirmDeliveryPath, send);
        }

        /// <summary>
        /// 编辑并保存KzConfig.ini
        /// </summary>
        public void ChangeConfig()
        {
            using (Form form = new Form())
            {
                form.Text = "客至设置";
                form.ClientSize = new Size(480, 320);
                form.StartPosition = FormStartPosition.CenterScreen;
                TextBox text = new TextBox { Name = "txtConfig", Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
                text.Text = File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile, Encoding.UTF8) : string.Empty;
                form.Controls.Add(text);
                form.Controls.Add(Buttons(form));
                if (form.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllText(ConfigFile, text.Text, Encoding.UTF8);
                }
            }
        }

        private static string AskCode()
        {
            using (Form form = new Form())
            {
                form.Text = "商城自提";
                form.ClientSize = new Size(320, 90);
                form.StartPosition = FormStartPosition.CenterScreen;
                Label label = new Label { Text = "提货码：", Location = new Point(10, 14), AutoSize = true };
                TextBox text = new TextBox { Name = "txtCode", Location = new Point(80, 10), Width = 220 };
                form.Controls.Add(label);
                form.Controls.Add(text);
                form.Controls.Add(Buttons(form));
                return form.ShowDialog() == DialogResult.OK ? text.Text.Trim() : null;
            }
        }

        private static Panel Buttons(Form form)
        {
            Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button ok = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(form.ClientSize.Width - 170, 8) };
            Button cancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(form.ClientSize.Width - 85, 8) };
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return panel;
        }

        private static T Post<T>(string path, object request)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers.Add("Content-Type", "application/json;charset=UTF-8");
                string reply = client.UploadString(ReadAddress().TrimEnd('/') + path, "POST", JsonConvert.SerializeObject(request));
                return JsonConvert.DeserializeObject<T>(reply);
            }
        }

        private static string ReadAddress()
        {
            if (File.Exists(ConfigFile))
            {
                foreach (string line in File.ReadAllLines(ConfigFile, Encoding.UTF8))
                {
                    int index = line.IndexOf('=');
                    if (index > 0 && line.Substring(0, index).Trim() == "InterfaceAddress")
                    {
                        return line.Substring(index + 1).Trim();
                    }
                }
            }
            throw new InvalidOperationException("KzConfig.ini中未配置InterfaceAddress");
        }
    }
}
