/*
 * Exercises the coupon, return, change and password paths of the trade layer against the in-memory
 * test server that ServerTest provides, checking each result by reading that server's trades,
 * coupons, members and red packets. Most tests follow the same order: look up a member, load a
 * sale, push or start it, then pay, release, submit, cancel or return, because later calls act on
 * the trade held in WorkFlow.Current. Pushed and PaidSale build those shared starting states, and
 * Return builds the matching return trade.
 */
using System.Linq;
using System.Threading;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;
using Xunit;

namespace JALVINO.GarnoNix.Tests
{
    public class TradeTests : ServerTest
    {
        /// <summary>
        /// A sale of member C0001, pushed as StartTrade pushes it before its dialog.
        /// </summary>
        private static KTradeResult Pushed(string flowNo, decimal amount)
        {
            // The member lookup comes before LoadTrade, as in every test that loads a member sale
            // here.
            SXGarnoNix.GetMemberInfo("880001");
            SXGarnoNix.LoadTrade(Sale(flowNo, amount, "C0001"));
            // A 0 argument is passed to PushTrade; the returned coupon lists are what the other
            // tests choose from and release.
            KTradeResult pushed = new TradeBll().PushTrade(0m);
            Assert.True(pushed.Success, pushed.Message);
            return pushed;
        }

        [Fact]
        public void SaleWithCouponsSpendsThemOnThePlatform()
        {
            SXGarnoNix.GetMemberInfo("880001");
            SXGarnoNix.LoadTrade(Sale("F001", 100m, "C0001"));
            KResult paid = null;
            // StartTrade opens dialogs, so WithDialogs drives them: two coupons are picked and
            // confirmed, then the password dialog gets the password that CheckPayPassword accepts
            // for C0001.
            WithDialogs(() => paid = SXGarnoNix.StartTrade(0m),
                On("FrmKzPay", f =>
                {
                    ChooseCoupon(f, "dgvCoupon", "Q5001");
                    ChooseCoupon(f, "dgvCoupon", "CZC0001");
                    Click(f, "btnConfirm");
                }),
                On("FrmPasswordValidation", f => { Type(f, "txtPassword", "123456"); Click(f, "btnOK"); }));

            Assert.True(paid.Success, paid.Message);
            // R9001 is listed first even though it was not picked in the dialog, so the pushed
            // trade already carried it.
            Assert.Equal(new[] { "R9001", "Q5001", "CZC0001" }, paid.PayList.Select(p => p.PayNo));
            // The three payments together cover the whole 100 sale.
            Assert.Equal(100m, paid.PayList.Sum(p => p.PayAmt));
            KResult submitted = Submit();
            Assert.True(submitted.Success, submitted.Message);
            Assert.Equal(paid.KzNo, submitted.KzNo);
            Assert.Equal("completed", Server.Trades.Single().State);
            Assert.True(ServerCoupon("Q5001").used);
            Assert.Equal(113m, ServerMember("C0001").balance);
            // Spending R9001 empties the server's single red packet.
            Assert.Equal(0m, Server.Data.redPackets.Single().money);
        }

