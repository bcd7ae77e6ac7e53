/*
 * Checks whether an imported target is allowed under the current licence settings, and tags its
 * colors with a library name. IsTargetTypeSupported throws when a color uses ISO or G7 while that
 * standard is disabled; otherwise it answers by target type. SetLibraryNameOnTarget wraps the name
 * in one TemplateColorGroup and assigns it to the colors it reaches.
 */
using System.Data;
using ATSIICore.Targets;
using AlraLio.Utility;

namespace ATSIICore.Data
{
    public class TargetImportLogic
    {
        private readonly IConfigurationSettings _configurationSettings;

        public TargetImportLogic()
        {
        }

        public TargetImportLogic(IConfigurationSettings configurationSettings)
        {
            _configurationSettings = configurationSettings;
        }

        /// <summary>
        /// The licence checks run before the type check, so a disallowed ISO or G7 color throws
        /// even for an ink or paper target. The settings are only set by the second constructor;
        /// the parameterless one leaves them null.
        /// </summary>
        public virtual bool IsTargetTypeSupported(Target target)
        {
            if (!_configurationSettings.IsISOEnabled())
            {
                foreach (var targetColor in target.GetTargetColors())
                {
                    if (targetColor.StandardType == EStandardType.ISO)
                    {
                        throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString(
                            "The importing of ISO targets not supported with current license.  Please contact your vendor for licensing options."));
                    }
                }
            }
            if (!_configurationSettings.IsG7Enabled())
            {
                foreach (var targetColor in target.GetTargetColors())
                {
                    if (targetColor.StandardType == EStandardType.G7)
                    {
                        throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString(
                            "The importing of G7 targets not supported with current license.  Please contact your vendor for licensing options."));
                    }
                }
            }

            // Only ink and paper targets are accepted. Any other type returns false instead of
            // throwing.
            return target.TargetType == ETargetType.INK || target.TargetType == ETargetType.PAPER;
        }

        public virtual void SetLibraryNameOnTarget(Target target, string libraryName)
        {
            var targetInk = target as TargetInk;
            var targetColor = target.TargetColor;

            // The same group instance is assigned to every color below, so they all refer to one
            // object.
            var colorGroup = new TemplateColorGroup { Name = libraryName };
            // For ink, each tint percentage's color and its Color1 get the group. Other targets
            // set Color1, Color2 and Color3 only while each earlier slot is supported. For
            // example, a color supporting Color1 and Color2 but not Color3 gets two assignments.
            if (targetInk != null)
            {
                foreach (var tintPercentage in targetInk.TintPercentages)
                {
                    var tintTargetColor = targetInk.GetTintTargetColor(tintPercentage);
                    tintTargetColor.ColorGroup = colorGroup;
                    tintTargetColor.Color1.ColorGroup = colorGroup;
                }
            }
            else
            {
                if (targetColor.SupportsColor1)
                {
                    targetColor.Color1.ColorGroup = colorGroup;
                    if (targetColor.SupportsColor2)
                    {
                        targetColor.Color2.ColorGroup = colorGroup;
                        if (targetColor.SupportsColor3)
                        {
                            targetColor.Color3.ColorGroup = colorGroup;
                        }
                    }
                }
            }
            // The main target color gets the group in both branches.
            targetColor.ColorGroup = colorGroup;
        }

        public virtual bool IsValidTargetName(string name)
        {
            return TargetColorNamer.IsValidColorName(name);
        }
    }
}
