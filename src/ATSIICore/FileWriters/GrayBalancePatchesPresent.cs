/*
 * Four independent flags record which gray balance patch kinds are present; each starts false
 * until set.
 */
namespace ATSIICore.FileWriters
{
    public class GrayBalancePatchesPresent
    {
        public bool HC { get; set; }
        public bool HR { get; set; }
        public bool SC { get; set; }
        public bool solid { get; set; }

        public GrayBalancePatchesPresent()
        {
        }
    }
}
