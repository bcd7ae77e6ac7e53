/*
 * Shows one checkbox and label pair per measurement attribute and keeps a map from attribute type
 * to selected state in step with what the user clicks. InitForm takes the caller's map, keeps that
 * same dictionary object, and sets each listed pair's enabled and selected state from its value.
 * Each click on a checkbox writes the checkbox's state back into that map and then raises
 * eCheckBoxSelectionToggledDelegate, so subscribers reading AttributeTypesToSelectionMap see the
 * updated values. The four Delta E attribute types all share one checkbox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore.Report.UI
{
    public partial class PnlAttributes : ScalablePanel, IDensityOnlyAttributes
    {
        public delegate void CheckBoxSelectionToggledDelegate();
        /// <summary>
        /// Raised after every checkbox click, once the map already holds the new value; it carries
        /// no arguments, so subscribers read the map themselves.
        /// </summary>
        public event CheckBoxSelectionToggledDelegate eCheckBoxSelectionToggledDelegate;

        /// <summary>
        /// Passing true hides only the Delta E and Brightness pairs; their map entries and Selected
        /// states stay as they were, so hidden attributes can still read as selected.
        /// </summary>
        public virtual void SetDensityOnly(bool bDensityOnly)
        {
            m_cbxDeltaE.Visible = !bDensityOnly;
            m_cbxBrightness.Visible = !bDensityOnly;
            m_lblDeltaE.Visible = !bDensityOnly;
            m_lblBrightness.Visible = !bDensityOnly;
        }

        public PnlAttributes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts empty and is replaced by InitForm; a click before InitForm adds its entries to
        /// this empty map instead.
        /// </summary>
        private Dictionary<EAttributeType, bool> m_AttributeTypesToSelectedMap = new Dictionary<EAttributeType, bool>();

        private void OnCheckBoxSelectionToggledDelegate()
        {
            // Copying the event to a local before the null check means a subscriber removed on
            // another thread between the check and the call cannot cause a null invocation.
            CheckBoxSelectionToggledDelegate cCheckBoxSelectionToggledDelegate = eCheckBoxSelectionToggledDelegate;
            if (cCheckBoxSelectionToggledDelegate != null)
                cCheckBoxSelectionToggledDelegate();
        }

        public void InitForm( Dictionary<EAttributeType, bool> eAttributeTypeToSelectedStateMap )
        {
            if (eAttributeTypeToSelectedStateMap == null)
                throw new ArgumentNullException("eAttributeTypeToSelectedStateMap");

            // The reference is stored, not copied, so later clicks change the caller's dictionary
            // directly.
            m_AttributeTypesToSelectedMap = eAttributeTypeToSelectedStateMap;

            foreach (EAttributeType eAttributeType in eAttributeTypeToSelectedStateMap.Keys)
            {
                // Types missing from the map are not visited, so their controls keep the designer
                // state of enabled and unselected.
                bool bChecked = eAttributeTypeToSelectedStateMap[eAttributeType];

                switch (eAttributeType)
                {
                    case EAttributeType.ATTRIBUTE_DENSITY:
                        // A false value both clears and disables the pair; for example,
                        // ATTRIBUTE_DENSITY mapped to false leaves the density checkbox unselected
                        // and unclickable.
                        m_lblDensity.Enabled = bChecked;
                        m_cbxDensity.Enabled = bChecked;
                        m_cbxDensity.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_DOT_GAIN:
                        m_lblDotGain.Enabled = bChecked;
                        m_cbxDotGain.Enabled = bChecked;
                        m_cbxDotGain.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_GRAY_BALANCE:
                        m_lblGrayBalance.Enabled = bChecked;
                        m_cbxGrayBalance.Enabled = bChecked;
                        m_cbxGrayBalance.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_GRAYNESS:
                        m_lblGrayness.Enabled = bChecked;
                        m_cbxGrayness.Enabled = bChecked;
                        m_cbxGrayness.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_HUE_ERROR:
                        m_lblHueError.Enabled = bChecked;
                        m_cbxHueError.Enabled = bChecked;
                        m_cbxHueError.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
                        m_lblPrintContrast.Enabled = bChecked;
                        m_cbxPrintContrast.Enabled = bChecked;
                        m_cbxPrintContrast.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_TRAPPING:
                        m_lblTrap.Enabled = bChecked;
                        m_cbxTrap.Enabled = bChecked;
                        m_cbxTrap.Selected = bChecked;
                        break;
                    // When several Delta E keys are present, each one overwrites the shared pair,
                    // so the key enumerated last decides its state; LAB true followed by CMC false
                    // leaves the pair disabled.
                    case EAttributeType.ATTRIBUTE_DELTAE_LAB:
                    case EAttributeType.ATTRIBUTE_DELTAE_CMC:
                    case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
                    case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
                        m_lblDeltaE.Enabled = bChecked;
                        m_cbxDeltaE.Enabled = bChecked;
                        m_cbxDeltaE.Selected = bChecked;
                        break;
                    case EAttributeType.ATTRIBUTE_BRIGHTNESS:
                        m_lblBrightness.Enabled = bChecked;
                        m_cbxBrightness.Enabled = bChecked;
                        m_cbxBrightness.Selected = bChecked;
                        break;

                }
            }
        }

        private void CheckBoxSelectionToggled(object sender, System.EventArgs e)
        {
            // The sender's Selected value is read at the moment Click fires and stored unchanged.
            bool bValue = ((BtnCheckBox) sender).Selected;

            if (sender == m_cbxBrightness)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_BRIGHTNESS] = bValue;
            }
            else if (sender == m_cbxDensity)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_DENSITY] = bValue;
            }
            else if (sender == m_cbxDotGain)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_DOT_GAIN] = bValue;
            }
            else if (sender == m_cbxTrap)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_TRAPPING] = bValue;
            }
            else if (sender == m_cbxPrintContrast)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_PRINT_CONTRAST] = bValue;
            }
            else if (sender == m_cbxHueError)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_HUE_ERROR] = bValue;
            }
            else if (sender == m_cbxGrayBalance)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_GRAY_BALANCE] = bValue;
            }
            else if (sender == m_cbxDeltaE)
            {
                // All four Delta E keys get the same value, and any that were absent are added by
                // the indexer assignment.
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_DELTAE_CIE2000] = bValue;
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_DELTAE_CIE94]   = bValue;
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_DELTAE_CMC]     = bValue;
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_DELTAE_LAB]     = bValue;
            }
            else if (sender == m_cbxGrayness)
            {
                m_AttributeTypesToSelectedMap[EAttributeType.ATTRIBUTE_GRAYNESS] = bValue;
            }
            else
                throw new ArgumentException("An invalid Button was selected.");

            OnCheckBoxSelectionToggledDelegate();
        }

        public virtual Dictionary<EAttributeType, bool> AttributeTypesToSelectionMap
        {
            // Returns the live map itself, so callers see later clicks and can change the panel's
            // state through it.
            get { return m_AttributeTypesToSelectedMap; }
        }
    }
}
