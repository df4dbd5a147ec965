/*
 * Drives the payment library from the command line. The first argument picks a job, the rest are
 * its options, and library results and event payloads are printed as indented JSON through Print.
 * Main sets Enable and calls Init with the fixed branch, operator and till ids before any job
 * runs, and subscribes a PushTradeCompleted handler first. Sale and return load a trade from a
 * JSON file into the library, open payment, then cancel or submit; Submit blocks on an event for
 * up to ten seconds. Pickup, Orders and Push show library windows wired to local handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JALVINO.GarnoNix;
using JALVINO.GarnoNix.Model;
using JALVINO.GarnoNix.Model.BO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PosHost
{
    /// <summary>
    /// An example till: it does the till's part of each job and prints, as JSON, what the library
    /// returns and what its events bring.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Fixed identities passed to Init; the lock name is built from PosId, so "01" gives
        /// "LOCK-01".
        /// </summary>
        private const string BranchNo = "S001";
        private const string OperId = "1001";
        private const string PosId = "01";

        /// <summary>
        /// Printed when no command or an unknown one is given, and Main then returns exit code 2.
        /// </summary>
        private const string Usage = @"commands:
  member [code]
  sale <trade.json> [--member code] [--lite] [--cancel]
  return <trade.json> [--direct]
  pickup [--events]
  orders
  push <archive.json>
  config
  update [-i]
  change <trade.json> <member code> <amount>
  check <kzNo> <flowNo> <status>";

        /// <summary>
        /// The Windows Forms windows are created and shown on the main thread, which Windows Forms
        /// expects to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no job there is nothing to run: exit code 2 for usage, 0 after a finished job.
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                return 2;
            }

            // Enable is set and Init is called before the switch, so every case can call the
            // library directly.
            SXGarnoNix.Enable = true;
            SXGarnoNix.Init(BranchNo, OperId, PosId, "LOCK-" + PosId, "1.0");
            // The handler is subscribed before any job, so a push raised during a sale or return
            // is printed; it returns true after printing.
            SXGarnoNix.PushTradeCompleted += (ret, operFlag) => { Print("PushTradeCompleted " + operFlag, ret); return true; };

            List<string> rest = args.Skip(1).ToList();
            switch (args[0])
            {
                case "member":
                    // Without a code, LoginMember is called instead of a lookup by code.
                    Print("member", rest.Count > 0 ? SXGarnoNix.GetMemberInfo(rest[0]) : SXGarnoNix.LoginMember());
                    break;
                case "sale":
                    // Flags are matched anywhere after the file path; --member takes the following
                    // argument as its value.
                    Sale(LoadTrade(rest[0]), Option(rest, "--member"), rest.Contains("--lite"), rest.Contains("--cancel"));
                    break;
                case "return":
                    SXGarnoNix.LoadTrade(LoadTrade(rest[0]));
                    // --direct calls ReturnTrade with a zero amount and false, otherwise the
                    // return goes through StartTrade as a sale does; both paths then submit.
                    Print("return", rest.Contains("--direct") ? SXGarnoNix.ReturnTrade(0m, false) : SXGarnoNix.StartTrade(0m));
                    Submit();
                    break;
                case "pickup":
                    Pickup(rest.Contains("--events"));
                    break;
                case "orders":
                    Orders();
                    break;
                case "push":
                    // The file must hold a JSON object with goods, categories and brands arrays,
                    // which Push's handlers read only when raised.
                    Push(JObject.Parse(File.ReadAllText(rest[0])));
                    break;
                case "config":
                    Print("config", SXGarnoNix.Open());
                    break;
                case "update":
                    SXGarnoNix.UpdateApp(rest.Contains("-i"));
                    // Nothing from UpdateApp is printed, so this line appears whatever the
                    // outcome.
                    Console.WriteLine("update: no newer version taken (see the Log folder)");
                    break;
                case "change":
                    KTrade trade = LoadTrade(rest[0]);
                    // Only the looked-up member's id is copied onto the trade, and it is copied
                    // before LoadTrade receives the trade.
                    trade.MemberId = SXGarnoNix.GetMemberInfo(rest[1]).MemberId;
                    SXGarnoNix.LoadTrade(trade);
                    // The amount is parsed with the current culture's number format.
                    Print("change", SXGarnoNix.SaveChange(decimal.Parse(rest[2])));
                    break;
                case "check":
                    // The three arguments pass through as strings in the order kzNo, flowNo,
                    // status.
                    Print("check", SXGarnoNix.CheckTradeCompleteness(rest[0], rest[1], rest[2]));
                    break;
                default:
                    Console.WriteLine(Usage);
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// The member lookup comes first so that MemberId is already on the trade when LoadTrade
        /// receives it. Payment then opens and is either cancelled or submitted.
        /// </summary>
        private static void Sale(KTrade trade, string member, bool lite, bool cancel)
        {
            if (member != null)
            {
                KMember m = SXGarnoNix.GetMemberInfo(member);
                Print("member", m);
                trade.MemberId = m.MemberId;
            }
            SXGarnoNix.LoadTrade(trade);
            // --lite passes a fixed compact layout; otherwise null is passed and no style is
            // given.
            UserFormStyle style = lite ? new UserFormStyle { FormWidth = 900, FormHeight = 750, TopFontSize = 15, FontSize = 12, RowHeight = 40, ButtonWidth = 160, ButtonHeight = 70 } : null;
            Print("pay", SXGarnoNix.StartTrade(0m, style));
            if (cancel)
            {
                // Cancelling replaces the submit, so SubmitCompleted is not awaited.
                Print("cancel", SXGarnoNix.CancelTrade());
            }
            else
            {
                Submit();
            }
        }

        /// <summary>
        /// BeginSubmit, then waits for SubmitCompleted (it does not come for a trade that is not pushed).
        /// </summary>
        private static void Submit()
        {
            // The handler is subscribed before BeginSubmit, so a completion raised at once is not
            // missed.
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                SXGarnoNix.SubmitCompleted += r => { Print("SubmitCompleted", r); done.Set(); };
                SXGarnoNix.BeginSubmit();
                // The wait lasts at most 10000 ms. A timeout prints a note rather than failing,
                // and Main still returns 0.
                if (!done.WaitOne(10000))
                {
                    Console.WriteLine("SubmitCompleted: not raised (the trade was not pushed, or the submit failed; see the Log folder)");
                }
            }
        }

        private static void Pickup(bool events)
        {
            // Without --events, the callback form of DeliveryGoods is used. With it, a KZDelivery
            // window raises separate confirm and complete events.
            if (!events)
            {
                // Each confirm handler stamps a fresh flow number on the result before printing
                // it, then returns true.
                Print("pickup", SXGarnoNix.DeliveryGoods(r => { r.FlowNo = NewFlowNo(); Print("DeliveryHandler", r); return true; }));
                return;
            }
            KZDelivery delivery = new KZDelivery();
            delivery.DeliveryConfirmed += r => { r.FlowNo = NewFlowNo(); Print("DeliveryConfirmed", r); return true; };
            delivery.DeliveryCompleted += r => Print("DeliveryCompleted", r);
            // Show returns without waiting, unlike the ShowDialog that Push uses.
            delivery.Show();
        }

        private static void Orders()
        {
            // The poll reports through the UI thread's message loop, as in a till.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            KZMallOrder mall = new KZMallOrder();
            bool reported = false;
            // reported is set by this handler and ends the wait loop below.
            mall.ReportOrderNum += n => { Console.WriteLine("ReportOrderNum: {0}", n); reported = true; };
            mall.QueryMallOrderResultAsync += o => Print("order chosen", o);
            mall.BeginRefreshOrderNum(60000);
            // The loop pumps messages so that callbacks posted to this thread's context can run.
            // It stops at the first report or after 15 seconds, checking every 50 ms.
            DateTime deadline = DateTime.Now.AddSeconds(15);
            while (!reported && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            mall.Show();
        }

        private static void Push(JObject archive)
        {
            KZPushData push = new KZPushData();
            // Each handler converts its archive array to the library's item type only when the
            // window raises it.
            push.LoadItemList += e => archive["goods"].ToObject<List<KPushItem>>();
            push.LoadItemClsList += e => archive["categories"].ToObject<List<KPushItemCls>>();
            push.LoadItemBrandList += e => archive["brands"].ToObject<List<KPushItemBrand>>();
            // ShowDialog blocks until the window closes.
            push.ShowDialog();
        }

        /// <summary>
        /// Deserializes the whole file into a KTrade, matching JSON names to KTrade's members.
        /// </summary>
        private static KTrade LoadTrade(string file)
        {
            return JsonConvert.DeserializeObject<KTrade>(File.ReadAllText(file));
        }

        /// <summary>
        /// Returns the argument after name, or null when name is absent or last; for example
        /// [a.json, --member, 123] gives "123" and [a.json, --member] gives null.
        /// </summary>
        private static string Option(List<string> args, string name)
        {
            int i = args.IndexOf(name);
            return i >= 0 && i + 1 < args.Count ? args[i + 1] : null;
        }

        private static string NewFlowNo()
        {
            // Precise to the second: P followed by 14 digits, so two calls within one second give
            // the same number.
            return "P" + DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        private static void Print(string title, object value)
        {
            // Any value, null included, is serialized as indented JSON after the title.
            Console.WriteLine("{0}: {1}", title, JsonConvert.SerializeObject(value, Formatting.Indented));
        }
    }
}
