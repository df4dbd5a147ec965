/*
 * Once the form is first shown, fetches the server version and compares it with the local version
 * given to the constructor. It shows the result and exposes it through Version and IsNewVersion
 * for the caller to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Util;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 版本检查：打开时查询服务器版本
    /// </summary>
    public class FrmUpdate : FrmBase
    {
        private string _localVersion;
        private Label lblMessage;

        public UtilLog Log { get; set; }

        /// <summary>
        /// 服务器版本比本地新
        /// </summary>
        public bool IsNewVersion { get; private set; }

        /// <summary>
        /// 服务器版本
        /// </summary>
        public string Version { get; private set; }

        public FrmUpdate(string localVersion)
        {
            _localVersion = localVersion;
            SetTitle("软件更新");
            ClientSize = new Size(400, 130);
            lblMessage = AddLabel("lblMessage", "正在检查版本……", 10, 20, 380);
            lblMessage.Height = 50;
            AcceptButton = AddButton("btnOK", "确定", DialogResult.OK);
            Shown += FrmUpdate_Shown;
        }

        private void FrmUpdate_Shown(object sender, EventArgs e)
        {
            // This runs on the UI thread inside Shown, so the form does not respond until
            // GetVersion returns. On success the server version is carried in Message.
            KResult version = new SystemBll().GetVersion();
            // On failure, Version stays null and IsNewVersion stays false.
            if (!version.Success)
            {
                lblMessage.Text = string.Format("检查版本失败：{0}", version.Message);
            }
            else
            {
                Version = version.Message;
                // Only a strictly newer server version counts; an equal or older one gives false.
                IsNewVersion = UtilData.CompareVersion(Version, _localVersion) > 0;
                lblMessage.Text = IsNewVersion
                    ? string.Format("本地版本{0}，检测到新版本{1}", _localVersion, Version)
                    : string.Format("本地版本{0}已是最新版本", _localVersion);
            }
            if (Log != null)
            {
                // AppendD only buffers the timestamped line. The caller must still call Log.Write
                // for it to reach the log file.
                Log.AppendD(lblMessage.Text + "\r\n");
            }
        }
    }
}
