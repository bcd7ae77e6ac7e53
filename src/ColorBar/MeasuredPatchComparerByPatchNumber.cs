/*
 * Orders PatchMeasured objects by ascending PatchNumber; a null or wrongly typed argument fails
 * the type checks and throws ArgumentException.
 */
namespace ColorBar
{
    public class MeasuredPatchComparerByPatchNumber : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            var xpm = x as PatchMeasured;
            if (!(x is PatchMeasured))
                throw new System.ArgumentException("object x is not of type PatchMeasured");

            var ypm = y as PatchMeasured;
            if (ypm == null)
                throw new System.ArgumentException("object y is not of type PatchMeasured");

            return xpm.PatchNumber.CompareTo(ypm.PatchNumber);
        }
    }
}
