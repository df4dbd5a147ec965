/*
 * Pay password check request: a merchant field, the customer code and the password field.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 支付密码验证，fPayPwd为MD5
    /// </summary>
    public class PayPassword : RequestInfo
    {
        public string fMer { get; set; }

        public string fCusCode { get; set; }

        public string fPayPwd { get; set; }
    }
}
