/*
 * Two system-level service calls: reading the upgrade version, and reporting the lock number
 * together with the program version. Both go through InvokeService and treat a null response or a
 * non-"0" retCode as failure.
 */
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Service;
using mbo = JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.BLL
{
    public class SystemBll : BizEngine
    {
        public KResult GetVersion()
        {
            // An empty RequestInfo is sent, since the resource alone identifies the query.
            VersionQueryResult response = this.InvokeService<VersionQueryResult>(new RequestInfo(), ServiceResource.QUERYVERSION);
            KResult result = new KResult();
            if (response == null)
            {
                result.Message = "未返回有效信息";
                return result;
            }
            if (response.retCode != "0")
            {
                result.Message = response.msg;
                return result;
            }
            if (response.result == null)
            {
                result.Message = "未返回版本信息";
                return result;
            }
            // On success the version is returned in Message; a null upVersion becomes an empty
            // string with Success still true.
            result.Message = response.result.upVersion ?? string.Empty;
            result.Success = true;
            return result;
        }

        public KResult UpdateLockNo(string lockNo, string version)
        {
            KResult result = new KResult();
            RequestInfo info = new RequestInfo();
            // lockNo is sent as fSoftDogId and version as fVersion, without checks.
            info.fSoftDogId = lockNo;
            info.fVersion = version;
            ResponseInfo response = this.InvokeService<ResponseInfo>(info, ServiceResource.UPDATELOCKNO);
            if (response == null)
            {
                result.Message = "返回结果为空";
                return result;
            }
            if (response.retCode != "0") result.Message = response.msg;
            else result.Success = true;
            return result;
        }
    }
}
