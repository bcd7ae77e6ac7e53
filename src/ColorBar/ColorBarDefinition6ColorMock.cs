using System.Windows.Forms;
using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorBarDefinition6ColorMock.
	/// </summary>
	public class ColorBarDefinition6ColorMock : ColorBarDefinition
	{
		/// <summary>
		/// The number of zones 
		/// </summary>
		protected const int NUM_ZONES = 7;

		/// <summary>
		/// The mini patch width - used for paper patches and that kind of thing.
		/// </summary>
		protected const int MINIPATCH_WIDTHMM = 1;

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorBarDefinition6ColorMock()
		{
			int PATCH_WIDTHMM = 5;
            _applicationOptions = new ApplicationOptionsMock();
			m_strName = "6ColorMock";
			m_strComments = "Sample Colorbar";
			m_tPatchLayoutHeader.ColorbarType = EColorbarType.NormalBar;
			// 63 = 6 passes × 9 patches + 6 unused + 3 overprints, so changing any group means
			// changing this count.
			m_tPatchLayoutHeader.NumberPatches = 63;
			// Locations run consecutively from 0. The final overprint takes index without
			// incrementing, so the last location is 62.
			int index = 0;
			for(int i=0;i<6;i++)
			{
				// The six solids repeat inkwells 1 to 6 on every pass; only the tints change with
				// i.
				AddPatch(Patch.CreateSolid(1, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateSolid(2, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateSolid(3, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateSolid(4, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateSolid(5, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateSolid(6, 5.1, PATCH_WIDTHMM, true, index++));
				// Tints follow the pass number, so pass 0 tints inkwell 1 and pass 5 tints inkwell
				// 6.
				AddPatch(Patch.CreateTint(i+1,25, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateTint(i+1,50, 5.1, PATCH_WIDTHMM, true, index++));
				AddPatch(Patch.CreateTint(i+1,75, 5.1, PATCH_WIDTHMM, true, index++));
			}
			
			AddPatch(Patch.CreateNotUsed(5.1, PATCH_WIDTHMM, index++));
			AddPatch(Patch.CreateNotUsed(5.1, PATCH_WIDTHMM, index++));
			AddPatch(Patch.CreateNotUsed(5.1, PATCH_WIDTHMM, index++));
			AddPatch(Patch.CreateNotUsed(5.1, PATCH_WIDTHMM, index++));
			AddPatch(Patch.CreateNotUsed(5.1, PATCH_WIDTHMM, index++));
			AddPatch(Patch.CreateNotUsed(5.1, PATCH_WIDTHMM, index++));
			
			AddPatch(Patch.CreateOverPrint(2, 3, 5.1, PATCH_WIDTHMM, true, index++));
			AddPatch(Patch.CreateOverPrint(2, 4, 5.1, PATCH_WIDTHMM, true, index++));
			AddPatch(Patch.CreateOverPrint(3, 4, 5.1, PATCH_WIDTHMM, true, index));
		}

		/// <summary>
		/// Need to create these here so that we don't break when
		/// tests require this.
		/// </summary>
		/// <param name="dValOfAll">value to use in mock REFLs</param>
		/// <returns>mock reflectances</returns>
		protected double[] CreateMockRefl(double dValOfAll)
		{
			// Always 31 entries, all equal to dValOfAll, whatever NUM_ZONES or the patch count is.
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
