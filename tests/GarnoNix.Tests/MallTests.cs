using System.Collections.Generic;
using System.Linq;
using JALVINO.GarnoNix.Model.BO;
using Xunit;

namespace JALVINO.GarnoNix.Tests
{
    public class MallTests : ServerTest
    {
        /// <summary>
        /// Reads the server's live order list, so the status and shop order number are the values
        /// after the client's calls; First throws if no order has that number.
        /// </summary>
        private KzServer.MallOrder Order(string no)
        {
            return Server.Data.mallOrders.First(o => o.fOrderNumber == no);
        }

        [Fact]
        public void DeliveryGoodsHandsOverTheOrderOrStopsWhenCancelled()
        {
            // The callback stores the KDeliveryResult it receives and sets FlowNo on it. Returning
            // true accepts the handover, and the server then gives MO1001 status "1" and that flow
            // number as its shopOrderNum.
            KDeliveryResult handled = null;
            KResult result = null;
            WithDialogs(() => result = SXGarnoNix.DeliveryGoods(r => { handled = r; r.FlowNo = "P001"; return true; }),
                On("商城自提", f => { Type(f, "txtCode", "600001"); Click(f, "btnOK"); }),
                On("订单自提成功", f => Click(f, "btnOK")));
            Assert.True(result.Success, result.Message);
            Assert.Equal("MO1001", handled.KzNo);
            Assert.Equal(2, handled.Items.Count);
            // Code 600001 in the data copy leads to MO1001, which has two items and a single
            // payment line of 59.
            Assert.Equal(59m, handled.PayList.Single().PayAmt);
            Assert.Equal("1", Order("MO1001").status);
            Assert.Equal("P001", Order("MO1001").shopOrderNum);

            // Cancelling the code dialog returns a result with Cancel set and leaves MO1002 at
            // status "0", so the next test still finds it open.
            WithDialogs(() => result = SXGarnoNix.DeliveryGoods(r => true),
                On("商城自提", f => Click(f, "btnCancel")));
            Assert.True(result.Cancel);
            Assert.Equal("0", Order("MO1002").status);
        }

        [Fact]
        public void KZDeliveryConfirmsOrCancelsThroughItsEvents()
        {
            KZDelivery delivery = new KZDelivery();
            bool accept = true;
            KResult completed = null;
            // The handler's return value decides the outcome. The lambda reads accept each time it
            // runs, so changing accept before the second run turns the same handler into a
            // refusal.
            delivery.DeliveryConfirmed += r => { r.FlowNo = "P002"; return accept; };
            delivery.DeliveryCompleted += r => completed = r;
            WithDialogs(delivery.Show,
                On("商城自提", f => { Type(f, "txtCode", "700001"); Click(f, "btnOK"); }),
                On("订单自提成功", f => Click(f, "btnOK")));
            Assert.Equal("1", Order("MO2001").status);
            Assert.Equal("MO2001", completed.KzNo);

            // completed is cleared first so that a value left by the first run cannot satisfy the
            // null check. With the refusal the server marks MO1002 "2" and DeliveryCompleted is
            // not raised.
            accept = false;
            completed = null;
            WithDialogs(delivery.Show,
                On("商城自提", f => { Type(f, "txtCode", "600002"); Click(f, "btnOK"); }),
                On("订单自提失败", f => Click(f, "btnOK")));
            Assert.Equal("2", Order("MO1002").status);
            Assert.Null(completed);
        }

        [Fact]
        public void MallOrderReportsTheShopsOrdersOfTheDayAndShowsThem()
        {
            KZMallOrder mall = new KZMallOrder();
            // Wait accepts only reference types (where T : class), so the reported count is held
            // as object.
            object count = null;
            KOrderInfo chosen = null;
            mall.ReportOrderNum += n => count = n;
            mall.QueryMallOrderResultAsync += o => chosen = o;
            // A till starts the poll on its UI thread, which reports through the message loop.
            System.Threading.SynchronizationContext test = System.Threading.SynchronizationContext.Current;
            // The poll reports back through the synchronization context of the thread that starts
            // it. Wait pumps this context with Application.DoEvents. The previous context is
            // restored in finally so that later tests run without it.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            try
            {
                mall.BeginRefreshOrderNum(600000);
                // Wait gives null after 15 s if no report arrives, and the equality check then
                // fails.
                Assert.Equal(2, Wait(() => count));
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(test);
            }

            WithDialogs(mall.Show, On("FrmOrderQuery", f =>
            {
                System.Windows.Forms.DataGridView orders = Find<System.Windows.Forms.DataGridView>(f, "dgvOrder");
                // Row 1 is the second order in the grid. The assertions expect it to be MO1002
                // with one item, so the test depends on the order in which the grid lists the
                // day's orders.
                orders.CurrentCell = orders.Rows[1].Cells[0];
                Click(f, "btnSelect");
            }));
            Assert.Equal("MO1002", chosen.OrderNo);
            Assert.Equal("面包", chosen.Items.Single().ItemName);
        }

        [Fact]
        public void PushDataSendsGoodsCategoriesAndBrands()
        {
            KZPushData push = new KZPushData();
            push.LoadItemList += e => new List<KPushItem> { new KPushItem { ItemNo = "G001", ItemName = "矿泉水", ItemClsNo = "01", ItemBrandNo = "B01", SalePrice = 2, BranchName = "一号店" } };
            push.LoadItemClsList += e => new List<KPushItemCls> { new KPushItemCls { ItemClsNo = "01", ItemClsName = "饮料", BranchName = "一号店" } };
            push.LoadItemBrandList += e => new List<KPushItemBrand> { new KPushItemBrand { ItemBrandNo = "B01", ItemBrandName = "品牌甲", BranchName = "一号店" } };
            List<string> messages = new List<string>();
            WithDialogs(push.ShowDialog, On("FrmPushItemData", f =>
            {
                // Index i picks the push type in cboType. Item, category and brand are pushed in
                // that order, and the server stores each push in archives with kind "1", "2" and
                // "3".
                for (int i = 0; i < 3; i++)
                {
                    Find<System.Windows.Forms.ComboBox>(f, "cboType").SelectedIndex = i;
                    Click(f, "btnLoad");
                    Click(f, "btnPush");
                    // The label is read after each push, because the next push replaces its text.
                    messages.Add(Find<System.Windows.Forms.Label>(f, "lblMessage").Text);
                }
                Click(f, "btnClose");
            }));
            Assert.All(messages, m => Assert.StartsWith("推送成功", m));
            Assert.Equal(new[] { "1", "2", "3" }, Server.Data.archives.Select(a => (string)a["kind"]));
            Assert.Equal("矿泉水", (string)Server.Data.archives[0]["goodsName"]);
            Assert.Equal("饮料", (string)Server.Data.archives[1]["fGoodsTypeName"]);
            Assert.Equal("品牌甲", (string)Server.Data.archives[2]["fBrandName"]);
            Assert.Equal("一号店", (string)Server.Data.archives[2]["fShopName"]);
        }
    }
}
