/*
 * Builds a color bar from a ColorBarDataSet. The base default constructor first sets the defaults
 * and test options, then the header row is found by name. Its comments, height, width and type are
 * copied in, mostly through the validating setters. Finally the patch rows for that name are added
 * in ascending location order.
 */
using System;

using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorBarDefinitionFromDataSet.
	/// </summary>
	public class ColorBarDefinitionFromDataSet : ColorBarDefinition
	{
		/// <summary>
		/// Constructor for ColorBarDefinitionFromDataSet
		/// </summary>
		/// <param name="name"></param>
		/// <param name="cbData"></param>
		/// <param name="applicationTypeSettings">complete options container for each option of a given application type</param>
		public ColorBarDefinitionFromDataSet(string name, ColorBarDataSet cbData, IApplicationTypeSettings applicationTypeSettings):base()
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (cbData == null)
				throw new ArgumentNullException("cbData");
            Name = name;
		    // Has to be set before the patch loop, because AddPatch validates each patch against
		    // this object's ApplicationType.
		    _applicationOptions = applicationTypeSettings;
			ColorBarDataSet.ColorBarRow cbRow = cbData.ColorBar.FindBycbName(Name);
			if ( cbRow == null )
				throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Color bar [{0}] could not be found in data set."), Name));
			
			Comments = cbRow.cbComments;
			// Writing base.Height skips any subclass override of the virtual property; the setter
			// throws ArgumentException below 2 mm, and StandardWidth throws below 3 mm.
			base.Height = cbRow.cbHeight;
			StandardWidth = cbRow.cbStandardWidth;
			m_tPatchLayoutHeader.ColorbarType = (EColorbarType)cbRow.cbType;
			// Doubling single quotes keeps the name inside the filter literal, so a'b becomes
			// a''b.
			ColorBarDataSet.PatchDataRow [] patchRows = (ColorBarDataSet.PatchDataRow []) cbData.PatchData.Select("pchCbName = '" + Name.Replace("'", "''") + "'","pchLocation ASC");
			foreach (ColorBarDataSet.PatchDataRow pdr in patchRows)
			{
				// Every patch gets the bar's cbHeight rather than a per-row value.
				Patch patch = Patch.CreatePatch((EPatchType)pdr.pchType,  pdr.pchInkWell1,  pdr.pchInkWell2,  pdr.pchInkWell3,  
					pdr.pchTint1,  pdr.pchTint2,  pdr.pchTint3,  pdr.pchWidth,  cbRow.cbHeight, pdr.pchEnabled, pdr.pchLocation);
				AddPatch(patch);
			}
		}
	}
}
