/*
 * Base for service replies: return code, logic code and message, loggable as XML through LogModel.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    public class ResponseInfo : LogModel
    {
        public string retCode { get; set; }

        public string logicCode { get; set; }

        public string msg { get; set; }
    }
}
