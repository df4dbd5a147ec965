/*
 * Three lines of ticket text that KMember copies from service results, with null fields stored as
 * empty strings.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KPrintInfo
    {
        public string Content1 { get; set; }

        public string Content2 { get; set; }

        public string Content3 { get; set; }
    }
}
