namespace ColorBar
{
	/// <summary>
	/// Factory for creating <see cref="ColorBarModifier"/> objects
	/// </summary>
	public class ColorBarModifierFactory
	{
		/// <summary>
		/// Creates a modifier of the ink wells of the given colour bars
		/// </summary>
		/// <param name="cbDefs">the colour bars to modify</param>
		/// <returns>A new instance of <see cref="ColorBarModifier"/></returns>
		public virtual ColorBarModifier CreateColorBarModifier(ColorBarDefinition[] cbDefs)
		{
			// Virtual, so an override decides which modifier every caller receives; cbDefs is
			// passed on as given.
			return new ColorBarModifier(cbDefs);
		}
	}
}
