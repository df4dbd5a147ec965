/*
 * Shows mall orders in the upper grid and the items of the current order in the lower grid. Moving
 * to another order row rebinds the lower grid to that order's Items. Double-clicking a row or
 * pressing 选择 raises SelectOrder with the current order and then closes with OK. 关闭 and the
 * optional 返回 both close with Cancel, and IsReturnButtonClick tells the two apart after ShowDialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 商城订单查询：订单列表与当前订单的商品
    /// </summary>
    public class FrmOrderQuery : FrmBase
    {
        private DataGridView dgvOrder = new DataGridView();
        private DataGridView dgvItem = new DataGridView();
        private Button btnReturn;

        /// <summary>
        /// 选择订单
        /// </summary>
        public event Action<KOrderInfo> SelectOrder;

        /// <summary>
        /// 是否显示返回按钮
        /// </summary>
        public bool IsReturnButtonVisible
        {
            // Reads and writes the button itself; the constructor leaves it hidden.
            get { return btnReturn.Visible; }
            set { btnReturn.Visible = value; }
        }

        /// <summary>
        /// 是否点击了返回按钮
        /// </summary>
        public bool IsReturnButtonClick { get; private set; }

        public FrmOrderQuery(List<KOrderInfo> orders)
        {
            SetTitle("商城订单");
            ClientSize = new Size(760, 480);
            // The upper grid spans y 10 to 230 and the lower spans 240 to 420, leaving a 10-pixel
            // gap. Both grids are 740 wide inside the 760-wide client area.
            SetGrid(dgvOrder, "dgvOrder", 10, 220);
            SetGrid(dgvItem, "dgvItem", 240, 180);
            // Columns are bound by DataPropertyName, so these names must match properties of
            // KOrderInfo and of the objects in its Items.
            dgvOrder.Columns.Add(Column("OrderNo", "订单号"));
            dgvOrder.Columns.Add(Column("CustomerName", "买家"));
            dgvOrder.Columns.Add(Column("Mobile", "电话"));
            dgvOrder.Columns.Add(Column("BuildTime", "下单时间"));
            dgvOrder.Columns.Add(Column("BranchName", "自提门店"));
            dgvOrder.Columns.Add(Column("PickUpTime", "提货时间"));
            dgvItem.Columns.Add(Column("ItemNo", "货号"));
            dgvItem.Columns.Add(Column("ItemName", "品名"));
            dgvItem.Columns.Add(Column("Qty", "数量"));
            dgvItem.Columns.Add(Column("SalePrice", "单价"));
            dgvItem.Columns.Add(Column("DiscountAmount", "金额"));
            dgvOrder.DataSource = orders;
            dgvOrder.SelectionChanged += dgvOrder_SelectionChanged;
            // Both a double-click and 选择 go through Choose, so both close the dialog only when an
            // order is current.
            dgvOrder.CellDoubleClick += (s, e) => Choose();

            Button btnSelect = AddButton("btnSelect", "选择", DialogResult.None);
            btnSelect.Click += (s, e) => Choose();
            CancelButton = AddButton("btnClose", "关闭", DialogResult.Cancel);
            btnReturn = AddButton("btnReturn", "返回", DialogResult.Cancel);
            // 返回 also closes with Cancel, like 关闭, so this flag is the only way a caller can tell
            // which button was used. Once set, it stays true.
            btnReturn.Click += (s, e) => IsReturnButtonClick = true;
            btnReturn.Visible = false;
        }

        private void SetGrid(DataGridView grid, string name, int top, int height)
        {
            grid.Name = name;
            grid.Location = new Point(10, top);
            grid.Size = new Size(740, height);
            // Columns are not generated from the bound type, so only the columns added in the
            // constructor appear.
            grid.AutoGenerateColumns = false;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.MultiSelect = false;
            // Whole-row, single selection means CurrentRow stands for exactly one order.
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
        }

        private static DataGridViewTextBoxColumn Column(string property, string header)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = property;
            column.HeaderText = header;
            return column;
        }

        private KOrderInfo CurrentOrder
        {
            // Null when the grid has no current row or when the row's bound object is not a
            // KOrderInfo.
            get { return dgvOrder.CurrentRow == null ? null : dgvOrder.CurrentRow.DataBoundItem as KOrderInfo; }
        }

        private void dgvOrder_SelectionChanged(object sender, EventArgs e)
        {
            KOrderInfo order = CurrentOrder;
            // A null DataSource empties the item grid when no order is current.
            dgvItem.DataSource = order == null ? null : order.Items;
        }

        private void Choose()
        {
            KOrderInfo order = CurrentOrder;
            if (order == null)
            {
                return;
            }
            // The handler runs before DialogResult is set, so it runs while the form is still
            // open. With no subscriber, the form still closes with OK.
            if (SelectOrder != null)
            {
                SelectOrder(order);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
