/*
 * Holds one job's descriptive text as mutable string properties. Nothing is validated or
 * defaulted, so each property stays null until a caller assigns it.
 */
namespace ATSIICore.FileWriters
{
    public class CCJJobDetails
    {
        public string DesignName { get; set; }
        public string JobNo { get; set; }
        public string Customer { get; set; }
        public string BusinessUnit { get; set; }
        public string Brand { get; set; }
        public string Variety { get; set; }
        public string UPC_SpecNo { get; set; }
        public string ProdOrderNo { get; set; }
        public string ArtworkTarget { get; set; }
        public string RequiredFields { get; set; }

        public CCJJobDetails()
        {
        }
    }
}
