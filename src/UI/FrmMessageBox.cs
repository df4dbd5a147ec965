/*
 * Asks the cashier to confirm something: Enter or 确定 gives OK, and Esc or 取消 gives Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 确认框：确定返回OK，其它返回Cancel
    /// </summary>
    public class FrmMessageBox : FrmBase
    {
        public FrmMessageBox(string title, string text)
        {
            SetTitle(title);
            ClientSize = new Size(400, 140);
            // The label is made 60 high so the text has room for several lines.
            AddLabel("lblMessage", text, 10, 20, 380).Height = 60;
            AcceptButton = AddButton("btnOK", "确定", DialogResult.OK);
            CancelButton = AddButton("btnCancel", "取消", DialogResult.Cancel);
            DialogResult = DialogResult.Cancel;
        }
    }
}
