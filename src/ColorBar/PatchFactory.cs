/*
 * Instance wrapper over Patch's static creation methods, with one virtual method per patch kind
 * that forwards its arguments unchanged. Because the methods are virtual, a subclass can
 * substitute its own patch creation for any kind.
 */
namespace ColorBar
{
    public class PatchFactory
    {
        public virtual Patch CreateSolid(int inkWellNumber, double width, double height, bool enabled,
            int patchNumber)
        {
            return Patch.CreateSolid(inkWellNumber, width, height, enabled, patchNumber);
        }

        public virtual Patch CreatePaper(double width, double height, bool enabled, int patchNumber)
        {
            return Patch.CreatePaper(width, height, enabled, patchNumber);
        }

        public virtual Patch CreateBreak(double width, double height, bool enabled, int patchNumber)
        {
            return Patch.CreateBreak(width, height, enabled, patchNumber);
        }

        /// <summary>
        /// Unlike the other kinds, a not-used patch takes no enabled flag.
        /// </summary>
        public virtual Patch CreateNotUsed(double width, double height, int patchNumber)
        {
            return Patch.CreateNotUsed(width, height, patchNumber);
        }

        public virtual Patch CreateTint(int inkWellNumber, int percentage, double width, double height,
            bool enabled, int patchNumber)
        {
            return Patch.CreateTint(inkWellNumber, percentage, width, height, enabled, patchNumber);
        }

        public virtual Patch CreateOverPrint(int well1, int well2, double width, double height, bool enabled,
            int patchNumber)
        {
            return Patch.CreateOverPrint(well1, well2, width, height, enabled, patchNumber);
        }

        /// <summary>
        /// The three wells are forwarded in the same order to Patch.CreateGraySolid.
        /// </summary>
        public virtual Patch CreateGreySolid(int well1, int well2, int well3, double width, double height,
            bool enabled, int patchNumber)
        {
            return Patch.CreateGraySolid(well1, well2, well3, width, height, enabled, patchNumber);
        }

        /// <summary>
        /// Wells and percentages pair by position: pct1 belongs to well1, and so on.
        /// </summary>
        public virtual Patch CreateGreyTint(int well1, int well2, int well3, int pct1, int pct2, int pct3, double width,
            double height, bool enabled, int patchNumber)
        {
            return Patch.CreateGrayTint(well1, well2, well3, pct1, pct2, pct3, width, height, enabled, patchNumber);
        }
    }
}
