namespace ColorBar
{
    /// <summary>
    /// The ColorBarSegmentFactory.
    /// </summary>
    public class ColorBarSegmentFactory
    {
        /// <summary>
        /// The Create.
        /// </summary>
        /// <returns>The <see cref="ColorBarSegment"/>.</returns>
        public virtual ColorBarSegment Create()
        {
            return new ColorBarSegment();
        }

        /// <summary>
        /// Creates the solid color bar segment.
        /// </summary>
        /// <returns></returns>
        public virtual ColorBarSegment CreateSolidColorBarSegment()
        {
            // Returns the solid-bar subtype, typed as the base segment.
            return new ColorBarSegmentSolidBar();
        }
    }
}
