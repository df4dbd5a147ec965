/*
 * Polls today's mall orders in the background and lets the user pick one from a query dialog.
 * BeginRefreshOrderNum starts a BackgroundWorker whose DoWork loop queries orders for the
 * configured branch and stores the result in _queryMallOrderResult. It then reports the order
 * count, which worker_ProgressChanged forwards through ReportOrderNum. Show opens the dialog over
 * the most recently stored order list. Choosing an order raises QueryMallOrderResultAsync, and
 * clicking the return button raises RedirectForm after the dialog closes.
 */
using System;
using System.Linq;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using BLL = JALVINO.GarnoNix.BLL;

namespace JALVINO.GarnoNix
{
    public class KZMallOrder
    {
        public event Action<KOrderInfo> QueryMallOrderResultAsync = null;
        public event Action<int> ReportOrderNum = null;
        public event Action<object> RedirectForm = null;

        /// <summary>
        /// Written by the worker loop and read by Show, so the dialog lists whatever the last poll
        /// stored. Before the first poll it is an empty list from the KResult constructor.
        /// </summary>
        private KResult _queryMallOrderResult = new KResult();

        public void Show()
        {
            bool redirect = false;
            using (UI.FrmOrderQuery frmQuery = new UI.FrmOrderQuery(_queryMallOrderResult.OrderList))
            {
                // The return button is shown only when a RedirectForm handler is attached, which
                // is why the Invoke below has no null check.
                frmQuery.IsReturnButtonVisible = (RedirectForm != null);
                frmQuery.SelectOrder += new Action<KOrderInfo>(frmQuery_SelectOrder);
                frmQuery.ShowDialog();

                // Read the click flag before the using block disposes the form.
                redirect = frmQuery.IsReturnButtonClick;
            }

            if (redirect)
            {
                RedirectForm.Invoke(null);
            }
        }

        private void frmQuery_SelectOrder(KOrderInfo order)
        {
            if (QueryMallOrderResultAsync != null)
            {
                QueryMallOrderResultAsync.Invoke(order);
            }
        }

        /// <summary>
        /// Does nothing when SXGarnoNix.Enable is false. The interval is in milliseconds, because
        /// it is passed to Thread.Sleep.
        /// </summary>
        public void BeginRefreshOrderNum(int interval)
        {
            if (!(SXGarnoNix.Enable))
            {
                return;
            }
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.WorkerReportsProgress = true;
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
                worker.RunWorkerAsync(interval);
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ReportOrderNum != null)
            {
                ReportOrderNum.Invoke(e.ProgressPercentage);
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            DateTime now = DateTime.Now;
            // Computed once, outside the loop, so every poll queries the day on which the worker
            // started. For example, today's date becomes a window from 00:00:00 to 23:59:59 of
            // that date.
            string startTime = now.ToString("yyyy-MM-dd 00:00:00");
            string endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");

            string branchNo = Util.Config.Settings["SXBranchNo"];
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            int interval  = (int)e.Argument;

            while (true)
            {
                _queryMallOrderResult = QueryMallOrder(startTime, endTime, branchNo, string.Empty);
                // The order count travels as ProgressPercentage and arrives in
                // worker_ProgressChanged.
                backgroundWorker.ReportProgress(_queryMallOrderResult.OrderList.Count);

                // Waits interval milliseconds between polls; the loop has no exit condition.
                Thread.Sleep(interval);
            }
        }

        private KResult QueryMallOrder(string startDate, string endDate, string branchNo, string condition)
        {
            BLL.MallOrderBll bll = new BLL.MallOrderBll();
            return bll.QueryMallOrder(startDate, endDate, branchNo, condition);
        }
    }
}
