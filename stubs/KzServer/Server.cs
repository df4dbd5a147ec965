// Stand-in for the remote member platform, which cannot be had here. It serves, on 127.0.0.1, both
// paths of every entry in GarnoNix's ServiceResource and the pick-up lookup and confirm of the
// KzMemberPay stand-in. Members, coupons, red packets, stored value, points, pay passwords, mall
// orders and the version live in a JSON data file that is saved after each request; trades live in
// memory. Every reply is computed from the request and this state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using JALVINO.GarnoNix.Service;
using KzMemberPay.Command;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KzServer
{
    public class Server
    {
        private const string ProfessionalPrefix = "/kz_omp_service_professional";
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly string _dataFile;
        private readonly Dictionary<string, Func<JObject, bool, JObject>> _routes = new Dictionary<string, Func<JObject, bool, JObject>>();
        private readonly List<Trade> _trades = new List<Trade>();
        private readonly Dictionary<string, Trade> _returns = new Dictionary<string, Trade>();
        private readonly object _lock = new object();
        private HttpListener _listener;
        private Thread _thread;
        private int _seq;

        public Data Data { get; private set; }

        public IList<Trade> Trades
        {
            get { return _trades; }
        }

        public Server(string dataFile)
        {
            _dataFile = dataFile;
            Data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(dataFile, Encoding.UTF8));
            foreach (MallOrder order in Data.mallOrders.Where(o => string.IsNullOrEmpty(o.fBuildTime)))
            {
                order.fBuildTime = DateTime.Now.ToString(TimeFormat);
            }

            Dictionary<string, Func<JObject, bool, JObject>> byName = new Dictionary<string, Func<JObject, bool, JObject>>
            {
                { "KzMemberLogin", QueryMember },
                { "queryMemberInfoByCusCodeOrPhone", QueryMember },
                { "pushBuyGoodsList", PushTrade },
                { "usePay", UsePay },
                { "autoUseTicketServlet", AutoUse },
                { "comfirmAutoUseTicketServlet", ConfirmAutoUse },
                { "comfirmKzPay", ConfirmPay },
                { "KZPayComplete", Submit },
                { "cancelKzPay", CancelPay },
                { "loadRepealPayList", PushReturn },
                { "comfirmRepealPay", ConfirmReturn },
                { "KZOtherComplete", OtherPay },
                { "queryOrderInfoList", QueryMallOrder },
                { "receiveGoodsSyncs", GoodsSync },
                { "autoUpgrade", QueryVersion },
                { "addPosSmallMoney", SmallChange },
                { "checkCusPayPassword", CheckPayPassword },
                { "handleAbnormalOrder", HandleAbnormalOrder },
                { "updateSissPaySoftDogId", UpdateLockNo }
            };
            foreach (PropertyInfo p in typeof(ServiceResource).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                ServiceURL url = (ServiceURL)p.GetValue(null);
                foreach (string path in url.Paths)
                {
                    _routes[path.Length == 0 ? "/" : path] = byName[url.Name];
                }
            }
            _routes[PaymentMethod.SelfDeliveryPath] = SelfDelivery;
            _routes[PaymentMethod.ConfirmDeliveryPath] = ConfirmDelivery;
        }

        public void Start(int port)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Serve(context);
            }
        }

        private void Serve(HttpListenerContext context)
        {
            JObject reply;
            string path = context.Request.Url.AbsolutePath;
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                Func<JObject, bool, JObject> handler;
                if (!_routes.TryGetValue(path, out handler))
                {
                    context.Response.StatusCode = 404;
                    reply = Fail("接口不存在：" + path);
                }
                else
                {
                    lock (_lock)
                    {
                        reply = handler(body.Length == 0 ? new JObject() : JObject.Parse(body), path.StartsWith(ProfessionalPrefix));
                        File.WriteAllText(_dataFile, JsonConvert.SerializeObject(Data, Formatting.Indented), Encoding.UTF8);
                    }
                }
            }
            catch (Exception ex)
            {
                reply = Fail(ex.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            context.Response.ContentType = "application/json;charset=UTF-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        #region 回复

        private static JObject Ok(object result)
        {
            JObject reply = new JObject { { "retCode", "0" }, { "logicCode", "0" }, { "msg", "成功" } };
            if (result != null)
            {
                reply["result"] = JToken.FromObject(result);
            }
            return reply;
        }

        private static JObject Fail(string msg)
        {
            return new JObject { { "retCode", "1" }, { "logicCode", "1" }, { "msg", msg } };
        }

        private static string S(JObject q, string name)
        {
            JToken t = q[name];
            return t == null || t.Type == JTokenType.Null ? string.Empty : t.ToString();
        }

        private static decimal D(JObject q, string name)
        {
            decimal d;
            return decimal.TryParse(S(q, name), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private string NewSeq(string prefix)
        {
            return string.Format("{0}{1:yyyyMMddHHmmss}{2:D4}", prefix, DateTime.Now, ++_seq);
        }

        #endregion

        #region 会员

        private Member FindMember(string code)
        {
            return string.IsNullOrEmpty(code) ? null : Data.members.FirstOrDefault(m => m.cardNo == code || m.memberId == code || m.mobileNo == code);
        }

        private JObject MemberJson(Member m, bool professional)
        {
            return new JObject
            {
                { "memberId", m.memberId }, { "name", m.name }, { "memberName", m.name }, { "mobileNo", m.mobileNo }, { "myPhone", m.mobileNo },
                { "level", m.level }, { "levelCode", m.levelCode }, { "birthday", m.birthday }, { "sex", m.sex },
                { "integral", m.points.ToString() },
                { "fCusAccountBalance", (professional ? m.balance * 100 : m.balance).ToString("0.##", CultureInfo.InvariantCulture) },
                { "printKzCusTicketInfo", new JObject
                    {
                        { "content_1", "会员：" + m.name },
                        { "content_2", "积分：" + m.points },
                        { "content_3", "储值余额：" + m.balance.ToString("F2", CultureInfo.InvariantCulture) }
                    } }
            };
        }

        private JObject QueryMember(JObject q, bool professional)
        {
            Member m = FindMember(S(q, "code"));
            return m == null ? Fail("会员不存在") : Ok(MemberJson(m, professional));
        }

        private JObject SmallChange(JObject q, bool professional)
        {
            Member m = FindMember(Decrypt(S(q, "memberId")));
            decimal amount;
            if (m == null)
            {
                return Fail("会员不存在");
            }
            if (!decimal.TryParse(Decrypt(S(q, "smallMoney")), NumberStyles.Any, CultureInfo.InvariantCulture, out amount) || amount <= 0)
            {
                return Fail("零钱金额无效");
            }
            m.balance += amount;
            return Ok(null);
        }

        private string Decrypt(string text)
        {
            byte[] key = new byte[8];
            byte[] source = Encoding.UTF8.GetBytes(Data.desKey ?? string.Empty);
            Array.Copy(source, key, Math.Min(8, source.Length));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform decryptor = des.CreateDecryptor(key, key))
            {
                byte[] input = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        private JObject CheckPayPassword(JObject q, bool professional)
        {
            Member m = FindMember(S(q, "fCusCode"));
            if (m == null)
            {
                return Fail("会员不存在");
            }
            if (string.IsNullOrEmpty(m.payPassword))
            {
                return Fail("会员未设置支付密码");
            }
            return string.Equals(m.payPassword, S(q, "fPayPwd"), StringComparison.OrdinalIgnoreCase) ? Ok(null) : Fail("支付密码错误");
        }

        #endregion

        #region 卡券

        private Trade FindTrade(string payKey)
        {
            return _trades.FirstOrDefault(t => t.PayKey == payKey);
        }

        private bool IsApplied(string code)
        {
            return _trades.Any(t => t.State == "open" && t.Uses.Any(u => u.Code == code));
        }

        private static decimal Left(Trade t)
        {
            return t.Due - t.Uses.Sum(u => u.Amount);
        }

        private decimal PointsToCash(int points)
        {
            return Math.Truncate(points * 100m / Data.pointRate) / 100;
        }

        /// <summary>
        /// 券可抵金额：折扣券按应付金额打折，其它按面额
        /// </summary>
        private static decimal CouponValue(CouponData c, decimal due)
        {
            return c.payType == "7" ? Math.Round(due * (1 - c.discount / 10), 2) : c.payMoney;
        }

        private JObject CouponJson(string code, string payType, string payName, decimal payMoney, decimal remain, Member m, int currentUse)
        {
            return new JObject
            {
                { "darkCode", code }, { "code", code }, { "payType", payType }, { "payName", payName },
                { "payMoney", payMoney }, { "remainMoney", remain }, { "currentUse", currentUse },
                { "isCheckPayPwd", m != null && !string.IsNullOrEmpty(m.payPassword) ? "Y" : "N" },
                { "fCusCode", m == null ? string.Empty : m.memberId }
            };
        }

        /// <summary>
        /// 交易会员还可以使用的券（currentUse为1）
        /// </summary>
        private List<JObject> Available(Trade t)
        {
            List<JObject> list = new List<JObject>();
            Member m = FindMember(t.MemberId);
            if (m == null)
            {
                return list;
            }
            decimal left = Left(t);
            if (m.balance > 0 && t.Uses.All(u => u.PayType != "1"))
            {
                list.Add(CouponJson("CZ" + m.memberId, "1", "储值", Math.Min(m.balance, left), m.balance, m, 1));
            }
            if (m.points > 0 && t.Uses.All(u => u.PayType != "3"))
            {
                JObject p = CouponJson("JF" + m.memberId, "3", "积分", PointsToCash(m.points), 0, m, 1);
                p["fTotalIntegration"] = m.points.ToString();
                p["fIntegrationMoney"] = Data.pointRate.ToString();
                list.Add(p);
            }
            foreach (CouponData c in Data.coupons.Where(c => c.memberId == m.memberId && !c.used && !IsApplied(c.code)))
            {
                JObject j = CouponJson(c.code, c.payType, c.payName, CouponValue(c, left), 0, m, 1);
                j["discount"] = c.discount;
                j["useType"] = c.payType == "7" ? "1" : "0";
                list.Add(j);
            }
            return list;
        }

        /// <summary>
        /// 在交易上使用一张券；payFee大于0时最多抵扣payFee
        /// </summary>
        private JObject Apply(Trade t, string code, decimal payFee, out string error)
        {
            error = null;
            if (t.Uses.Any(u => u.Code == code))
            {
                error = "卡券已使用";
                return null;
            }
            decimal left = Left(t);
            decimal want = payFee > 0 ? Math.Min(payFee, left) : left;
            Member m = FindMember(t.MemberId);
            Use use = new Use { Code = code };
            decimal remain = 0;
            if (m != null && code == "CZ" + m.memberId)
            {
                use.PayType = "1";
                use.PayName = "储值";
                use.Amount = Math.Min(m.balance, want);
                remain = m.balance - use.Amount;
            }
            else if (m != null && code == "JF" + m.memberId)
            {
                use.PayType = "3";
                use.PayName = "积分";
                use.Amount = Math.Min(PointsToCash(m.points), want);
                use.Points = (int)Math.Ceiling(use.Amount * Data.pointRate);
            }
            else
            {
                CouponData c = Data.coupons.FirstOrDefault(x => x.code == code);
                if (c == null)
                {
                    error = "卡券不存在";
                    return null;
                }
                if (c.used || IsApplied(code) || (m != null && c.memberId != m.memberId))
                {
                    error = "卡券已使用或不属于当前会员";
                    return null;
                }
                t.MemberId = c.memberId;
                m = FindMember(c.memberId);
                use.PayType = c.payType;
                use.PayName = c.payName;
                use.Amount = Math.Min(CouponValue(c, left), want);
            }
            if (use.Amount <= 0)
            {
                error = left <= 0 ? "交易已付清" : "卡券可用金额不足";
                return null;
            }
            t.Uses.Add(use);
            JObject j = CouponJson(code, use.PayType, use.PayName, use.Amount, remain, m, 0);
            if (use.Points > 0)
            {
                j["fTotalIntegration"] = use.Points.ToString();
                j["fIntegrationMoney"] = Data.pointRate.ToString();
            }
            return j;
        }

        /// <summary>
        /// 新交易，会员取自请求的memberInfo
        /// </summary>
        private Trade NewTrade(JObject q, decimal due)
        {
            JObject member = q["memberInfo"] as JObject;
            Trade t = new Trade
            {
                PayKey = Guid.NewGuid().ToString("N"),
                KzPaySeq = NewSeq("KZ"),
                MemberId = member == null ? null : S(member, "memberId"),
                Due = due
            };
            _trades.Add(t);
            return t;
        }

        private JObject PushTrade(JObject q, bool professional)
        {
            Trade t = NewTrade(q, D(q, "payFee"));
            t.IsReturn = S(q, "type") == "1";
            List<RedPacketData> packets = Data.redPackets.Where(r => r.memberId == t.MemberId && r.money > 0 && !IsApplied(r.activityCode)).ToList();
            foreach (RedPacketData r in packets)
            {
                // 红包默认已选择：从推送起计入交易，最多抵应付余额；退货推送不计入
                if (!t.IsReturn && Left(t) > 0)
                {
                    t.Uses.Add(new Use { Code = r.activityCode, PayType = "9013", PayName = "红包", Amount = Math.Min(r.money, Left(t)) });
                }
            }
            return Ok(new JObject
            {
                { "payKey", t.PayKey }, { "KzPaySeq", t.KzPaySeq }, { "ticketUserType", "1" }, { "interationPayAll", "1" },
                { "cardTicketList", new JArray(Available(t)) },
                { "redPacketInfo", new JArray(packets.Select(r => new JObject { { "activityCode", r.activityCode }, { "redPackageMoney", r.money } })) }
            });
        }

        private JObject UsePay(JObject q, bool professional)
        {
            Trade t = FindTrade(S(q, "payKey"));
            if (t == null || t.State != "open")
            {
                return Fail("交易不存在或已确认");
            }
            string code = S(q, "code");
            string type = S(q, "usePayType");
            List<JObject> result = new List<JObject>();
            if (type == "2")
            {
                Use use = t.Uses.FirstOrDefault(u => u.Code == code);
                if (use == null)
                {
                    return Fail("卡券未在当前交易使用");
                }
                t.Uses.Remove(use);
            }
            else if (type == "0" && FindMember(code) != null && Data.coupons.All(c => c.code != code))
            {
                // 输入的是会员卡号或手机号：把会员带到交易上，返回其可用券
                Member m = FindMember(code);
                if (t.MemberId != null && t.MemberId != m.memberId)
                {
                    return Fail("交易已有其他会员");
                }
                t.MemberId = m.memberId;
            }
            else
            {
                string error;
                JObject used = Apply(t, code, D(q, "payFee"), out error);
                if (used == null)
                {
                    return Fail(error);
                }
                result.Add(used);
            }
            result.AddRange(Available(t));
            return Ok(result);
        }

        private JObject AutoUse(JObject q, bool professional)
        {
            Trade t = FindTrade(S(q, "payKey"));
            if (t == null || t.State != "open")
            {
                return Fail("交易不存在或已确认");
            }
            decimal need = D(q, "needPayFee");
            List<string> codes = new List<string>();
            decimal sum = 0;
            foreach (CouponData c in Data.coupons.Where(c => c.memberId == t.MemberId && !c.used && !IsApplied(c.code) && (c.payType == "5" || c.payType == "7"))
                .OrderByDescending(c => CouponValue(c, need)))
            {
                if (sum >= need)
                {
                    break;
                }
                codes.Add(c.code);
                sum = Math.Min(need, sum + CouponValue(c, need - sum));
            }
            JObject result = new JObject();
            if (codes.Count > 0)
            {
                result[string.Join(",", codes)] = sum;
            }
            return Ok(result);
        }

        private JObject ConfirmAutoUse(JObject q, bool professional)
        {
            Trade t = FindTrade(S(q, "payKey"));
            if (t == null || t.State != "open")
            {
                return Fail("交易不存在或已确认");
            }
            List<JObject> result = new List<JObject>();
            foreach (string code in S(q, "ticketCode").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string error;
                JObject used = Apply(t, code, 0, out error);
                if (used == null)
                {
                    return Fail(error);
                }
                result.Add(used);
            }
            result.AddRange(Available(t));
            return Ok(result);
        }

        #endregion

        #region 交易

        /// <summary>
        /// 扣减交易上使用的券、储值、积分与红包
        /// </summary>
        private void Spend(Trade t, int sign)
        {
            Member m = FindMember(t.MemberId);
            foreach (Use u in t.Uses)
            {
                CouponData c = Data.coupons.FirstOrDefault(x => x.code == u.Code);
                RedPacketData r = Data.redPackets.FirstOrDefault(x => x.activityCode == u.Code);
                if (c != null)
                {
                    c.used = sign > 0;
                }
                else if (r != null)
                {
                    r.money -= sign * u.Amount;
                }
                else if (m != null && u.PayType == "1")
                {
                    m.balance -= sign * u.Amount;
                }
                else if (m != null && u.PayType == "3")
                {
                    m.points -= sign * u.Points;
                }
            }
        }

        private JObject ConfirmPay(JObject q, bool professional)
        {
            Trade t = FindTrade(S(q, "payKey"));
            if (t == null || t.State != "open")
            {
                return Fail("交易不存在或已确认");
            }
            if (t.IsReturn)
            {
                // 非按单退货
                t.FlowNo = S(q, "paySeq");
                t.State = "returned";
                return Ok(null);
            }
            Spend(t, 1);
            t.FlowNo = S(q, "paySeq");
            t.State = "confirmed";
            Member m = FindMember(t.MemberId);
            JObject result = new JObject
            {
                { "kzUsePay", new JArray(t.Uses.Select(u => new JObject { { "code", u.Code }, { "payType", u.PayType }, { "payMoney", u.Amount } })) }
            };
            if (m != null)
            {
                result.Merge(MemberJson(m, professional));
            }
            return Ok(result);
        }

        private JObject Submit(JObject q, bool professional)
        {
            Trade t = FindTrade(S(q, "payKey"));
            if (t == null)
            {
                return Fail("交易不存在");
            }
            if (S(q, "operFlg") == "0")
            {
                if (t.State == "confirmed" || t.State == "completed")
                {
                    Spend(t, -1);
                }
                t.State = "revoked";
                return Ok(null);
            }
            if (t.State == "open")
            {
                Spend(t, 1);
            }
            else if (t.State != "confirmed")
            {
                return Fail("交易已完成或已撤销");
            }
            t.FlowNo = S(q, "paySeq");
            t.State = "completed";
            return Ok(null);
        }

        private JObject CancelPay(JObject q, bool professional)
        {
            Trade t = FindTrade(S(q, "payKey"));
            if (t == null || t.State != "open")
            {
                return Fail("交易不存在或已确认");
            }
            t.Uses.Clear();
            t.State = "cancelled";
            return Ok(null);
        }

        private JObject OtherPay(JObject q, bool professional)
        {
            Trade t = NewTrade(q, D(q, "discountPrice"));
            t.FlowNo = S(q, "ssisOrderNum");
            t.State = "completed";
            return Ok(new JObject { { "KzPaySeq", t.KzPaySeq } });
        }

        private JObject PushReturn(JObject q, bool professional)
        {
            string seq = S(q, "kzPaySeq");
            Trade t = _trades.FirstOrDefault(x => x.KzPaySeq == seq && !x.IsReturn);
            if (t == null)
            {
                MallOrder order = Data.mallOrders.FirstOrDefault(o => o.fOrderNumber == seq && o.status == "1");
                if (order == null)
                {
                    return Fail("订单不存在");
                }
                return Ok(new JObject
                {
                    { "mallOrderResult", new JObject { { "kzPaySeq", order.fOrderNumber }, { "paySeq", order.shopOrderNum }, { "repealKzFee", order.payAmt } } }
                });
            }
            if (t.State == "returned")
            {
                return Fail("订单已退货");
            }
            if (t.State != "confirmed" && t.State != "completed")
            {
                return Fail("订单未完成支付");
            }
            string payKey = Guid.NewGuid().ToString("N");
            _returns[payKey] = t;
            decimal refund = t.Uses.Sum(u => u.Amount);
            Member m = FindMember(t.MemberId);
            return Ok(new JObject
            {
                { "payKey", payKey }, { "repealFee", refund }, { "kzCanReturnMoney", refund },
                { "originalSigleDeatil", new JObject
                    {
                        { "kzPaySeq", t.KzPaySeq }, { "paySeq", t.FlowNo },
                        { "returnIntegral", t.Uses.Sum(u => u.Points) },
                        { "returnCusRedMoney", t.Uses.Where(u => u.PayType == "9013").Sum(u => u.Amount) },
                        { "paySubInfos", new JArray(t.Uses.Select(u => new JObject { { "fPayType", u.PayType }, { "fPayName", u.PayName }, { "fCardNo", u.Code }, { "fFeeShow", u.Amount } })) }
                    } },
                { "cardTicketPayList", new JArray(t.Uses.Select(u => CouponJson(u.Code, u.PayType, u.PayName, u.Amount, 0, m, 0))) },
                { "thirdPayList", new JArray(t.Uses.Select(u => new JObject { { "thirdOrderNum", u.Code }, { "thirdPayType", u.PayType }, { "thirdPayMoney", u.Amount } })) }
            });
        }

        private JObject ConfirmReturn(JObject q, bool professional)
        {
            Trade t;
            string payKey = S(q, "payKey");
            if (!_returns.TryGetValue(payKey, out t))
            {
                t = payKey.Length == 0 ? _trades.FirstOrDefault(x => x.KzPaySeq == S(q, "kzPaySeq") && !x.IsReturn) : null;
            }
            if (t == null || (t.State != "confirmed" && t.State != "completed"))
            {
                return Fail("退货单不存在或已退货");
            }
            _returns.Remove(payKey);
            Spend(t, -1);
            t.State = "returned";
            Member m = FindMember(t.MemberId);
            return Ok(m == null ? new JObject() : new JObject { { "memberId", m.memberId }, { "memberName", m.name }, { "myPhone", m.mobileNo } });
        }

        #endregion

        #region 商城订单、档案、系统

        private JObject QueryMallOrder(JObject q, bool professional)
        {
            string[] shops = S(q, "shopIds").Split(',');
            DateTime start, end, built;
            DateTime.TryParse(S(q, "startDate"), out start);
            if (!DateTime.TryParse(S(q, "endDate"), out end))
            {
                end = DateTime.MaxValue;
            }
            return Ok(new JArray(Data.mallOrders
                .Where(o => shops.Contains(o.fShopCode) && DateTime.TryParse(o.fBuildTime, out built) && built >= start && built <= end)
                .Select(o => new JObject
                {
                    { "fOrderNumber", o.fOrderNumber }, { "fCusName", o.fCusName }, { "fPhone", o.fPhone }, { "fBuildTime", o.fBuildTime },
                    { "fShopCode", o.fShopCode }, { "fShopName", o.fShopName }, { "fExtractTime", o.fExtractTime }, { "goodsList", o.goodsList }
                })));
        }

        private JObject SelfDelivery(JObject q, bool professional)
        {
            MallOrder o = Data.mallOrders.FirstOrDefault(x => x.extractingCode == S(q, "extractingCode") && x.status == "0");
            if (o == null)
            {
                return Fail("提货码无效或订单已提货");
            }
            return Ok(new JObject
            {
                { "KzSheetCode", o.fOrderNumber }, { "StorageId", o.fShopCode }, { "cusCode", o.memberId }, { "phone", o.fPhone },
                { "GoodsList", new JArray(o.goodsList.OfType<JObject>().Select(g => new JObject
                    {
                        { "ItemId", S(g, "fGoodsNum") }, { "OrgiPrice", S(g, "fGoodsPrice") }, { "ValidPrice", S(g, "fGoodsPrice") },
                        { "RealQty", S(g, "fGoodsCount") }, { "SaleId", S(g, "fAssistant") }
                    })) },
                { "PayList", new JArray(new JObject { { "PayAmt", o.payAmt.ToString(CultureInfo.InvariantCulture) } }) }
            });
        }

        private JObject ConfirmDelivery(JObject q, bool professional)
        {
            MallOrder o = Data.mallOrders.FirstOrDefault(x => x.fOrderNumber == S(q, "fOrderNum") && x.status == "0");
            if (o == null)
            {
                return Fail("订单不存在或已处理");
            }
            bool delivered = S(q, "retCode") == "0";
            o.status = delivered ? "1" : "2";
            o.shopOrderNum = S(q, "shopOrderNum");
            o.fExtractTime = delivered ? DateTime.Now.ToString(TimeFormat) : o.fExtractTime;
            return Ok(null);
        }

        private JObject HandleAbnormalOrder(JObject q, bool professional)
        {
            MallOrder o = Data.mallOrders.FirstOrDefault(x => x.fOrderNumber == S(q, "fOrderNum"));
            if (o == null)
            {
                return Fail("订单不存在");
            }
            o.status = S(q, "status");
            o.shopOrderNum = S(q, "sissOrderNum");
            return Ok(null);
        }

        private JObject GoodsSync(JObject q, bool professional)
        {
            JArray rows = q["dataList"] as JArray;
            if (rows == null || rows.Count == 0)
            {
                JObject fail = Fail("没有同步数据");
                fail["code"] = "FAIL";
                return fail;
            }
            string kind = S(q, "selectValue");
            string key = kind == "1" ? "goodsNum" : kind == "2" ? "fGoodsTypeNum" : "fBrandNum";
            foreach (JObject row in rows.OfType<JObject>())
            {
                JToken old = Data.archives.FirstOrDefault(a => S((JObject)a, "kind") == kind && S((JObject)a, key) == S(row, key) && S((JObject)a, "fShopCode") == S(row, "fShopCode"));
                if (old != null)
                {
                    old.Remove();
                }
                row["kind"] = kind;
                Data.archives.Add(row);
            }
            JObject reply = Ok(null);
            reply["code"] = "SUCCESS";
            reply["msg"] = string.Format("同步{0}条", rows.Count);
            return reply;
        }

        private JObject QueryVersion(JObject q, bool professional)
        {
            return Ok(new JObject { { "upVersion", Data.version } });
        }

        private JObject UpdateLockNo(JObject q, bool professional)
        {
            JToken old = Data.lockNos.FirstOrDefault(l => S((JObject)l, "shopId") == S(q, "shopId") && S((JObject)l, "terminalNo") == S(q, "terminalNo"));
            if (old != null)
            {
                old.Remove();
            }
            Data.lockNos.Add(new JObject { { "shopId", S(q, "shopId") }, { "terminalNo", S(q, "terminalNo") }, { "lockNo", S(q, "fSoftDogId") }, { "version", S(q, "fVersion") } });
            return Ok(null);
        }

        #endregion
    }
}
