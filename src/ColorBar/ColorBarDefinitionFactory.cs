using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Factory for creating <see cref="ColorBarDefinition"/> objects
	/// </summary>
	public class ColorBarDefinitionFactory
	{
		/// <summary>
		/// Creates a colorbar definition
		/// </summary>
		/// <param name="strName">The name of the colorbar definition</param>
		/// <param name="cbType">The type of the colorbar definition</param>
		/// <param name="strComments">Any comments left about the colorbar definition</param>
		/// <param name="dHeight">The height of the colorbar</param>
		/// <param name="dStandardWidth">The width of the colorbar</param>
		/// <param name="cbSegment">The segment</param>
		/// <returns>A new instance of the <see cref="ColorBarDefinition"/></returns>
		public virtual ColorBarDefinition CreateColorBarDefinition(string strName, EColorbarType cbType, string strComments, 
			double dHeight, double dStandardWidth, ColorBarSegment cbSegment)
		{
			// Each definition receives its own new TestableApplicationOptions. The method is
			// virtual so a subclass can substitute the definition, for example for mocking.
			return new ColorBarDefinition(strName, cbType, strComments, dHeight, dStandardWidth, cbSegment, new TestableApplicationOptions());
		}
	}
}
