/*
 * Orders PatchMeasured objects by ascending PatchNumber for ArrayList.Sort. Null or
 * non-PatchMeasured arguments throw instead of being ordered.
 */
namespace ColorBar
{
    public class ComparerMeasuredPatchNumber : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            if (x == null)
                throw new System.ArgumentNullException("x");
            if (y == null)
                throw new System.ArgumentNullException("y");

            if (!(x is PatchMeasured))
                throw new System.ArgumentException("x must be a PatchMeasured object");
            if (!(y is PatchMeasured))
                throw new System.ArgumentException("y must be a PatchMeasured object");

            var patchx = x as PatchMeasured;
            var patchy = y as PatchMeasured;

            // Equal numbers return 0, and ArrayList.Sort is unstable, so such patches may end up
            // in either order.
            if (patchx.PatchNumber < patchy.PatchNumber)
                return -1;
            else if (patchx.PatchNumber > patchy.PatchNumber)
                return 1;
            else
                return 0;
        }
    }
}
