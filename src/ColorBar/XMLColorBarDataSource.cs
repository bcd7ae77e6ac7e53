using System;
using System.Collections;
using System.Data;
using System.IO;
using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Colour bar definitions kept in an XML file (the XML form of a <see cref="ColorBarDataSet"/>).
	/// The file is read when the data source is created and written back after each change.
	/// </summary>
	public class XMLColorBarDataSource : ColorBarDataSource
	{
		private readonly string m_strFileSpec;
		private readonly IApplicationTypeSettings m_applicationOptions;
		private readonly ColorBarDataSet m_dsColorBars = new ColorBarDataSet();

		/// <summary>
		/// Constructor for XMLColorBarDataSource
		/// </summary>
		/// <param name="strFileSpec">path of the XML file; it is created by the first store when it doesn't exist</param>
		/// <param name="applicationTypeSettings">complete options container for each option of a given application type</param>
		public XMLColorBarDataSource(string strFileSpec, IApplicationTypeSettings applicationTypeSettings)
		{
			if (strFileSpec == null)
			{
				throw new ArgumentNullException("strFileSpec");
			}
			m_strFileSpec = strFileSpec;
			m_applicationOptions = applicationTypeSettings;
			if (File.Exists(m_strFileSpec))
			{
				m_dsColorBars.ReadXml(m_strFileSpec, XmlReadMode.IgnoreSchema);
				m_dsColorBars.AcceptChanges();
			}
		}

		public override ColorBarDefinition LoadColorBarDefinition(string name)
		{
			return new ColorBarDefinitionFromDataSet(name, m_dsColorBars, m_applicationOptions);
		}

		/// <summary>
		/// The file holds colour bars by name only: the tier and the side are not used.
		/// </summary>
		public override ColorBarDefinition LoadColorBarDefinition(string name, EColorBarTier eTier, bool bIsFront)
		{
			return LoadColorBarDefinition(name);
		}

		public override void RemoveColorBarDefinition(string name)
		{
			ColorBarDataSet.ColorBarRow cbRow = m_dsColorBars.ColorBar.FindBycbName(name);
			if (cbRow == null)
			{
				return;
			}
			// the relation to the patches deletes them with their colour bar
			cbRow.Delete();
			Save();
		}

		public override bool CanRemoveColorBarDefinition(string strName)
		{
			return m_dsColorBars.ColorBar.FindBycbName(strName) != null;
		}

		/// <summary>
		/// Renames a colour bar and its patches.
		/// </summary>
		/// <returns>0 when renamed; -1 when there is no colour bar of the current name or one of the new name exists already</returns>
		public override int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName)
		{
			if (strNewColorBarName == null)
			{
				throw new ArgumentNullException("strNewColorBarName");
			}
			ColorBarDataSet.ColorBarRow cbRow = m_dsColorBars.ColorBar.FindBycbName(strCurrentColorBarName);
			if (cbRow == null || m_dsColorBars.ColorBar.FindBycbName(strNewColorBarName) != null)
			{
				return -1;
			}
			// the relation to the patches renames them with their colour bar
			cbRow.cbName = strNewColorBarName;
			Save();
			return 0;
		}

		public override ArrayList ListColorBarNames()
		{
			ArrayList alNames = new ArrayList();
			foreach (ColorBarDataSet.ColorBarRow cbRow in m_dsColorBars.ColorBar.Rows)
			{
				alNames.Add(cbRow.cbName);
			}
			return alNames;
		}

		/// <summary>
		/// Stores the colour bar, replacing the one of the same name.
		/// </summary>
		/// <returns>the index of the colour bar in the file</returns>
		public override int StoreColorBarDefinition(ColorBarDefinition cbd)
		{
			if (cbd == null)
			{
				throw new ArgumentNullException("cbd");
			}
			ColorBarDataSet.ColorBarRow cbOldRow = m_dsColorBars.ColorBar.FindBycbName(cbd.Name);
			if (cbOldRow != null)
			{
				cbOldRow.Delete();
				m_dsColorBars.AcceptChanges();
			}

			ColorBarDataSet.ColorBarRow cbRow = m_dsColorBars.ColorBar.NewColorBarRow();
			cbRow.cbName = cbd.Name;
			cbRow.cbComments = cbd.Comments ?? string.Empty;
			cbRow.cbHeight = cbd.Height;
			cbRow.cbStandardWidth = cbd.StandardWidth;
			cbRow.cbType = (int)cbd.ColorbarType;
			m_dsColorBars.ColorBar.Rows.Add(cbRow);

			foreach (Patch patch in cbd.ColorBarSegment.Patches)
			{
				TPatchSignature tps = patch.GetTPatchSignature();
				ColorBarDataSet.PatchDataRow pdr = m_dsColorBars.PatchData.NewPatchDataRow();
				pdr.pchCbName = cbd.Name;
				pdr.pchLocation = patch.PatchNumber;
				pdr.pchType = (int)patch.Type;
				pdr.pchEnabled = patch.Enabled;
				pdr.pchWidth = patch.WidthMM;
				pdr.pchInkWell1 = tps.IInkWell1;
				pdr.pchInkWell2 = tps.IInkWell2;
				pdr.pchInkWell3 = tps.IInkWell3;
				pdr.pchTint1 = tps.ITintPercent1;
				pdr.pchTint2 = tps.ITintPercent2;
				pdr.pchTint3 = tps.ITintPercent3;
				m_dsColorBars.PatchData.Rows.Add(pdr);
			}
			Save();
			return m_dsColorBars.ColorBar.Rows.IndexOf(cbRow);
		}

		private void Save()
		{
			m_dsColorBars.AcceptChanges();
			m_dsColorBars.WriteXml(m_strFileSpec);
		}
	}
}
