/*
 * Member operations over the remote service: logging a member in by code, querying one by code,
 * and recording an amount of change against the member of the current trade. Login and query build
 * the same request and differ only in the service resource. Both turn the result into a KMember
 * through WorkFlow.GetMember. SaveChange reads the trade and its member from WorkFlow.Current, so
 * a trade with a flow number and a member id must already be in progress.
 */
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using JALVINO.GarnoNix.Service;
using mbo = JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.BLL
{
    /// <summary>
    /// 会员互动业务类
    /// </summary>
    public class MemberBll : BizEngine
    {
        public KMember LoginMember(string code)
        {
            LoginInfo info = new LoginInfo();
            info.code = code;
            LoginResult response = this.InvokeService<LoginResult>(info, ServiceResource.MEMBERLOGIN);
            // This default KMember carries only a message when a check fails. On success it is
            // replaced by the mapped member, so Success is set on that new object.
            mbo.KMember member = new mbo.KMember();
            if (response == null) member.Message = "查询未返回信息";
            else if (response.retCode != "0") member.Message = response.msg;
            else if (response.result == null) member.Message = "查询未返回有效会员信息";
            else
            {
                member = WorkFlow.GetMember(response.result);
                member.Success = true;
            }
            return member;
        }
        /// <summary>
        /// Same checks and mapping as LoginMember; only ServiceResource.MEMBERQUERY differs.
        /// </summary>
        public KMember QueryMember(string code)
        {
            LoginInfo info = new LoginInfo();
            info.code = code;
            LoginResult response = this.InvokeService<LoginResult>(info, ServiceResource.MEMBERQUERY);
            mbo.KMember member = new mbo.KMember();
            if (response == null) member.Message = "查询未返回信息";
            else if (response.retCode != "0") member.Message = response.msg;
            else if (response.result == null) member.Message = "查询未返回有效会员信息";
            else
            {
                member = WorkFlow.GetMember(response.result);
                member.Success = true;
            }
            return member;
        }
        public KResult SaveChange(decimal amount)
        {
            KResult result = new KResult();
            // Checks run in order and return on the first failure: amount, current trade, flow
            // number, then member id. Each leaves Success false with its own message.
            if (amount <= 0) { result.Message = "金额必须大于0"; return result; }
            if (WorkFlow.Current == null) { result.Message = "未发起交易请求，无法使用零钱功能"; return result; }
            if (WorkFlow.Current.TradeInfo == null || string.IsNullOrEmpty(WorkFlow.Current.TradeInfo.FlowNo))
            { result.Message = "交易流水号为空，无法使用零钱功能"; return result; }
            if (WorkFlow.Current.TradeMember == null || string.IsNullOrEmpty(WorkFlow.Current.TradeMember.MemberId))
            { result.Message = "当前交易未使用云享会员，无法使用零钱功能"; return result; }
            // The same Des setting keys both encryptions. The member id and amount are encrypted,
            // while the phone and order numbers are sent as they are.
            string des = Config.Settings["Des"];
            SmallChangeRequest info = new SmallChangeRequest();
            info.fMer = Config.Settings["merchantId"];
            info.memberId = UtilData.EncryptDES(WorkFlow.Current.TradeMember.MemberId, des);
            info.fPhone = WorkFlow.Current.TradeMember.Mobile;
            info.sissOrderNum = WorkFlow.Current.TradeInfo.FlowNo;
            info.kzOrderNum = WorkFlow.Current.TradeInfo.KzNo;
            // optType is fixed at "1" for every call made here.
            info.optType = "1";
            // decimal.ToString uses the current culture, so 12.5 becomes "12.5" or "12,5" before
            // encryption, depending on the machine's settings.
            info.smallMoney = UtilData.EncryptDES(amount.ToString(), des);
            ResponseInfo response = this.InvokeService<ResponseInfo>(info, ServiceResource.SMALLCHANGE);
            if (response == null) { result.Message = "返回结果为空"; return result; }
            if (response.retCode != "0") result.Message = response.msg;
            else result.Success = true;
            return result;
        }
    }
}
