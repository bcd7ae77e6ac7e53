using System.Windows.Forms;
using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorBarDefinitionMock.
	/// </summary>
	public class ColorBarDefinitionMock : ColorBarDefinition
	{
		/// <summary>
		/// The number of zones min is 7
		/// </summary>
		protected const int NUM_ZONES = 32;

		/// <summary>
		/// The basic patch width
		/// </summary>
		protected const int PATCH_WIDTHMM = 5;

		/// <summary>
		/// The mini patch width - used for paper patches and that kind of thing.
		/// </summary>
		protected const int MINIPATCH_WIDTHMM = 1;

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorBarDefinitionMock()
		{
            _applicationOptions = new ApplicationOptionsMock();
			m_strName = "Mock";
			m_tPatchLayoutHeader.ColorbarType = EColorbarType.NormalBar;
			// The header declares 219 patches (locations 0 to 218), and the two trailing solids
			// take 217 and 218.
			m_tPatchLayoutHeader.NumberPatches = 219;
			
			// Each pass uses locations nIndex to nIndex+6, so pass 0 uses 0–6 and pass 1 uses 1–7.
			// The 32 passes add 32 × 7 = 224 patches before the last two.
			for(int nIndex = 0; nIndex < NUM_ZONES; nIndex++)
			{
				AddPatch(Patch.CreateSolid(1, PATCH_WIDTHMM, PATCH_WIDTHMM, true, nIndex));
				AddPatch(Patch.CreateSolid(2, PATCH_WIDTHMM, PATCH_WIDTHMM, true, nIndex+1));
				AddPatch(Patch.CreateSolid(3, PATCH_WIDTHMM, PATCH_WIDTHMM, true, nIndex+2));
				AddPatch(Patch.CreatePaper(PATCH_WIDTHMM,PATCH_WIDTHMM, true, nIndex+3));
				AddPatch(Patch.CreateSolid(4, PATCH_WIDTHMM, PATCH_WIDTHMM, true, nIndex+4));
				// This paper patch is disabled and takes the base class's
				// MINIMUM_NORMAL_PATCH_WIDTH_MM where the other patches take PATCH_WIDTHMM.
				AddPatch(Patch.CreatePaper(MINIMUM_NORMAL_PATCH_WIDTH_MM,PATCH_WIDTHMM, false, nIndex+5));
				AddPatch(Patch.CreateSolid(5, PATCH_WIDTHMM, PATCH_WIDTHMM, true, nIndex+6));
			}

			AddPatch(Patch.CreateSolid(1, PATCH_WIDTHMM, PATCH_WIDTHMM, true, 217));
			AddPatch(Patch.CreateSolid(2, PATCH_WIDTHMM, PATCH_WIDTHMM, true, 218));
		}

		/// <summary>
		/// Need to create these here so that we don't break when
		/// tests require this.
		/// </summary>
		/// <param name="dValOfAll">value to use in mock REFLs</param>
		/// <returns>mock reflectances</returns>
		protected double[] CreateMockRefl(double dValOfAll)
		{
			// Always 31 entries, all equal to dValOfAll, whatever NUM_ZONES is.
			return new double[] 
				{
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll,
					dValOfAll
				};
		}
	}
}
