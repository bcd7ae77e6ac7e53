using System.Windows.Forms;

namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorBarDefinitionTeldavikMock.
	/// </summary>
	public class ColorBarDefinitionTeldavikMock : ColorBarDefinition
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
		public ColorBarDefinitionTeldavikMock()
		{

			// Unlike the other mocks, this constructor sets no _applicationOptions, so that field
			// keeps whatever the base class leaves in it.
			m_strName = "DemoMock";
			m_strComments = "Demo colorbar";

			m_tPatchLayoutHeader.ColorbarType = EColorbarType.NormalBar;
			m_tPatchLayoutHeader.NumberPatches = 219;
			
			// Same location pattern as ColorBarDefinitionMock, but every patch passes 6 where that
			// mock passes PATCH_WIDTHMM. The sixth patch of each pass is an unused
			// MINIPATCH_WIDTHMM patch rather than a disabled paper patch.
			for(int nIndex = 0; nIndex < NUM_ZONES; nIndex++)
			{
				AddPatch(Patch.CreateSolid(1, PATCH_WIDTHMM, 6, true, nIndex));
				AddPatch(Patch.CreateSolid(2, PATCH_WIDTHMM, 6, true, nIndex+1));
				AddPatch(Patch.CreateSolid(3, PATCH_WIDTHMM, 6, true, nIndex+2));
				AddPatch(Patch.CreatePaper(PATCH_WIDTHMM,6, true, nIndex+3));
				AddPatch(Patch.CreateSolid(4, PATCH_WIDTHMM, 6, true, nIndex+4));
				AddPatch(Patch.CreateNotUsed(MINIPATCH_WIDTHMM,6, nIndex+5));
				AddPatch(Patch.CreateSolid(5, PATCH_WIDTHMM, 6, true, nIndex+6));
			}

			AddPatch(Patch.CreateSolid(1, PATCH_WIDTHMM, 6, true, 217));
			AddPatch(Patch.CreateSolid(2, PATCH_WIDTHMM, 6, true, 218));

		}
		/// <summary>
		/// Need to create these here so that we don't break when
		/// tests require this.
		/// </summary>
		/// <param name="dValOfAll">value to use in mock REFLs</param>
		/// <returns>mock reflectances</returns>
		protected double[] CreateMockRefl(double dValOfAll)
		{
			// Always 31 entries of dValOfAll, whatever NUM_ZONES is.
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
