/*
 * Runs a modal naming dialog and reopens it while the model rejects the name, explaining each
 * rejection as either a duplicate in the library or an otherwise invalid name. Cancel, Abort or
 * any exception gives false, and the form is disposed before returning. Two static helpers find a
 * name in a list, ignoring case.
 */
using System.Collections;
using GenericGUI;
using System.Collections.Generic;
using System;
using System.Linq;
using LibraryUI;
using System.Windows.Forms;

#pragma warning disable 1591
namespace ATSIICore
{
	public class GoodItemNameInformationShower : IGoodItemNameInformationShower
	{
		private readonly IGoodItemNameInfoModel m_model;
		private readonly GenericGUI.Shower m_shower;

		public GoodItemNameInformationShower(IGoodItemNameInfoModel model, GenericGUI.Shower shower)
		{
			m_model = model;
			m_shower = shower;
		}

		public bool Show(INameUserControl nameControl)
		{
			bool bSucceeded = true;

			try
			{
				DialogResult dialogResult = m_shower.PopupDialogAndBlock(nameControl.UserControlForm);

				if (dialogResult == DialogResult.Cancel ||
					dialogResult == DialogResult.Abort)
				{
					bSucceeded = false;
				}
				else
				{
					// Both conditions are evaluated on each pass; the loop ends once the name is
					// valid or a reopened dialog is cancelled or aborted.
					while (m_model.IsInvalidItemName(nameControl.ItemName) & bSucceeded)
					{
						if (m_model.IsItemInLibrary(nameControl.ItemName))
						{
							m_shower.PopupMessageBox(
								string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("The database already contains a {0} named [{1}]."),
								m_model.GetItemTypeName(),
								nameControl.ItemName.Trim()));
						}
						else
						{
							m_shower.PopupMessageBox(
								string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid name [{0}]"),
								nameControl.ItemName));
						}
						nameControl.HighlightName();
						dialogResult = m_shower.PopupDialogAndBlock(nameControl.UserControlForm);
						if (dialogResult == DialogResult.Cancel ||
							dialogResult == DialogResult.Abort)
						{
							bSucceeded = false;
						}
					}
				}
			}
			catch (Exception)
			{
				// Exceptions from the dialog or the model are not passed on; they only turn the
				// result into false.
				bSucceeded = false;
			}

			if (nameControl.UserControlForm != null)
			{
				nameControl.UserControlForm.Dispose();
			}
			return bSucceeded;
		}

		public void ShowHandheldError(Exception error)
		{
			m_shower.PopupMessageBoxWithTitle(error.Message, ResourceBundleATSIICore.GetResourceBundle().GetString("HandheldMeasurementError"));
		}

		public static int GetIndexOfNameInListOfItems(string name, ArrayList names)
		{
			if (name == null)
			{
				return -1;
			}

			// Only the searched name is trimmed; list entries are lowercased but not trimmed, so
			// an entry " Red" will not match "red".
			string formattedName = name.ToLower();
			formattedName = formattedName.Trim();

			for (int i = 0; i < names.Count; i++)
			{
				if (((string) names[i]).ToLower().Equals(formattedName))
				{
					return i;
				}
			}
			return -1;
		}

		public static int GetIndexOfNameInListOfItems(string name, List<string> names)
		{
			// Unlike the ArrayList overload, an empty name returns -1 at once, and null entries
			// are skipped rather than compared.
			if (name == null || !name.Any())
			{
				return -1;
			}
			var formattedName = name.ToLower().Trim();
			return names.FindIndex(n => n != null && n.ToLower().Equals(formattedName));
		}
	}
}
#pragma warning restore 1591
