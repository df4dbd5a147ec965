/*
 * Shows a refund confirmation dialog for a card and coupon payment, filled from the KTradeResult
 * passed to the constructor. Load sets the two amount labels, then stacks labeled rows in the
 * scrolling panel for the order numbers, each payment line, red-packet money, points, gifted
 * coupons and gifted packages. Confirming by button or F2 calls TradeBll.ConfirmReturn on
 * WorkFlow.Current. On success it writes the member id and mobile back into the same result object
 * and sets DialogResult to OK, so the caller reads them from the object it passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.UI
{
    public partial class FrmKzReturn : FrmBase
    {

        private TradeBll _tradeBll = new TradeBll();
        /// <summary>
        /// Load reads this object and Confirm writes MemberId and Mobile into it, so the form needs
        /// the constructor that takes a result.
        /// </summary>
        private KTradeResult _tradeResult;

        public FrmKzReturn()
        {
            InitializeComponent();
            this.SetTitle("卡券支付");
            //是否显示横向，竖向滚动条
            this.pnlInfo.AutoScroll = true;
            // Both scroll bars are forced visible even when the rows fit in the panel.
            this.pnlInfo.VerticalScroll.Enabled = true;
            this.pnlInfo.VerticalScroll.Visible = true;
            this.pnlInfo.HorizontalScroll.Enabled = true;
            this.pnlInfo.HorizontalScroll.Visible = true;
        }


        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist before the result
        /// is stored.
        /// </summary>
        public FrmKzReturn(KTradeResult ret)
            : this()
        {
            _tradeResult = ret;
        }

        private void FrmKzReturn_Load(object sender, EventArgs e)
        {
            // The total comes from the current workflow order; the refund amount comes from the
            // trade result.
            lblTotalAmt.Text = WorkFlow.Current.OrderAmt.ToString("F2");

            lblRefundAmt.Text = _tradeResult.RefundAmt.ToString("F2");
            if (_tradeResult.TicketInfos != null)
            {
                // FindIndex returns -1 when nothing matches, so the warning appears once if at
                // least one coupon has state "1".
                if (_tradeResult.TicketInfos.FindIndex(t => t.fState == "1") > -1)
                {
                    MessageBox.Show("请注意，当前退款订单有部分营销赠送的券已被使用。");
                }
            }

            // Each row is placed at x=3 and the running y grows by that row's height; with rows 30
            // high, the third row starts at y=63.
            int contentY = 3;

            UMultiLabel pos = new UMultiLabel();
            pos.Title = "POS单号";
            pos.Content = _tradeResult.FlowNo;
            pos.Location = new Point(3, contentY);
            pnlInfo.Controls.Add(pos);
            contentY += pos.Height;

            UMultiLabel kz = new UMultiLabel();
            kz.Title = "客至单号";
            kz.Content = _tradeResult.KzNo;
            kz.Location = new Point(3, contentY);
            pnlInfo.Controls.Add(kz);
            contentY += kz.Height;

            if (_tradeResult.PaySubInfos != null && _tradeResult.PaySubInfos.Count > 0)
            {
                foreach (var pay in _tradeResult.PaySubInfos)
                {
                    UMultiLabel paysub = new UMultiLabel();
                    paysub.Title = pay.fPayName;
                    // Pay types "1" and "3" show only the amount; others show the card number
                    // first, as "cardno|12.50元".
                    if (pay.fPayType == "1" || pay.fPayType == "3")
                    {
                        paysub.Content = string.Format("{0:F2}元", pay.fFeeShow);
                    }
                    else
                    {
                        paysub.Content = string.Format("{0}|{1:F2}元", pay.fCardNo, pay.fFeeShow);
                    }
                    paysub.Location = new Point(3, contentY);
                    pnlInfo.Controls.Add(paysub);
                    contentY += paysub.Height;
                }
            }
            // The red-packet and points rows appear only when their value is above zero.
            if (_tradeResult.ReturnRedMoney > 0)
            {
                UMultiLabel redMoney = new UMultiLabel();
                redMoney.Title = "会员红包金额";
                redMoney.Content = _tradeResult.ReturnRedMoney.ToString("F2");
                redMoney.Location = new Point(3, contentY);
                pnlInfo.Controls.Add(redMoney);
                contentY += redMoney.Height;
            }
            if (_tradeResult.ReturnPoint > 0)
            {
                UMultiLabel score = new UMultiLabel();
                score.Title = "增加积分";
                score.Content = _tradeResult.ReturnPoint.ToString();
                score.Location = new Point(3, contentY);
                pnlInfo.Controls.Add(score);
                contentY += score.Height;
            }
            if (_tradeResult.TicketInfos != null && _tradeResult.TicketInfos.Count > 0)
            {
                List<Model.SO.Ticket> tickets = null;

                // Coupons with state "1" are listed first with a used marker, then those with
                // state "0". Coupons in any other state get no row.
                tickets = _tradeResult.TicketInfos.FindAll(t => t.fState == "1");
                foreach (var tk in tickets)
                {
                    UMultiLabel tic = new UMultiLabel();
                    tic.Title = "赠送券";
                    tic.Content = string.Format("{0}|{1} 已使用",tk.fName,tk.fId);
                    tic.Location = new Point(3, contentY);
                    pnlInfo.Controls.Add(tic);
                    contentY += tic.Height;
                }

                tickets = _tradeResult.TicketInfos.FindAll(t => t.fState == "0");
                foreach (var tk in tickets)
                {
                    UMultiLabel tic = new UMultiLabel();
                    tic.Title = "赠送券";
                    tic.Content = string.Format("{0}|{1}", tk.fName,tk.fId);
                    tic.Location = new Point(3, contentY);
                    pnlInfo.Controls.Add(tic);
                    contentY += tic.Height;
                }
            }

            if (_tradeResult.SuperCardInfos != null && _tradeResult.SuperCardInfos.Count > 0)
            {
                foreach (var p in _tradeResult.SuperCardInfos)
                {
                    UMultiLabel pack = new UMultiLabel();
                    pack.Title = "赠送套餐";
                    pack.Content = string.Format("{0}({1})", p.packageName, p.packageCode);
                    pack.Location = new Point(3, contentY);
                    pnlInfo.Controls.Add(pack);
                    contentY += pack.Height;
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees F2 and Escape before the focused
        /// control does. Escape closes without setting OK.
        /// </summary>
        private void FrmKzReturn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                Confirm();
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void Confirm()
        {
            // On failure the message is shown and the dialog stays open, so the user can try
            // again.
            var ret = _tradeBll.ConfirmReturn(WorkFlow.Current);
            if (!ret.Success)
            {
                MessageBox.Show(ret.Message);
                return;
            }

            _tradeResult.MemberId = ret.MemberId;
            _tradeResult.Mobile = ret.Mobile;

            // On a modal form, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
