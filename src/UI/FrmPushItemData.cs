/*
 * Loads one kind of archive (items, categories or brands, chosen in the combo box), shows it in a
 * grid, and pushes the loaded list through SyncDataBll. The owner does the loading through the
 * LoadPushList event. The list it returns is kept in _list, which 推送 sends as is, so loading has
 * to come before pushing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 档案推送：1商品 2分类 3品牌
    /// </summary>
    public class FrmPushItemData : FrmBase
    {
        private ComboBox cboType = new ComboBox();
        private DataGridView dgvData = new DataGridView();
        private Label lblMessage;
        /// <summary>
        /// Holds the last loaded list. It starts empty, so pushing before any load only shows a
        /// message.
        /// </summary>
        private List<KPushArchive> _list = new List<KPushArchive>();

        /// <summary>
        /// 加载推送档案，KZEventArgs.ID为档案类型
        /// </summary>
        public event FormFunc<List<KPushArchive>> LoadPushList;

        public FrmPushItemData()
        {
            SetTitle("档案推送");
            ClientSize = new Size(700, 440);
            cboType.Name = "cboType";
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.Location = new Point(10, 10);
            cboType.Width = 160;
            cboType.Items.AddRange(new object[] { "商品", "分类", "品牌" });
            cboType.SelectedIndex = 0;
            Controls.Add(cboType);
            Button btnLoad = new Button();
            btnLoad.Name = "btnLoad";
            btnLoad.Text = "加载";
            btnLoad.Location = new Point(180, 6);
            btnLoad.Size = new Size(90, 30);
            btnLoad.Click += btnLoad_Click;
            Controls.Add(btnLoad);
            dgvData.Name = "dgvData";
            dgvData.Location = new Point(10, 44);
            dgvData.Size = new Size(680, 310);
            dgvData.ReadOnly = true;
            dgvData.AllowUserToAddRows = false;
            Controls.Add(dgvData);
            lblMessage = AddLabel("lblMessage", string.Empty, 10, 362, 680);
            Button btnPush = AddButton("btnPush", "推送", DialogResult.None);
            btnPush.Click += btnPush_Click;
            CancelButton = AddButton("btnClose", "关闭", DialogResult.Cancel);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Combo box index 0, 1 or 2 becomes the type "1", "2" or "3".
            KZEventArgs args = new KZEventArgs((cboType.SelectedIndex + 1).ToString());
            // A missing handler and a null result both give an empty list.
            _list = LoadPushList == null ? new List<KPushArchive>() : LoadPushList(args) ?? new List<KPushArchive>();
            // The old rows are removed before either branch below, so a failed load leaves the
            // grid empty.
            dgvData.DataSource = null;
            // A handler can refuse the type by setting Cancel. The list is then cleared so 推送 has
            // nothing to send.
            if (LoadPushList == null || args.Cancel)
            {
                _list.Clear();
                lblMessage.Text = string.Format("未提供{0}档案", cboType.Text);
                return;
            }
            // A typed array, so the grid shows the columns of the kind loaded.
            Array rows = Array.CreateInstance(_list.Count > 0 ? _list[0].GetType() : typeof(KPushArchive), _list.Count);
            ((System.Collections.ICollection)_list).CopyTo(rows, 0);
            // The copy above needs every item to be assignable to the first item's type, or it
            // throws. An empty load binds a zero-length KPushArchive array.
            dgvData.DataSource = rows;
            lblMessage.Text = string.Format("已加载{0}条{1}档案", _list.Count, cboType.Text);
        }

        private void btnPush_Click(object sender, EventArgs e)
        {
            // The count is checked first, so SyncDataBll is never called with an empty list.
            if (_list.Count == 0)
            {
                lblMessage.Text = "没有可推送的档案";
                return;
            }
            // Sends the last loaded list, even if the combo box has since been switched to another
            // type.
            KResult result = new SyncDataBll().PushData(_list);
            lblMessage.Text = result.Success ? string.Format("推送成功，共{0}条", _list.Count) : string.Format("推送失败：{0}", result.Message);
        }
    }
}
