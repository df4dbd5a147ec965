using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALVINO.GarnoNix.Tests
{
    /// <summary>
    /// Each test gets its own platform stand-in on a free loopback port, with a fresh copy of its
    /// data, and a KzConfig.ini in the program folder that points at it.
    /// </summary>
    public abstract class ServerTest : IDisposable
    {
        protected readonly KzServer.Server Server;
        protected readonly string Folder;
        protected readonly int Port;
        private readonly string _configFile = Path.Combine(Application.StartupPath, Config.FileName);

        protected ServerTest()
        {
            Folder = Path.Combine(Path.GetTempPath(), "garnonix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string data = Path.Combine(Folder, "data.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), data);
            Port = FreePort();
            Server = new KzServer.Server(data);
            Server.Start(Port);

            SXGarnoNix.Enable = true;
            UtilLog.Init(Folder);
            WriteConfig(Port, "1.0");
            SXGarnoNix.Version = "1.0";
            SXGarnoNix.Init("S001", "1001", "01");
            WorkFlow.Current = null;
        }

        public void Dispose()
        {
            Server.Stop();
            File.Delete(_configFile);
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
                // A worker thread may still be writing its log.
            }
        }

        protected static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        protected void WriteConfig(int port, string version)
        {
            File.WriteAllText(_configFile, string.Format(
                "InterfaceAddress=http://127.0.0.1:{0}\nversion={1}\nmerchantId=M001\nDes=kzdes123\nSXBranchNo=S001\nSXOperId=1001\nSXPosId=01\n", port, version));
        }

        protected string LogText()
        {
            return string.Join("\n", Directory.GetFiles(Path.Combine(Folder, "Log")).Select(File.ReadAllText));
        }

        protected KzServer.Member ServerMember(string id)
        {
            return Server.Data.members.First(m => m.memberId == id);
        }

        protected KzServer.CouponData ServerCoupon(string code)
        {
            return Server.Data.coupons.First(c => c.code == code);
        }

        /// <summary>
        /// Answers the dialogs that the call opens, in order: each step waits for an open form of
        /// the named type or title, then acts on it. Unanswered dialogs are closed after 30 s and
        /// fail the test.
        /// </summary>
        protected static void WithDialogs(Action call, params KeyValuePair<string, Action<Form>>[] steps)
        {
            int next = 0;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            bool timedOut = false;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form == null)
                    {
                        return;
                    }
                    if (next < steps.Length && (form.GetType().Name == steps[next].Key || form.Text == steps[next].Key))
                    {
                        // Posted, not run in the tick: a step may open a nested dialog, and the
                        // timer does not tick again until its handler returns.
                        Action<Form> step = steps[next++].Value;
                        form.BeginInvoke(new Action(() => step(form)));
                    }
                    else if (DateTime.Now > deadline)
                    {
                        timedOut = true;
                        form.Close();
                    }
                };
                timer.Start();
                call();
            }
            Assert.False(timedOut, "a dialog was left unanswered");
            Assert.Equal(steps.Length, next);
        }

        protected static KeyValuePair<string, Action<Form>> On(string form, Action<Form> act)
        {
            return new KeyValuePair<string, Action<Form>>(form, act);
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        protected static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Makes the grid row whose coupon has this id current and raises the form's click handler.
        /// </summary>
        protected static void ChooseCoupon(Form form, string grid, string id)
        {
            DataGridView view = Find<DataGridView>(form, grid);
            DataGridViewRow row = view.Rows.Cast<DataGridViewRow>().First(r => ((Model.BO.KCoupon)r.DataBoundItem).Id == id);
            view.CurrentCell = row.Cells[0];
            form.GetType().GetMethod(grid + "_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { view, new DataGridViewCellEventArgs(0, row.Index) });
        }

        protected static void Type(Form form, string box, string text)
        {
            Find<TextBox>(form, box).Text = text;
        }

        protected static Model.BO.KTrade Sale(string flowNo, decimal amount, string memberId)
        {
            return new Model.BO.KTrade
            {
                FlowNo = flowNo,
                TradeType = 0,
                PayableAmt = amount,
                MemberId = memberId,
                BranchNo = "S001",
                Items = new List<Model.BO.KItem> { new Model.BO.KItem { ItemNo = "G001", ItemName = "矿泉水", Qty = 1, OriPrice = amount, SalePrice = amount } }
            };
        }

        /// <summary>
        /// BeginSubmit, then the KResult that SubmitCompleted brings.
        /// </summary>
        protected static Model.BO.KResult Submit()
        {
            Model.BO.KResult completed = null;
            Action<Model.BO.KResult> handler = r => completed = r;
            SXGarnoNix.SubmitCompleted += handler;
            try
            {
                SXGarnoNix.BeginSubmit();
                return Wait(() => completed);
            }
            finally
            {
                SXGarnoNix.SubmitCompleted -= handler;
            }
        }

        /// <summary>
        /// Waits for a value that a worker thread sets.
        /// </summary>
        protected static T Wait<T>(Func<T> value, int seconds = 15) where T : class
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            T v;
            while ((v = value()) == null && DateTime.Now < deadline)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            return v;
        }
    }
}
