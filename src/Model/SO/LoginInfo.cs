/*
 * Member lookup request: the common RequestInfo fields plus one code.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 会员登录/查询请求，code为卡号、会员号或手机号
    /// </summary>
    public class LoginInfo : RequestInfo
    {
        public string code { get; set; }
    }
}
