/*
 * Shows a message in a read-only, vertically scrolling multi-line box with a single 确定 button,
 * which is also the Enter key and closes the dialog with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 提示信息（只有确定按钮）
    /// </summary>
    public class FrmMessage : FrmBase
    {
        public FrmMessage(string title, string text)
        {
            SetTitle(title);
            ClientSize = new Size(460, 260);
            TextBox txtMessage = new TextBox();
            txtMessage.Name = "txtMessage";
            txtMessage.Multiline = true;
            txtMessage.ReadOnly = true;
            txtMessage.ScrollBars = ScrollBars.Vertical;
            txtMessage.Location = new Point(10, 10);
            txtMessage.Size = new Size(440, 200);
            // A null or empty text shows the title in the box instead.
            txtMessage.Text = string.IsNullOrEmpty(text) ? title : text;
            Controls.Add(txtMessage);
            AcceptButton = AddButton("btnOK", "确定", DialogResult.OK);
        }
    }
}
