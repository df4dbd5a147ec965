using System.Collections.Generic;
using System.IO;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using Xunit;

namespace JALVINO.GarnoNix.Tests
{
    /// <summary>
    /// Rules the jobs rest on, without a server.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The single line sells 2 at an original price of 60 and a sale price of 50. This gives
        /// the orderPrice of 120 and the discountPrice of 100 checked below. Payable and total are
        /// both set to the given amount as a double.
        /// </summary>
        private static FTrade Trade(decimal payable)
        {
            FTrade trade = new FTrade();
            trade.TradeInfo = new KTrade { FlowNo = "F1", Items = new List<KItem> { new KItem { ItemNo = "1", Qty = 2, OriPrice = 60, SalePrice = 50 } } };
            trade.PayableAmt = (double)payable;
            trade.TotalAmt = trade.PayableAmt;
            return trade;
        }

        [Fact]
        public void GetTradeTakesWhatWasPaidOffTheTotal()
        {
            FTrade trade = Trade(100m);
            // -30.004 comes off as 30, leaving 70. GetTrade writes 70 into payFee and also changes
            // the trade's own PayableAmt.
            TradeInfo info = trade.GetTrade(-30.004m);
            Assert.Equal(70d, info.payFee);
            Assert.Equal(70d, trade.PayableAmt);
            Assert.Equal(120d, info.orderPrice);
            Assert.Equal(100d, info.discountPrice);
        }

        [Fact]
        public void UsedCouponsAndRedPacketsAreCappedAtWhatIsStillDue()
        {
            FTrade trade = Trade(70m);
            TradeResult reply = new TradeResult
            {
                result = new TradeCardInfo
                {
                    payKey = "K",
                    KzPaySeq = "S1",
                    cardTicketList = new List<Coupon>
                    {
                        new Coupon { darkCode = "A", payType = "5", payMoney = 50, currentUse = 0 },
                        new Coupon { darkCode = "B", payType = "5", payMoney = 30, currentUse = 0 },
                        new Coupon { darkCode = "C", payType = "7", payMoney = 10, currentUse = 1 }
                    },
                    redPacketInfo = new List<RedPacket> { new RedPacket { activityCode = "R", redPackageMoney = 20 } }
                }
            };
            // The amount due runs 70 → 20 → 0. The 50 coupon is used whole, the 30 coupon is cut
            // to the 20 still due, and the red packet at index 2 of the used list pays 0 and keeps
            // its full 20 as RemainAmt. KzPaySeq becomes the trade's KzNo.
            KTradeResult result = trade.GetTradeResult(reply);
            Assert.Equal(new[] { 50d, 20d, 0d }, trade.PayList.ConvertAll(p => p.thirdPayMoney));
            Assert.Equal(70d, trade.PaidAmt);
            Assert.Single(result.CouponList);
            KCoupon packet = result.UsedCouponList[2];
            Assert.Equal(0d, packet.ValidAmt);
            Assert.Equal(20d, packet.RemainAmt);
            Assert.Equal("S1", trade.TradeInfo.KzNo);
        }

        [Fact]
        public void RedPacketSplitsAgainstTheAmountDue()
        {
            FTrade trade = Trade(15m);
            // With 15 due, a 20 packet splits into 15 valid and 5 remaining. A 10 packet fits
            // whole, and its description shows the amount with two decimals.
            KCoupon part = trade.GetCoupon(new RedPacket { activityCode = "R", redPackageMoney = 20 });
            Assert.Equal(15d, part.ValidAmt);
            Assert.Equal(5d, part.RemainAmt);
            KCoupon whole = trade.GetCoupon(new RedPacket { activityCode = "R", redPackageMoney = 10 });
            Assert.Equal(10d, whole.ValidAmt);
            Assert.Equal(0d, whole.RemainAmt);
            Assert.Equal("[红包支付]红包支付(10.00)", whole.Description);
        }

