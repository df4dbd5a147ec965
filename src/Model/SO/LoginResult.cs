/*
 * Member lookup response: the ResponseInfo fields plus a MemberInfo.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 会员登录/查询结果
    /// </summary>
    public class LoginResult : ResponseInfo
    {
        public MemberInfo result { get; set; }
    }
}