        [Fact]
        public void UsedCouponIsReleasedAndAutoUseAppliesTheProposal()
        {
            KTradeResult pushed = Pushed("F002", 100m);
            Assert.Equal(97d, pushed.CouponList.First(c => c.Id == "CZC0001").ValidAmt);
            TradeBll trader = new TradeBll();
            KTradeResult used = trader.ConfirmPay(pushed.CouponList.First(c => c.Id == "Q5001"), 1);
            // Mode 1 applies a coupon: Q5001 adds 10 to the 3 already paid.
            Assert.Equal(13d, WorkFlow.Current.PaidAmt);

            // Mode 2 releases a used coupon, taking PaidAmt back to 3 and putting Q5001 back in
            // the choosable list.
            KTradeResult released = trader.ConfirmPay(used.UsedCouponList[0], 2);
            Assert.True(released.Success, released.Message);
            Assert.Contains(released.CouponList, c => c.Id == "Q5001");
            Assert.Equal(3d, WorkFlow.Current.PaidAmt);
            Assert.Equal(new[] { "R9001" }, Server.Trades.Single().Uses.Select(u => u.Code));

            KResult proposal = trader.AutoUseCoupon();
            Assert.True(proposal.Success, proposal.Message);
            // The proposal returns the coupon ids as one comma-separated string, and
            // ConfirmAutoUseCoupon takes that string back unchanged.
            Assert.Equal("Q5002,Q5001,Q7001", proposal.Message);
            KTradeResult applied = trader.ConfirmAutoUseCoupon(proposal.Message);
            Assert.True(applied.Success, applied.Message);
            Assert.Equal(new[] { "Q5002", "Q5001", "Q7001" }, applied.UsedCouponList.Select(c => c.Id));
            // The first server use is still R9001, so the uses after it must add up to the
            // proposal's RefundAmt.
            Assert.Equal(proposal.RefundAmt, Server.Trades.Single().Uses.Skip(1).Sum(u => u.Amount));
            Assert.Equal(39.7d, WorkFlow.Current.PaidAmt);

            KTradeResult freed = trader.ConfirmPay(pushed.UsedCouponList.Single(c => c.Id == "R9001"), 2);
            Assert.True(freed.Success, freed.Message);
            // Releasing R9001 takes its 3 off: 39.7 - 3 = 36.7.
            Assert.Equal(36.7d, WorkFlow.Current.PaidAmt);
            Assert.DoesNotContain(Server.Trades.Single().Uses, u => u.Code == "R9001");
        }

        [Fact]
        public void SaleWithoutCouponsIsSentAsOtherPayOnlyForAMember()
        {
            SXGarnoNix.GetMemberInfo("880002");
            SXGarnoNix.LoadTrade(Sale("F003", 30m, "C0002"));
            KResult submitted = Submit();
            Assert.True(submitted.Success, submitted.Message);
            Assert.Equal("F003", Server.Trades.Single().FlowNo);
            Assert.Equal(Server.Trades.Single().KzPaySeq, submitted.KzNo);

            SXGarnoNix.LoadTrade(Sale("F004", 30m, null));
            bool raised = false;
            System.Action<KResult> handler = r => raised = true;
            SXGarnoNix.SubmitCompleted += handler;
            SXGarnoNix.BeginSubmit();
            // BeginSubmit runs in the background, so the test waits before checking that no
            // completion event came for the sale without a member.
            Thread.Sleep(1500);
            SXGarnoNix.SubmitCompleted -= handler;
            Assert.False(raised);
            // Only the member sale F003 reached the server.
            Assert.Single(Server.Trades);
        }

        [Fact]
        public void CancelTradeReleasesTheUsedCoupon()
        {
            KTradeResult pushed = Pushed("F005", 50m);
            TradeBll trader = new TradeBll();
            trader.ConfirmPay(pushed.CouponList.First(c => c.Id == "Q5002"), 1);
            // Two uses are expected: the R9001 use the trade already carried, plus Q5002.
            Assert.Equal(2, Server.Trades.Single().Uses.Count);

            KResult cancelled = SXGarnoNix.CancelTrade();
            Assert.True(cancelled.Success, cancelled.Message);
            // Cancelling clears the current workflow as well as the server's uses and coupon flag.
            Assert.Null(WorkFlow.Current);
            Assert.Equal("cancelled", Server.Trades.Single().State);
            Assert.Empty(Server.Trades.Single().Uses);
            Assert.False(ServerCoupon("Q5002").used);
        }

        private string PaidSale()
        {
            KTradeResult pushed = Pushed("F006", 50m);
            TradeBll trader = new TradeBll();
            trader.ConfirmPay(pushed.CouponList.First(c => c.Id == "Q5001"), 1);
            // This ConfirmPay overload takes the whole workflow and finishes the payment before
            // Submit.
            Assert.True(trader.ConfirmPay(WorkFlow.Current).Success);
            return Submit().KzNo;
        }

