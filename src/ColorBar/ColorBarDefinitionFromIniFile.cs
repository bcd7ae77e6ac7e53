/*
 * Reads a color bar from an INI file: the Header section gives NumPatches and ColorbarType, then
 * sections Patch1 to PatchN give width, type, enabled flag and up to three ink well/tint pairs.
 * Each read has its own try block; a failure shows an error box, keeps a default and parsing goes
 * on. Patches are validated by AddPatch against the test options set by the implicit base
 * constructor.
 */
using System;
using System.Collections;

using AlraLio.Utility.IniFile;

using System.Windows.Forms;
using AlraLio.UI;

namespace ColorBar
{
	/// <summary>
	/// Summary description for ColorbarDefinitionFromIniFile.
	/// </summary>
	public class ColorbarDefinitionFromIniFile:ColorBarDefinition
	{

		/// <summary>
		/// Constructor for ColorbarDefinitionFromIniFile class
		/// </summary>
		/// <param name="strCBFileSpec"></param>
		public ColorbarDefinitionFromIniFile(string strCBFileSpec)
		{
			IFormattedINIFile ifINIFile = INIFileFactory.CreateSpecifiedDirectoryINIFile( @"", @strCBFileSpec );

			// If NumPatches cannot be parsed the count stays 0 and the bar ends up with no
			// patches.
			int nPatchCount = 0;
			try
			{
				nPatchCount = Int32.Parse(ifINIFile.GetIniValue("Header","NumPatches"));
			}
			catch(Exception e)
			{
				MessageBox.Show("The number of patches could not be read from the definition file.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			try
			{
				string strType;
				strType = ifINIFile.GetIniValue("Header","ColorbarType");
				m_tPatchLayoutHeader.ColorbarType = (EColorbarType)(Int32.Parse(strType));
			}
			catch(Exception e)
			{
				MessageBox.Show("The colorbar type could not be read from the definition file.  The type will default to normal colorbar.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Any read or parse failure of the type falls back to NormalBar.
				m_tPatchLayoutHeader.ColorbarType = EColorbarType.NormalBar;
			}

			try
			{
				string observerString = ifINIFile.GetIniValue("Header","IllumObs");
			}
			catch(Exception e)
			{
				MessageBox.Show("The illum observer could not be read from the definition file.  The default will be D50_10.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			for(int nIndex=0; nIndex < nPatchCount; nIndex++)
			{
				// Sections are one-based, so index 0 reads [Patch1].
				string strPatchNumber = "Patch" + (nIndex + 1);
				// A width left at 0.0 fails every minimum-width check in AddPatch, so that call
				// throws ArgumentException.
				double dWidth = 0.0;
				try
				{
					dWidth = double.Parse(ifINIFile.GetIniValue(strPatchNumber,"Width"));
				}
				catch(Exception e)
				{
					MessageBox.Show("The patch width could not be read from the definition file.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				EPatchType type = EPatchType.SOLID;
				try
				{
					type = (EPatchType)(Int32.Parse(ifINIFile.GetIniValue(strPatchNumber,"Type")));
				}
				catch(Exception e)
				{
					MessageBox.Show("The patch type could not be read from the definition file.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				bool bEnabled = false;
				try
				{
					// Only an exact 1 enables the patch; 0 or 2 both give false.
					bEnabled = Int32.Parse(ifINIFile.GetIniValue(strPatchNumber,"Enabled")) == 1 ? true : false;
				}
				catch(Exception e)
				{
					MessageBox.Show("The patch type could not be read from the definition file.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				ArrayList inkwells = new ArrayList();
				ArrayList tints = new ArrayList();
				try
				{
					int nInkwell = 0;
					// A missing tint key takes 100, unless a plain Tint key was present, whose
					// value then also fills missing Tint2 and Tint3; Tint=50 alone gives tints
					// 50,50,50, while Tint1=40 alone gives 40,100,100.
					int nTintWithDefault = 100;
					int nTintWithoutDefault = 0;
					
					string value = ifINIFile.GetIniValue(strPatchNumber,"InkWell1");
					// A null from GetIniValue is treated as an absent key.
					if(value != null)
					{
						nInkwell = Int32.Parse(value);
						inkwells.Add(nInkwell);
					}
					value = ifINIFile.GetIniValue(strPatchNumber,"Tint");
					if(value != null)
					{
						nTintWithDefault = Int32.Parse(value);
						tints.Add(nTintWithDefault);
					}
					else
					{
						value = ifINIFile.GetIniValue(strPatchNumber,"Tint1");
						if(value != null)
						{
							nTintWithoutDefault = Int32.Parse(value);
							tints.Add(nTintWithoutDefault);
						}
						else
						{
							tints.Add(nTintWithDefault);
						}
					}

					value = ifINIFile.GetIniValue(strPatchNumber,"InkWell2");
					if(value != null)
					{
						nInkwell = Int32.Parse(value);
						inkwells.Add(nInkwell);
					}

					value = ifINIFile.GetIniValue(strPatchNumber,"Tint2");
					if(value != null)
					{
						nTintWithoutDefault = Int32.Parse(value);
						tints.Add(nTintWithoutDefault);
					}
					else
					{
						tints.Add(nTintWithDefault);
					}
					
					value = ifINIFile.GetIniValue(strPatchNumber,"InkWell3");
					if(value != null)
					{
						nInkwell = Int32.Parse(value);
						inkwells.Add(nInkwell);
					}

					value = ifINIFile.GetIniValue(strPatchNumber,"Tint3");
					if(value != null)
					{
						nTintWithoutDefault = Int32.Parse(value);
						tints.Add(nTintWithoutDefault);
					}
					else
					{
						tints.Add(nTintWithDefault);
					}
				}
				catch(Exception e)
				{
					// The fallback 1 is appended after any wells already read, and tints keeps
					// only what was added before the failure; InkWell1=2 with an unparsable Tint
					// gives wells 2,1 and no tints.
					MessageBox.Show("The ink well could not be read from the definition file. Defaulting to first ink well.", "Colorbar definition parse error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					inkwells.Add(1);
				}
				int[] arInkwells;
				int[] arTints;
				arInkwells = new int[ inkwells.Count ];
				// Without an exception tints always holds three entries while wells hold only
				// those present, so the counts can differ; an empty list is passed on as null.
				if( inkwells.Count == 0 )
					arInkwells = null;
				else 
					inkwells.CopyTo(arInkwells ,0);
				arTints = new int[ tints.Count ];
				if( tints.Count == 0 )
					arTints = null;
				else 
					tints.CopyTo(arTints ,0);
				// The zero-based index is passed as the last argument, the slot where the data-set
				// loader passes pchLocation.
				Patch patch = Patch.Create( arInkwells, 
											arTints, 
											dWidth, 
											ColorBarDefinition.MINIMUM_NORMAL_PATCH_WIDTH_MM, type, bEnabled, nIndex);
				AddPatch(patch);
			}
		}
	}
}
