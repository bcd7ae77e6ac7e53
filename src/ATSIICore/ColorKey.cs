/*
 * Identifies a color by its name plus its group or library name, and builds such identifiers for
 * color-bar patches from the inks loaded in a set of ink wells. ColorKey compares and hashes both
 * strings, so it can serve as a dictionary key. ColorKeyUtility turns the one-based ink well
 * numbers in a patch signature into positions by adding them to StartLocation minus one. Tints,
 * overprints and grays are named by combining ink names, and tint percentages where given, through
 * TargetColorNamer, with the group taken from the first ink's library.
 */
using ATSIICore.Inks;
using ColorBar;
using System;
using AlraLio.Utility;

namespace ATSIICore
{
    public struct ColorKey : IEquatable<ColorKey>
    {
        public string GroupName;//ColorGroupName or LibName
        public string ColorName;

        /// <summary>
        /// Both names are required, but default(ColorKey) bypasses this and holds nulls, which
        /// Equals and GetHashCode tolerate.
        /// </summary>
        public ColorKey(string strColorName, string strColorGroupName)
        {
            if (strColorName == null)
            {
                throw new ArgumentNullException("strColorName");
            }
            if (strColorGroupName == null)
            {
                throw new ArgumentNullException("strColorGroupName");
            }
            GroupName = strColorGroupName;
            ColorName = strColorName;
        }

        public override string ToString()
        {
            // Name first, then group, e.g. "Cyan | Process".
            return ColorName + " | " + GroupName;
        }

        /// <summary>
        /// The static string.Equals is ordinal and case-sensitive, so "cyan" and "Cyan" make
        /// different keys.
        /// </summary>
        public bool Equals(ColorKey other)
        {
            return string.Equals(GroupName, other.GroupName) && string.Equals(ColorName, other.ColorName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is ColorKey && Equals((ColorKey)obj);
        }

        public override int GetHashCode()
        {
            // Unchecked so that multiplying by 397 wraps instead of throwing under checked
            // compilation; null fields hash as 0.
            unchecked
            {
                return ((GroupName != null ? GroupName.GetHashCode() : 0) * 397) ^ (ColorName != null ? ColorName.GetHashCode() : 0);
            }
        }

        public static bool operator ==(ColorKey left, ColorKey right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ColorKey left, ColorKey right)
        {
            return !left.Equals(right);
        }
    }


    public class ColorKeyUtility
    {
        /// <summary>
        /// PAPER takes the given paper color's names, and SOLID delegates to GetColorKeyForInk. The
        /// other types combine ink names, adding tint percentages only for TINT and GRAYTINT.
        /// Unknown types throw InvalidColorTypeException.
        /// </summary>
        public static ColorKey GetColorKeyForPatch(ColorBar.TPatchSignature tps, InkWellsInterface inkWells, Targets.TargetColor paperColor)
        {
            switch (tps.PatchType)
            {
                case EPatchType.PAPER:
                    return new ColorKey(paperColor.ColorName,paperColor.ColorGroupName);
                case EPatchType.SOLID:
                    return GetColorKeyForInk(inkWells, tps.IInkWell1);

                case EPatchType.TINT:
                    // Well numbers are one-based relative to StartLocation; with StartLocation 5
                    // and IInkWell1 2, the ink at position 6 is used.
                    Ink ink1 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    return new ColorKey(TargetColorNamer.CreateCombinedColorName(new[]
                    {
                            ink1.InkUniqueName
                        }, new[]
                        {
                            tps.ITintPercent1
                        }),ink1.ColorLibraryName);

                // Overprint names carry no percentages, and the key's group comes from the first
                // ink.
                case EPatchType.OVERPRINT:
                    Ink ink2 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    Ink ink3 = inkWells.GetInk( inkWells.StartLocation+ tps.IInkWell2 - 1);
                    return new ColorKey(TargetColorNamer.CreateCombinedColorName(new[]
                    {
                            ink2.InkUniqueName,
                            ink3.InkUniqueName
                        }), ink2.ColorLibraryName);
                case EPatchType.GRAYSOLID:
                    Ink ink4 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    Ink ink5 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell2 - 1);
                    Ink ink6 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell3 - 1);
                    return new ColorKey(TargetColorNamer.CreateCombinedColorName(new[]
                    {
                            ink4.InkUniqueName,
                            ink5.InkUniqueName,
                            ink6.InkUniqueName
                        }), ink4.ColorLibraryName);
                case EPatchType.GRAYTINT:
                    Ink ink7 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell1 - 1);
                    Ink ink8 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell2 - 1);
                    Ink ink9 = inkWells.GetInk(inkWells.StartLocation + tps.IInkWell3 - 1);
                    return new ColorKey(TargetColorNamer.CreateCombinedColorName(new[]
                    {
                            ink7.InkUniqueName,
                            ink8.InkUniqueName,
                            ink9.InkUniqueName
                        }, new[]
                        {
                            tps.ITintPercent1,
                            tps.ITintPercent2,
                            tps.ITintPercent3
                        }), ink7.ColorLibraryName);

                default:
                    throw new InvalidColorTypeException($"Invalid Color Type [{tps.PatchType}].");
            }
        }

        /// <summary>
        /// Throws ApplicationException when no ink is at the computed position; the key uses the
        /// ink's unique name and its color library name.
        /// </summary>
        public static ColorKey GetColorKeyForInk(InkWellsInterface inkWells, int iInkWellNumber)
        {
            Ink inkForNamingPurpose = inkWells.GetInk(inkWells.StartLocation + iInkWellNumber - 1);
            if (inkForNamingPurpose == null)
            {
                throw new ApplicationException("Ink is not loaded");
            }
            return new ColorKey(inkForNamingPurpose.InkUniqueName, inkForNamingPurpose.ColorLibraryName);
        }
    }

}
