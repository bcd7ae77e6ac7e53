/*
 * Orders TPatchSignature objects field by field: patch type first, then ink wells 1 to 3, then
 * tint percents 1 to 3. Each field is consulted only when all earlier fields tie. Any argument
 * that is not a signature, null included, throws ArgumentException.
 */
namespace ColorBar
{
    public class ComparerTPatchSignature : System.Collections.IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            if (!(x is TPatchSignature))
            {
                throw new System.ArgumentException("First Argument is not an TPatchSignature.");
            }
            if (!(y is TPatchSignature))
            {
                throw new System.ArgumentException("Second Argument is not an TPatchSignature.");
            }

            var sigx = (TPatchSignature)x;
            var sigy = (TPatchSignature)y;

            // Two signatures of the same type with wells 1,2 and 1,3 are decided at the second
            // well, giving a negative result. The result is 0 only when all seven fields match, as
            // in TPatchSignature.Equals.
            int iResult = sigx.PatchType.CompareTo(sigy.PatchType);
            if (iResult == 0)
            {
                iResult = sigx.IInkWell1.CompareTo(sigy.IInkWell1);
                if (iResult == 0)
                {
                    iResult = sigx.IInkWell2.CompareTo(sigy.IInkWell2);
                    if (iResult == 0)
                    {
                        iResult = sigx.IInkWell3.CompareTo(sigy.IInkWell3);
                        if (iResult == 0)
                        {
                            iResult = sigx.ITintPercent1.CompareTo(sigy.ITintPercent1);
                            if (iResult == 0)
                            {
                                iResult = sigx.ITintPercent2.CompareTo(sigy.ITintPercent2);
                                if (iResult == 0)
                                {
                                    iResult = sigx.ITintPercent3.CompareTo(sigy.ITintPercent3);
                                }
                            }
                        }
                    }
                }
            }
            return iResult;
        }

        #endregion
    }
}
