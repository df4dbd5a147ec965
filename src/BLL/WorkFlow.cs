/*
 * Holds the shared state of the trade flow in static members: the trade being worked on (Current)
 * and the logged-in member (LoginMember). Add wraps a KTrade in a new FTrade and makes it Current,
 * attaching LoginMember only when it matches the trade. GetMember converts a service member record
 * and stores it as LoginMember for the next Add. TradeBll reads Current and the Member set here to
 * choose its paths.
 */
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Model;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Service;
using JALVINO.GarnoNix.Util;
using System;
using System.Collections.Generic;

namespace JALVINO.GarnoNix.BLL
{
    public class WorkFlow
    {
        private static List<FTrade> _queue = new List<FTrade>();
        /// <summary>
        /// 当前交易信息
        /// </summary>
        public static FTrade Current
        {
            get;
            set;
        }
        /// <summary>
        /// 品牌会员登录后获取的会员信息
        /// </summary>
        public static MemberInfo LoginMember { get; set; }

        /// <summary>
        /// 移除当前交易信息
        /// </summary>
        public static void RemoveCurrent()
        {
            // Removes before clearing, because once Current is null, Remove would look for null
            // instead.
            _queue.Remove(Current);

            Current = null;
        }



        public static void Add(KTrade trade)
        {
            FTrade info = new FTrade();
            // Each trade gets a new GUID string as its ID, and assigning Current replaces any
            // earlier trade.
            info.ID = Guid.NewGuid().ToString();
            info.TradeInfo = trade;
            info.PayableAmt = UtilData.ToRoundAbsDouble(trade.PayableAmt);
            info.TotalAmt = info.PayableAmt;

            
            if (LoginMember != null)
            {
                // The logged-in member is dropped when its memberId differs from the trade's, or
                // when the trade is a return with a KzNo. The trade then gets neither a Member nor
                // a TradeMember.
                if (LoginMember.memberId != trade.MemberId ||(trade.TradeType==(int)TradeTypes.Return && !string.IsNullOrEmpty(trade.KzNo)))
                    LoginMember = null;
                
            }

            if (LoginMember != null)
            {
                info.TradeMember = new KMember(LoginMember);
            }

            info.Member = LoginMember;
            Current = info;
        }

        /// <summary>
        /// 把服务端会员信息转化成前端会员信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static KMember GetMember(MemberInfo model)
        {

            KMember member = new KMember();

            member.MemberId = model.memberId;
            member.Name= model.name;
            member.Mobile = model.mobileNo;
            member.Level= model.level;
            member.TypeId = model.levelCode;
            member.Birthday = model.birthday;
            member.Point = UtilData.TryParseInt(model.integral);
            member.AccountBalance= UtilData.TryParseDecimal(model.fCusAccountBalance);
            // For HTTP1_0 the balance is divided by 100, so a parsed 1250 becomes 12.5.
            if (Config.Version == (int)Versions.HTTP1_0)
            {
                member.AccountBalance = member.AccountBalance / 100;
            }

            member.PlanNos = model.saleProjectList;

            member.QrCode = model.member_qr_code;
            member.DiscountFlag = model.discountflag;
            member.BabyBirthday = model.babyBirthday;
            member.Sex = model.sex;
            member.Name2 = model.memberName;
            member.Mobile2 = model.myPhone;
            // PrintInfo stays null when the record has no ticket info, and null contents become
            // empty strings.
            if (model.printKzCusTicketInfo != null)
            {
                member.PrintInfo = new KPrintInfo();
                member.PrintInfo.Content1 = model.printKzCusTicketInfo.content_1 ?? string.Empty;
                member.PrintInfo.Content2 = model.printKzCusTicketInfo.content_2 ?? string.Empty;
                member.PrintInfo.Content3 = model.printKzCusTicketInfo.content_3 ?? string.Empty;
            }

            // Converting also logs the member in, so a later Add attaches it when the memberIds
            // match.
            LoginMember = model;

            return member;
        }
    }
}
