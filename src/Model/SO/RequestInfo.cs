/*
 * Base for request classes, carrying terminal, shop, merchant, operator, time and version fields.
 * It inherits ToXmlLog, so any request can be logged as XML.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    public class RequestInfo : LogModel
    {
        public string terminalNo { get; set; }

        public string shopId { get; set; }

        public string merchantId { get; set; }

        public string keyt { get; set; }

        public string operId { get; set; }

        public int iPc { get; set; }

        public string time { get; set; }

        public string fSoftDogId { get; set; }

        public string fVersion { get; set; }

        public string isFafa { get; set; }
    }
}
