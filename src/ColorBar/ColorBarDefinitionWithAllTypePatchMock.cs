/*
 * Test color bar holding one patch of each Patch factory kind: solid, tint, overprint, not-used,
 * paper and gray tint. The patches have locations 0 to 8 and are validated against the base's
 * default test options.
 */
using System.Windows.Forms;
using ATSIICore;


namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorBarDefinitionWithAllTypePatchMock.
	/// </summary>
	public class ColorBarDefinitionWithAllTypePatchMock : ColorBarDefinition
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ColorBarDefinitionWithAllTypePatchMock()
		{
			AddPatch(Patch.CreateSolid(1, 4, 5, true,0));
			AddPatch(Patch.CreateSolid(2, 4, 5, true, 1));
			AddPatch(Patch.CreateTint(1,50, 4, 5, true, 2));
			AddPatch(Patch.CreateOverPrint(1,2, 4, 5, true, 3));
			AddPatch(Patch.CreateTint(2,50 , 4, 5, true, 4));
			AddPatch(Patch.CreateNotUsed(4,5, 5));
			AddPatch(Patch.CreatePaper(4,5, true, 6));
			AddPatch(Patch.CreateGrayTint(1,2,3,100,100,100,4,5, true, 7));
			AddPatch(Patch.CreateGrayTint(1,2,3,50,50,50,4,5, true, 8));

		}
	}
}