        private static KTrade Return(string kzNo)
        {
            KTrade trade = Sale("R006", 50m, "C0001");
            // TradeType 1 is what this file sets for a return; OriFlowNo points at the F006 sale
            // that PaidSale makes, and KzNo at its platform number.
            trade.TradeType = 1;
            trade.OriFlowNo = "F006";
            trade.KzNo = kzNo;
            return trade;
        }

        [Fact]
        public void ReturnGivesBackWhatTheSaleSpent()
        {
            string kzNo = PaidSale();
            Assert.True(ServerCoupon("Q5001").used);
            Assert.Equal(0m, Server.Data.redPackets.Single().money);

            SXGarnoNix.LoadTrade(Return(kzNo));
            KResult returned = SXGarnoNix.ReturnTrade(0m, false);
            Assert.True(returned.Success, returned.Message);
            // 13 is the sum that F006 spent: 10 from Q5001 and 3 from R9001, whose packet goes
            // back from 0 to 3.
            Assert.Equal(13m, returned.RefundAmt);
            Assert.Equal("C0001", returned.MemberId);
            Assert.False(ServerCoupon("Q5001").used);
            Assert.Equal(3m, Server.Data.redPackets.Single().money);
            Assert.Equal("returned", Server.Trades.Single().State);
        }

        [Fact]
        public void ReturnOfAnUnknownOrderOrADeliveredMallOrder()
        {
            SXGarnoNix.LoadTrade(Return("KZ-NONE"));
            KResult unknown = SXGarnoNix.ReturnTrade(0m, false);
            Assert.False(unknown.Success);
            // A platform number the server does not know fails with InvalidOrder set rather than
            // only a message.
            Assert.True(unknown.InvalidOrder);

            // The mall order's status is changed to "1" on the server before the return is loaded
            // against it.
            Server.Data.mallOrders.First(o => o.fOrderNumber == "MO1001").status = "1";
            SXGarnoNix.LoadTrade(Return("MO1001"));
            KResult mall = SXGarnoNix.ReturnTrade(0m, false);
            Assert.True(mall.IsMallOrder);
            Assert.Equal(59m, mall.RefundAmt);
            // The mall-order flag is set both on the result and on the current workflow.
            Assert.True(WorkFlow.Current.IsMallOrder);
        }

        [Fact]
        public void SaveChangeRaisesTheBalanceOnlyWithATrade()
        {
            // With no trade loaded, SaveChange fails with its no-trade message.
            KResult noTrade = SXGarnoNix.SaveChange(5m);
            Assert.False(noTrade.Success);
            Assert.Equal("未发起交易请求，无法使用零钱功能", noTrade.Message);

            SXGarnoNix.GetMemberInfo("880002");
            SXGarnoNix.LoadTrade(Sale("F007", 10m, "C0002"));
            KResult saved = SXGarnoNix.SaveChange(5.5m);
            Assert.True(saved.Success, saved.Message);
            // Saving 5.5 of change lifts C0002's balance to 55.5, so the member starts at 50.
            Assert.Equal(55.5m, ServerMember("C0002").balance);
        }

        [Fact]
        public void PayPasswordIsCheckedByItsHash()
        {
            TradeBll trader = new TradeBll();
            Assert.True(trader.CheckPayPassword("C0001", "123456").Success);
            Assert.Equal("支付密码错误", trader.CheckPayPassword("C0001", "654321").Message);
            // C0002 has no pay password set, which gives a different message from a wrong
            // password.
            Assert.Equal("会员未设置支付密码", trader.CheckPayPassword("C0002", "123456").Message);
        }

        [Fact]
        public void CheckTradeCompletenessSetsTheMallOrderStatus()
        {
            // The third argument is written as the mall order's status; an unknown order number
            // gives the order-not-found message instead.
            KResult handled = SXGarnoNix.CheckTradeCompleteness("MO1002", "F008", "-5");
            Assert.True(handled.Success, handled.Message);
            Assert.Equal("-5", Server.Data.mallOrders.First(o => o.fOrderNumber == "MO1002").status);
            Assert.Equal("订单不存在", SXGarnoNix.CheckTradeCompleteness("MO9999", "F008", "-5").Message);
        }
    }
}