        [Fact]
        public void PointsBecomeCashAtTheRateCutToTwoPlaces()
        {
            FTrade trade = Trade(100m);
            // 1234 points at a rate of 100 give 1234 / 100 = 12.34, cut to two places. payMoney 99
            // is ignored, and PayNo comes from darkCode.
            KCoupon points = trade.GetCoupon(new Coupon { darkCode = "P", payType = "3", payName = "积分", payMoney = 99, fTotalIntegration = "1234", fIntegrationMoney = "100" });
            Assert.Equal(12.34d, points.ValidAmt);
            Assert.Equal("P", points.PayNo);
            // With a rate of "0" the points are not converted, so payMoney 9 is used, and PayNo
            // comes from code "C" instead of darkCode.
            KCoupon noRate = trade.GetCoupon(new Coupon { darkCode = "P", code = "C", payType = "3", payMoney = 9, fTotalIntegration = "1234", fIntegrationMoney = "0" });
            Assert.Equal(9d, noRate.ValidAmt);
            Assert.Equal("C", noRate.PayNo);
            // A discount coupon (useType "1") shows its discount value of 8.5. A voucher shows
            // payMoney with two decimals and the unit.
            KCoupon discount = trade.GetCoupon(new Coupon { darkCode = "D", payType = "7", payName = "八五折", useType = "1", discount = 8.5 });
            Assert.Equal("[折扣券]八五折(8.5折)", discount.Description);
            KCoupon voucher = trade.GetCoupon(new Coupon { darkCode = "V", payType = "5", payName = "十元券", payMoney = 10 });
            Assert.Equal("[代金券]十元券(10.00元)", voucher.Description);
        }

        [Theory]
        [InlineData("1", "KSA", false)]
        [InlineData("2", "KBP", false)]
        [InlineData("3", "KPT", false)]
        [InlineData("5", "KCC", true)]
        [InlineData("7", "KDC", true)]
        [InlineData("12", "KPC", true)]
        [InlineData("17", "KMP", true)]
        [InlineData("19", "KCO", true)]
        [InlineData("9013", "KRE", false)]
        [InlineData("RMB", "RMB", true)]
        [InlineData("", "KZ", true)]
        [InlineData(null, "KZ", true)]
        public void CouponTypeCodes(string id, string code, bool allowCancel)
        {
            // Each payType id maps to a code and to whether cancelling is allowed. "RMB" maps to
            // itself, and both empty and null fall back to "KZ", which allows cancelling.
            KCouponType type = FTrade.GetCouponType(id);
            Assert.Equal(code, type.Code);
            Assert.Equal(allowCancel, type.AllowCancel);
        }

        [Fact]
        public void AmountsAreRoundedCutAndSubtractedWithoutResidue()
        {
            // -12.345 becomes 12.35 (absolute, then rounded), and 12.349 is cut, not rounded, to
            // 12.34. MinusDouble returns exactly 0.1 even though 0.3 - 0.2 in plain double
            // arithmetic is not exactly 0.1. Text that is not a number, and null, both parse to 0.
            Assert.Equal(12.35d, UtilData.ToRoundAbsDouble(-12.345m));
            Assert.Equal(12.34m, UtilData.TruncateDecimalTo2(1234m / 100));
            Assert.Equal(12.34m, UtilData.TruncateDecimalTo2(12.349m));
            Assert.Equal(0.1d, UtilData.MinusDouble(0.3, 0.2));
            Assert.Equal(-20d, UtilData.MinusDouble(30, 50));
            Assert.Equal(0, UtilData.TryParseInt("abc"));
            Assert.Equal(0m, UtilData.TryParseDecimal(null));
        }

        [Fact]
        public void ConfigReadsKeyValueLinesAndAMissingKeyIsEmpty()
        {
            // A fresh temp folder ensures Init sees only the file written here.
            string dir = Path.Combine(Path.GetTempPath(), "kzconfig-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Config.Init(dir);
                // With no KzConfig.ini present, Enable is false.
                Assert.False(Config.Enable);
                // Spaces around "=" are trimmed, and only the first "=" splits a line, which keeps
                // "M=1" as the value. A missing key reads as an empty string rather than throwing.
                File.WriteAllText(Path.Combine(dir, "KzConfig.ini"), "InterfaceAddress = http://127.0.0.1:1/\nmerchantId=M=1\n# note\n");
                Config.Init(dir);
                Assert.True(Config.Enable);
                Assert.Equal("http://127.0.0.1:1/", Config.Settings["InterfaceAddress"]);
                Assert.Equal("M=1", Config.Settings["merchantId"]);
                Assert.Equal(string.Empty, Config.Settings["version"]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
