/*
 * Describes a patch by its type plus up to three ink wells and tint percentages. Equality and
 * hashing use all seven fields, so signatures with equal values act as the same dictionary or set
 * key, and ComparerTPatchSignature orders them field by field. The fields are public and mutable,
 * so changing one while a signature is stored as a key changes its hash.
 */
namespace ColorBar
{
    [System.Serializable]
    public class TPatchSignature
    {
        public EPatchType PatchType;

        public int IInkWell1;

        public int IInkWell2;

        public int IInkWell3;

        public int ITintPercent1;

        public int ITintPercent2;

        public int ITintPercent3;

        public TPatchSignature()
        {
        }

        public TPatchSignature(EPatchType ePatchType, int iInkWell1, int iInkWell2, int iInkWell3, int iTintPercent1,
            int iTintPercent2, int iTintPercent3)
        {
            PatchType = ePatchType;

            IInkWell1 = iInkWell1;

            IInkWell2 = iInkWell2;

            IInkWell3 = iInkWell3;

            ITintPercent1 = iTintPercent1;

            ITintPercent2 = iTintPercent2;

            ITintPercent3 = iTintPercent3;
        }

        /// <summary>
        /// A signature built this way equals only others with the same type and the same 100 and -1
        /// values, because Equals compares those like any other field.
        /// </summary>
        public TPatchSignature(EPatchType ePatchType)
        {
            PatchType = ePatchType;
            IInkWell1 = -1;
            IInkWell2 = -1;
            IInkWell3 = -1;
            ITintPercent1 = 100;
            ITintPercent2 = -1;
            ITintPercent3 = -1;
        }

        // a signature names a patch by its values: equal values are the same key (target colour maps, sets)
        public override bool Equals(object obj)
        {
            return obj is TPatchSignature tps && PatchType == tps.PatchType && IInkWell1 == tps.IInkWell1
                && IInkWell2 == tps.IInkWell2 && IInkWell3 == tps.IInkWell3 && ITintPercent1 == tps.ITintPercent1
                && ITintPercent2 == tps.ITintPercent2 && ITintPercent3 == tps.ITintPercent3;
        }

        public override int GetHashCode()
        {
            // Combines the seven fields in declaration order with multiplier 31; unchecked lets
            // overflow wrap instead of throwing even in a checked build.
            return unchecked(((((((int)PatchType * 31 + IInkWell1) * 31 + IInkWell2) * 31 + IInkWell3) * 31 + ITintPercent1) * 31
                + ITintPercent2) * 31 + ITintPercent3);
        }

        public override string ToString()
        {
            return string.Format("PatchSignature[type={0}, ink1={1}, ink2={2}, ink3={3}, tint1={4}, tint2={5}, tint3={6}]", this.PatchType, this.IInkWell1, this.IInkWell2, this.IInkWell3, this.ITintPercent1, this.ITintPercent2, this.ITintPercent3);
        }
    }
}
