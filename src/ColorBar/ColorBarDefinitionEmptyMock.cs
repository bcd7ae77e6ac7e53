namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorBarDefinitionEmptyMock.
	/// </summary>
	public class ColorBarDefinitionEmptyMock : ColorBarDefinition
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ColorBarDefinitionEmptyMock()
		{

		}
	}
}
