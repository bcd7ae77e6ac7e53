/*
 * Models a print-control target color as a small tree. A SOLID or PAPER node holds a list of
 * ColorData entries, one per measurement condition. TINT, OVERPRINT, GRAYSOLID and GRAYTINT nodes
 * instead hold up to three component TargetColors plus tint percentages. The static Create*
 * factories build each node through a private constructor that rejects unusable patch types,
 * attach components with SetTargetColor and SetTint, and only then set the density response. That
 * response is either passed in or determined by combining the color with a freshly built default
 * paper. Type-gated properties throw InvalidColorTypeException when a member does not fit the
 * patch type, and the same ColorData lists drive the supported measurement conditions, attribute
 * lists, equality and ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using ATSIICore.Standards.G7;
using AlraLio.ColorContainer;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIIIExtensions;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Utility;
using Util;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Only fields marked DataMember belong to the serialized contract. _plVersion and _plGUID are
    /// not marked, so a DataContract round trip does not carry them.
    /// </summary>
    [DataContract]
    public class TargetColor : IComparable, ITargetColorContainer, IColorContainer
    {
        /// <summary>
        /// Component slots. TINT uses _color1, OVERPRINT uses _color1 and _color2, and GRAYSOLID
        /// and GRAYTINT use all three. The private constructor leaves them null, and only
        /// SetTargetColor or the all-parameter public constructor fills them.
        /// </summary>
        [DataMember] private TargetColor _color1;
        [DataMember] private TargetColor _color2;
        [DataMember] private TargetColor _color3;
        /// <summary>
        /// Measurement entries for SOLID and PAPER nodes. ColorDataFor and SetColorDataFor act on
        /// the first entry whose ColorimetricMeasurementCondition matches, so at most one entry per
        /// condition is expected. SetColorData stores the list reference it is given rather than a
        /// copy.
        /// </summary>
        [DataMember] private List<ColorData> _colorData;
        /// <summary>
        /// Patch type fixed at construction; there is no setter. Every type-gated property and
        /// every switch in the class branches on this value.
        /// </summary>
        [DataMember] private ColorBar.EPatchType _colorType;
        /// <summary>
        /// Stored density response. Depending on the factory it is determined from a combined
        /// color, passed in verbatim, or set to DENSITY_RESPONSE_NOT_DETERMINED.
        /// </summary>
        [DataMember] private EDensityResponse _eDensityResponse;
        /// <summary>
        /// Tint percentages for slots 1 to 3. The private constructor sets them to -1, meaning not
        /// set. SetTint only accepts values from 0 through 100.
        /// </summary>
        [DataMember] private int _percent1;
        [DataMember] private int _percent2;
        [DataMember] private int _percent3;
        /// <summary>
        /// Stored standard type. The StandardType getter reads it only for types that are not
        /// composed of multiple solid inks.
        /// </summary>
        [DataMember] private EStandardType _standardType;
        [DataMember] private string _colorName;

        /// <summary>
        /// Version and GUID passed through the factories. They are kept per color, whereas
        /// PLPaletteOID and PLExpiration are read from the color group.
        /// </summary>
        private int _plVersion;
        private string _plGUID;
        /// <summary>
        /// The group object may be shared: tint helpers give the tint patch and its solid the same
        /// group instance, so renaming it through ColorGroupName affects both.
        /// </summary>
        [DataMember] private TemplateColorGroup _colorGroup;

        #region TargetColor static semi-public Factory methods

        /// <summary>
        /// Create a PAPER TargetColor.  Make a "default library" color group for it.
        /// </summary>
        public static TargetColor CreateDefaultPaper(EIllumObs eIllumObs, EDensityStatus eDensityStatus)
        {
            // Each call creates a fresh group object, so one default paper never shares its group
            // with another default paper or with the caller's colors.
            var cg = new TemplateColorGroup {Name = "DefaultPaperLibrary"};

            // The paper gets version 0, a null GUID and one ColorData for each of M0, M1 and M2,
            // so ColorDataFor finds an entry for any of those three conditions.
            var newTC = CreatePaperWithoutDensityResponse(
                "Paper",
                cg,
                0,
                null,
                new List<ColorData>
                {
                    ATSIIConstants.GetDefaultPaperColorData(eIllumObs, eDensityStatus,
                        DeviceMeasurementCondition.M0),
                    ATSIIConstants.GetDefaultPaperColorData(eIllumObs, eDensityStatus,
                        DeviceMeasurementCondition.M1),
                    ATSIIConstants.GetDefaultPaperColorData(eIllumObs, eDensityStatus,
                        DeviceMeasurementCondition.M2)
                }
            );

            // The paper is combined with itself as the paper argument. GetCombinedColor uses the
            // first supported condition, which here is M0 because the list was built in M0, M1, M2
            // order.
            newTC.DensityResponse = ColorLibIIIEx.DetermineDensityResponse(
                newTC.GetCombinedColor(newTC));

            return newTC;
        }

        /// <summary>
        /// Shared builder for the SOLID factories. It validates the type and name through the
        /// private constructor, then attaches the data list. The density response keeps its default
        /// value until the caller sets it.
        /// </summary>
        private static TargetColor CreateSolidWithoutDensityResponse(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            List<ColorData> colorData)
        {
            // The private constructor checks the patch type and throws ArgumentNullException for a
            // null name or group before the data list is attached.
            var solidTargetColor = new TargetColor(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                ColorBar.EPatchType.SOLID);

            // The list is stored as-is, so callers of the List overloads share their list with the
            // new color. A later SetColorDataFor on the color then writes into the caller's list.
            solidTargetColor.SetColorData(colorData);

            return solidTargetColor;
        }

        /// <summary>
        /// Creates a SOLID TargetColor without a PantoneLIVE version and GUID and calculates its DensityResponse.
        /// </summary>
        public static TargetColor CreateSolid(string stripName, TemplateColorGroup tcLib, List<ColorData> values)
        {
            // Convenience form: version 0 and a null GUID, with the density response determined
            // from the data.
            return CreateSolid(stripName, tcLib, 0, null, values);
        }

        /// <summary>
        /// Only creates a SOLID TargetColor object and calculates its DensityResponse.
        /// </summary>
        public static TargetColor CreateSolid(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            List<ColorData> colorData)
        {
            // Builds the solid first, because determination needs the color data to be present.
            var solidTargetColor = CreateSolidWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorData);
            // This must come after SetColorData. Determination reads illuminant/observer and
            // density status from the first ColorData, and First() throws on an empty list.
            solidTargetColor.SetDeterminedDensityResponse();
            return solidTargetColor;
        }

        /// <summary>
        /// Only creates a SOLID TargetColor object and calculates its DensityResponse.
        /// </summary>
        public static TargetColor CreateSolid(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            IList<ColorData> colorData)
        {
            // The IList overload copies into a new List because the builder takes List, and the
            // copy stops later in-place edits from touching the caller's collection.
            var colorDataList = new List<ColorData>();
            colorDataList.AddRange(colorData);
            var solidTargetColor = CreateSolidWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorDataList);
            solidTargetColor.SetDeterminedDensityResponse();
            return solidTargetColor;
        }

        /// <summary>
        /// Same as the next overload, with the standard type defaulted to EStandardType.NONE.
        /// </summary>
        public static TargetColor CreateSolid(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            List<ColorData> colorData,
            EDensityResponse eDensityResponse)
        {
            return CreateSolid(strColorName, colorGroup, plVersion, plGUID, colorData, eDensityResponse,
                EStandardType.NONE);
        }

        public static TargetColor CreateSolid(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            List<ColorData> colorData,
            EDensityResponse eDensityResponse,
            EStandardType eStandardType)
        {
            // No determination happens on this path: the given response is stored verbatim, even
            // if it is DENSITY_RESPONSE_NOT_DETERMINED.
            var solidTargetColor = CreateSolidWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorData);

            solidTargetColor.DensityResponse = eDensityResponse;
            // SOLID is not a multi-ink type, so this stored value is exactly what the StandardType
            // getter returns later.
            solidTargetColor.StandardType = eStandardType;

            return solidTargetColor;
        }

        /// <summary>
        /// Only creates a SOLID TargetColor object without calculating its DensityResponse.
        /// </summary>
        public static TargetColor CreateSolid(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            IList<ColorData> colorData,
            EDensityResponse eDensityResponse,
            EStandardType eStandardType)
        {
            // Copies the caller's IList, as in the other IList overloads. The response and
            // standard type below are then stored without any determination.
            var colorDataList = new List<ColorData>();
            colorDataList.AddRange(colorData);
            var solidTargetColor = CreateSolidWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorDataList);

            solidTargetColor.DensityResponse = eDensityResponse;
            solidTargetColor.StandardType = eStandardType;

            return solidTargetColor;
        }

        /// <summary>
        /// Shared builder for the PAPER factories. Unlike the solid builder, it always copies the
        /// incoming entries into a new List, so paper data is never shared with the caller's
        /// collection.
        /// </summary>
        private static TargetColor CreatePaperWithoutDensityResponse(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            IList<ColorData> colorDatas)
        {
            var paperTargetColor = new TargetColor(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                ColorBar.EPatchType.PAPER);

            // Copying here also means the List and IList CreatePaper overloads behave the same.
            var colorData = new List<ColorData>();
            colorData.AddRange(colorDatas);
            paperTargetColor.SetColorData(colorData);

            return paperTargetColor;
        }

        /// <summary>
        /// A PAPER TargetColor DensityResponse is dynamically chosen (by choice of PAPER).
        /// </summary>
        public static TargetColor CreatePaper(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            IList<ColorData> colorDatas)
        {
            // Builds the paper, then marks its response as undetermined instead of computing it.
            var paperTargetColor = CreatePaperWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorDatas);
            // A paper made this way has no computed response. Only CreateDefaultPaper determines
            // one for a paper.
            paperTargetColor.DensityResponse = EDensityResponse.DENSITY_RESPONSE_NOT_DETERMINED;

            return paperTargetColor;
        }

        /// <summary>
        /// A PAPER TargetColor DensityResponse is dynamically chosen (by choice of PAPER).
        /// </summary>
        public static TargetColor CreatePaper(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            IList<ColorData> colorDatas,
            EDensityResponse eDensityResponse)
        {
            // Defaults the standard type to EStandardType.NONE.
            return CreatePaper(strColorName, colorGroup, plVersion, plGUID, colorDatas, eDensityResponse,
                EStandardType.NONE);
        }

        public static TargetColor CreatePaper(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            IList<ColorData> colorDatas,
            EDensityResponse eDensityResponse,
            EStandardType eStandardType)
        {
            // The response and standard type are stored exactly as passed.
            var paperTargetColor = CreatePaperWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorDatas);

            paperTargetColor.DensityResponse = eDensityResponse;
            paperTargetColor.StandardType = eStandardType;

            return paperTargetColor;
        }

        /// <summary>
        /// Differs from the previous overload only by taking List instead of IList. The builder
        /// copies in both cases, so the result is the same.
        /// </summary>
        public static TargetColor CreatePaper(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            List<ColorData> colorDatas,
            EDensityResponse eDensityResponse,
            EStandardType eStandardType)
        {
            var paperTargetColor = CreatePaperWithoutDensityResponse(
                strColorName,
                colorGroup,
                plVersion,
                plGUID,
                colorDatas);

            paperTargetColor.DensityResponse = eDensityResponse;
            paperTargetColor.StandardType = eStandardType;

            return paperTargetColor;
        }

        /// <summary>
        /// Shared builder for TINT patches. It creates the tint node and one SOLID component from
        /// the same name, group, version and GUID, and leaves both density responses at their
        /// default values.
        /// </summary>
        private static TargetColor CreateTintWithoutDensityResponse(
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion,
            string plGUID,
            List<ColorData> colorData1,
            int iTintPercentage1)
        {
            // The tint's display name is produced by TargetColorNamer from the solid's name and
            // the percentage. The solid component keeps the plain name.
            var tintPatch = new TargetColor(
                TargetColorNamer.CreateCombinedColorName(
                    new[] {strColorName1}, new[] {iTintPercentage1}),
                colorGroup1,
                plVersion,
                plGUID,
                ColorBar.EPatchType.TINT);

            // SetTint runs before the solid is built, so an out-of-range percentage such as 120 or
            // -5 throws ArgumentException before any component exists.
            tintPatch.SetTint(iTintPercentage1, 1);

            // The component is built with the private constructor rather than CreateSolid, so its
            // density response is not determined here.
            var solid1 = new TargetColor(
                strColorName1,
                colorGroup1,
                plVersion,
                plGUID,
                ColorBar.EPatchType.SOLID);

            // The solid's list is the caller's list for the List overloads, as with CreateSolid.
            solid1.SetColorData(colorData1);
            // Slot 1 is the only slot a TINT uses. SupportsColor1 is the only accessor that
            // returns true for TINT.
            tintPatch.SetTargetColor(solid1, 1);

            return tintPatch;
        }

        /// <summary>
        /// Create a TINT TargetColor, with determination of density response, from a colour without a
        /// PantoneLIVE version and GUID.
        /// </summary>
        public static TargetColor CreateTint(string stripName, TemplateColorGroup tcLib, List<ColorData> values,
            int tintPercentage)
        {
            // Convenience form: version 0 and a null GUID, with both responses determined.
            return CreateTint(stripName, tcLib, 0, null, values, tintPercentage);
        }

        /// <summary>
        /// Create a TINT TargetColor, with determination of density response.
        /// Color1 will also have determined density response.
        /// </summary>
        public static TargetColor CreateTint(
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion,
            string plGUID,
            List<ColorData> colorData1,
            int iTintPercentage1)
        {
            // The helper attaches the solid before returning, which the determination below
            // depends on.
            var tintTargetColor = CreateTintWithoutDensityResponse(
                strColorName1,
                colorGroup1,
                plVersion,
                plGUID,
                colorData1,
                iTintPercentage1);

            // The order matters: the tint's determination reads illuminant/observer and density
            // status from Color1's first ColorData, so the solid must already be attached.
            tintTargetColor.SetDeterminedDensityResponse();
            // The solid component gets its own response, determined from its own data combined
            // with a default paper.
            tintTargetColor.Color1.SetDeterminedDensityResponse();

            return tintTargetColor;
        }

        /// <summary>
        /// Create a TINT TargetColor, with determination of density response.
        /// Color1 will also have determined density response.
        /// </summary>
        public static TargetColor CreateTint(
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion,
            string plGUID,
            IList<ColorData> colorData1,
            int iTintPercentage1)
        {
            // Copies the caller's IList before building, so the solid component owns its list.
            var colorDataList1 = new List<ColorData>();
            colorDataList1.AddRange(colorData1);
            var tintTargetColor = CreateTintWithoutDensityResponse(
                strColorName1,
                colorGroup1,
                plVersion,
                plGUID,
                colorDataList1,
                iTintPercentage1);

            tintTargetColor.SetDeterminedDensityResponse();
            tintTargetColor.Color1.SetDeterminedDensityResponse();

            return tintTargetColor;
        }

        public static TargetColor CreateTint(
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion,
            string plGUID,
            List<ColorData> colorData1,
            int iTintPercentage1,
            EDensityResponse eDensityResponse1)
        {
            var tintTargetColor = CreateTintWithoutDensityResponse(
                strColorName1,
                colorGroup1,
                plVersion,
                plGUID,
                colorData1,
                iTintPercentage1);

            // The single given response is applied to both the tint node and its solid component.
            tintTargetColor.DensityResponse = eDensityResponse1;
            tintTargetColor.Color1.DensityResponse = eDensityResponse1;

            return tintTargetColor;
        }

        public static TargetColor CreateTint(
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion,
            string plGUID,
            IList<ColorData> colorData1,
            int iTintPercentage1,
            EDensityResponse eDensityResponse1)
        {
            var colorDataList1 = new List<ColorData>();
            colorDataList1.AddRange(colorData1);
            // Same as the List form after copying; both nodes receive the one response passed in.
            var tintTargetColor = CreateTintWithoutDensityResponse(
                strColorName1,
                colorGroup1,
                plVersion,
                plGUID,
                colorDataList1,
                iTintPercentage1);

            tintTargetColor.DensityResponse = eDensityResponse1;
            tintTargetColor.Color1.DensityResponse = eDensityResponse1;

            return tintTargetColor;
        }


        public static TargetColor CreateTint(
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion,
            string plGUID,
            List<ColorData> colorData1,
            int iTintPercentage1,
            EDensityResponse eDensityResponse1,
            EStandardType standardType)
        {
            var tintTargetColor = CreateTintWithoutDensityResponse(
                strColorName1,
                colorGroup1,
                plVersion,
                plGUID,
                colorData1,
                iTintPercentage1);

            // The standard type goes only on the tint node; the solid component keeps
            // EStandardType.NONE. TINT is not a multi-ink type, so the tint's getter returns this
            // stored value.
            tintTargetColor.DensityResponse = eDensityResponse1;
            tintTargetColor.Color1.DensityResponse = eDensityResponse1;
            tintTargetColor.StandardType = standardType;

            return tintTargetColor;
        }

        /// <summary>
        /// Shared builder for two-ink OVERPRINT patches. The outer node has its own group, version
        /// 0 and a null GUID, while each solid keeps the group, version and GUID it was given.
        /// </summary>
        private static TargetColor CreateOverprintWithoutDensityResponse(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2)
        {
            // The combined name is built from the two ink names without percentages.
            var opPatch = new TargetColor(
                TargetColorNamer.CreateCombinedColorName(
                    new[] {strColorName1, strColorName2}),
                colorGroup, 0, null,
                ColorBar.EPatchType.OVERPRINT);

            var solid1 = new TargetColor(
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                ColorBar.EPatchType.SOLID);
            solid1.SetColorData(colorData1);

            var solid2 = new TargetColor(
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                ColorBar.EPatchType.SOLID);
            solid2.SetColorData(colorData2);

            // Slot order matters beyond naming: GetIllumObs, GetDensityStatus and
            // GetCalibrationSpaceType on the overprint read only Color1's first ColorData.
            opPatch.SetTargetColor(solid1, 1);
            opPatch.SetTargetColor(solid2, 2);

            return opPatch;
        }

        /// <summary>
        /// Create OVERPRINT TargetColor, with determination of density response.
        /// Color1 and Color2 will also have determined density responses.
        /// </summary>
        public static TargetColor CreateOverprint(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2)
        {
            // Builds the whole tree first; the determinations below read data from the attached
            // components.
            var opPatch = CreateOverprintWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2);

            // The overprint's own response needs Color1 and Color2 attached, because ColorCombiner
            // is given the whole node.
            opPatch.SetDeterminedDensityResponse();
            opPatch.Color1.SetDeterminedDensityResponse();
            // Each component also gets its own determined response, independent of the
            // overprint's.
            opPatch.Color2.SetDeterminedDensityResponse();

            return opPatch;
        }

        /// <summary>
        /// Create OVERPRINT TargetColor, with determination of density response.
        /// Color1 and Color2 will also have determined density responses.
        /// </summary>
        public static TargetColor CreateOverprint(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            IList<ColorData> colorData1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            IList<ColorData> colorData2)
        {
            // Both IList inputs are copied so the components do not alias the caller's
            // collections.
            var colorDataList1 = new List<ColorData>();
            colorDataList1.AddRange(colorData1);
            var colorDataList2 = new List<ColorData>();
            colorDataList2.AddRange(colorData2);
            var opPatch = CreateOverprintWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorDataList1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorDataList2);

            opPatch.SetDeterminedDensityResponse();
            opPatch.Color1.SetDeterminedDensityResponse();
            opPatch.Color2.SetDeterminedDensityResponse();

            return opPatch;
        }

        public static TargetColor CreateOverprint(
            TemplateColorGroup colorGroup,
            EDensityResponse eDensityResponse,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            EDensityResponse eDensityResponse1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            EDensityResponse eDensityResponse2)
        {
            var opPatch = CreateOverprintWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2);

            // Each of the three responses is stored verbatim; nothing is determined on this path.
            opPatch.DensityResponse = eDensityResponse;
            opPatch.Color1.DensityResponse = eDensityResponse1;
            opPatch.Color2.DensityResponse = eDensityResponse2;

            return opPatch;
        }

        /// <summary>
        /// Shared builder for three-ink overprints. These are typed GRAYSOLID, so they expose
        /// Color1 to Color3 but no tint percentages, and _percent1 to _percent3 stay at -1.
        /// </summary>
        private static TargetColor Create3ColorOverprintWithoutDensityResponse(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3)
        {
            // Outer node: own group, version 0, null GUID, and a name built from the three ink
            // names.
            var opPatch = new TargetColor(
                TargetColorNamer.CreateCombinedColorName(
                    new[] {strColorName1, strColorName2, strColorName3}),
                colorGroup, 0, null,
                ColorBar.EPatchType.GRAYSOLID);

            var solid1 = new TargetColor(
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                ColorBar.EPatchType.SOLID);
            solid1.SetColorData(colorData1);

            var solid2 = new TargetColor(
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                ColorBar.EPatchType.SOLID);
            solid2.SetColorData(colorData2);

            var solid3 = new TargetColor(
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                ColorBar.EPatchType.SOLID);
            solid3.SetColorData(colorData3);

            // All three slots are filled. GetSupportedMeasurementConditions intersects the three
            // components' conditions for this type.
            opPatch.SetTargetColor(solid1, 1);
            opPatch.SetTargetColor(solid2, 2);
            opPatch.SetTargetColor(solid3, 3);

            return opPatch;
        }

        /// <summary>
        /// Create 3-COLOR OVERPRINT TargetColor, with determination of density response.
        /// Color1, Color2 and Color3 will also have determined density responses.
        /// </summary>
        public static TargetColor Create3ColorOverprint(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3)
        {
            // Builds the whole tree before any determination, for the same reason as the two-ink
            // overprint.
            var opPatch = Create3ColorOverprintWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorData3);

            // The outer response is determined first, then each component's own response.
            opPatch.SetDeterminedDensityResponse();
            opPatch.Color1.SetDeterminedDensityResponse();
            opPatch.Color2.SetDeterminedDensityResponse();
            opPatch.Color3.SetDeterminedDensityResponse();

            return opPatch;
        }

        /// <summary>
        /// Create 3-COLOR OVERPRINT TargetColor, with determination of density response.
        /// Color1, Color2 and Color3 will also have determined density responses.
        /// </summary>
        public static TargetColor Create3ColorOverprint(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            IList<ColorData> colorData1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            IList<ColorData> colorData2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            IList<ColorData> colorData3)
        {
            // Copies each IList so the three solids own their data lists.
            var colorDataList1 = new List<ColorData>();
            colorDataList1.AddRange(colorData1);
            var colorDataList2 = new List<ColorData>();
            colorDataList2.AddRange(colorData2);
            var colorDataList3 = new List<ColorData>();
            colorDataList3.AddRange(colorData3);

            var opPatch = Create3ColorOverprintWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorDataList1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorDataList2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorDataList3);

            opPatch.SetDeterminedDensityResponse();
            opPatch.Color1.SetDeterminedDensityResponse();
            opPatch.Color2.SetDeterminedDensityResponse();
            opPatch.Color3.SetDeterminedDensityResponse();

            return opPatch;
        }

        public static TargetColor Create3ColorOverprint(
            TemplateColorGroup colorGroup,
            EDensityResponse eDensityResponse,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            EDensityResponse eDensityResponse1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            EDensityResponse eDensityResponse2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3,
            EDensityResponse eDensityResponse3)
        {
            var opPatch = Create3ColorOverprintWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorData3);

            // All four responses are stored as given, with no determination.
            opPatch.DensityResponse = eDensityResponse;
            opPatch.Color1.DensityResponse = eDensityResponse1;
            opPatch.Color2.DensityResponse = eDensityResponse2;
            opPatch.Color3.DensityResponse = eDensityResponse3;

            return opPatch;
        }

        /// <summary>
        /// Shared builder for GRAYTINT gray-balance patches: three inks, each with its own tint
        /// percentage, under one outer node that has its own group, version 0 and a null GUID.
        /// </summary>
        private static TargetColor CreateGrayBalanceWithoutDensityResponse(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            int iTintPercentage1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            int iTintPercentage2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3,
            int iTintPercentage3)
        {
            // The name combines all three ink names with their matching percentages, in slot
            // order.
            var gbPatch = new TargetColor(
                TargetColorNamer.CreateCombinedColorName(
                    new[] {strColorName1, strColorName2, strColorName3}, new[] {iTintPercentage1, iTintPercentage2, iTintPercentage3}),
                colorGroup, 0, null,
                ColorBar.EPatchType.GRAYTINT);

            // All three percentages are validated before any solid is built. A bad second value
            // throws after the first has been stored, but that half-built object is then dropped.
            gbPatch.SetTint(iTintPercentage1, 1);
            gbPatch.SetTint(iTintPercentage2, 2);
            gbPatch.SetTint(iTintPercentage3, 3);

            var solid1 = new TargetColor(
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                ColorBar.EPatchType.SOLID);
            solid1.SetColorData(colorData1);

            var solid2 = new TargetColor(
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                ColorBar.EPatchType.SOLID);
            solid2.SetColorData(colorData2);

            var solid3 = new TargetColor(
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                ColorBar.EPatchType.SOLID);
            solid3.SetColorData(colorData3);

            // Filling slots 1 to 3 is what SupportsColor1 to SupportsColor3 and
            // GetSupportedMeasurementConditions rely on for GRAYTINT.
            gbPatch.SetTargetColor(solid1, 1);
            gbPatch.SetTargetColor(solid2, 2);
            gbPatch.SetTargetColor(solid3, 3);

            return gbPatch;
        }

        /// <summary>
        /// Create GRAY BALANCE TargetColor and determine: Color density responses in overall DR determination.
        /// Color1, Color2 and Color3 will each have a determined density response.
        /// </summary>
        public static TargetColor CreateGrayBalance(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            int iTintPercentage1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            int iTintPercentage2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3,
            int iTintPercentage3)
        {
            var gbPatch = CreateGrayBalanceWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                iTintPercentage1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2,
                iTintPercentage2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorData3,
                iTintPercentage3);

            // The gray patch's own response is deliberately left NOT_DETERMINED, while each ink
            // gets a determined response from its own solid data.
            gbPatch.DensityResponse = EDensityResponse.DENSITY_RESPONSE_NOT_DETERMINED;
            gbPatch.Color1.SetDeterminedDensityResponse();
            gbPatch.Color2.SetDeterminedDensityResponse();
            gbPatch.Color3.SetDeterminedDensityResponse();

            return gbPatch;
        }

        /// <summary>
        /// Create GRAY BALANCE TargetColor from colours without a PantoneLIVE version and GUID.
        /// </summary>
        public static TargetColor CreateGrayBalance(TemplateColorGroup colorGroup,
            string stripName1, TemplateColorGroup tcLib1, List<ColorData> values, int tintPercent1,
            string stripName2, TemplateColorGroup tcLib2, List<ColorData> values2, int tintPercent2,
            string stripName3, TemplateColorGroup tcLib3, List<ColorData> values3, int tintPercent3)
        {
            // Convenience form: each ink gets version 0 and a null GUID.
            return CreateGrayBalance(colorGroup, stripName1, tcLib1, 0, null, values, tintPercent1,
                stripName2, tcLib2, 0, null, values2, tintPercent2, stripName3, tcLib3, 0, null, values3, tintPercent3);
        }

        /// <summary>
        /// Create GRAY BALANCE TargetColor and determine: Color density responses in overall DR determination.
        /// Color1, Color2 and Color3 will each have a determined density response.
        /// </summary>
        public static TargetColor CreateGrayBalance(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            IList<ColorData> colorData1,
            int iTintPercentage1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            IList<ColorData> colorData2,
            int iTintPercentage2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            IList<ColorData> colorData3,
            int iTintPercentage3)
        {
            // Copies each IList into a new List before building.
            var colorDataList1 = new List<ColorData>();
            colorDataList1.AddRange(colorData1);
            var colorDataList2 = new List<ColorData>();
            colorDataList2.AddRange(colorData2);
            var colorDataList3 = new List<ColorData>();
            colorDataList3.AddRange(colorData3);

            var gbPatch = CreateGrayBalanceWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorDataList1,
                iTintPercentage1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorDataList2,
                iTintPercentage2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorDataList3,
                iTintPercentage3);

            // Same outcome as the List overload: the outer node is undetermined and the three inks
            // are determined.
            gbPatch.DensityResponse = EDensityResponse.DENSITY_RESPONSE_NOT_DETERMINED;
            gbPatch.Color1.SetDeterminedDensityResponse();
            gbPatch.Color2.SetDeterminedDensityResponse();
            gbPatch.Color3.SetDeterminedDensityResponse();

            return gbPatch;
        }

        /// <summary>
        /// Create GRAY BALANCE TargetColor.
        /// </summary>
        public static TargetColor CreateGrayBalance(
            TemplateColorGroup colorGroup,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            int iTintPercentage1,
            EStandardType standardType1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            int iTintPercentage2,
            EStandardType standardType2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3,
            int iTintPercentage3,
            EStandardType standardType3)
        {
            var gbPatch = CreateGrayBalanceWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                iTintPercentage1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2,
                iTintPercentage2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorData3,
                iTintPercentage3);

            // Responses follow the same pattern as the other CreateGrayBalance overloads; the
            // standard types are then set on the components only.
            gbPatch.DensityResponse = EDensityResponse.DENSITY_RESPONSE_NOT_DETERMINED;
            gbPatch.Color1.SetDeterminedDensityResponse();
            gbPatch.Color2.SetDeterminedDensityResponse();
            gbPatch.Color3.SetDeterminedDensityResponse();
            // GRAYTINT is a multi-ink type, so the patch's StandardType getter reports the common
            // value of these three. For example, G7, G7, G7 gives G7, while G7, NONE, G7 gives
            // NONE.
            gbPatch.Color1.StandardType = standardType1;
            gbPatch.Color2.StandardType = standardType2;
            gbPatch.Color3.StandardType = standardType3;

            return gbPatch;
        }

        public static TargetColor CreateGrayBalance(
            TemplateColorGroup colorGroup,
            EDensityResponse eDensityResponse,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            int iTintPercentage1,
            EDensityResponse eDensityResponse1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            int iTintPercentage2,
            EDensityResponse eDensityResponse2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3,
            int iTintPercentage3,
            EDensityResponse eDensityResponse3)
        {
            var gbPatch = CreateGrayBalanceWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                iTintPercentage1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2,
                iTintPercentage2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorData3,
                iTintPercentage3);

            // The outer and component responses are stored verbatim.
            gbPatch.DensityResponse = eDensityResponse;
            gbPatch.Color1.DensityResponse = eDensityResponse1;
            gbPatch.Color2.DensityResponse = eDensityResponse2;
            gbPatch.Color3.DensityResponse = eDensityResponse3;

            return gbPatch;
        }

        public static TargetColor CreateGrayBalance(
            TemplateColorGroup colorGroup,
            EDensityResponse eDensityResponse,
            string strColorName1,
            TemplateColorGroup colorGroup1,
            int plVersion1,
            string plGUID1,
            List<ColorData> colorData1,
            int iTintPercentage1,
            EDensityResponse eDensityResponse1,
            EStandardType standardType1,
            string strColorName2,
            TemplateColorGroup colorGroup2,
            int plVersion2,
            string plGUID2,
            List<ColorData> colorData2,
            int iTintPercentage2,
            EDensityResponse eDensityResponse2,
            EStandardType standardType2,
            string strColorName3,
            TemplateColorGroup colorGroup3,
            int plVersion3,
            string plGUID3,
            List<ColorData> colorData3,
            int iTintPercentage3,
            EDensityResponse eDensityResponse3,
            EStandardType standardType3)
        {
            var gbPatch = CreateGrayBalanceWithoutDensityResponse(
                colorGroup,
                strColorName1,
                colorGroup1,
                plVersion1,
                plGUID1,
                colorData1,
                iTintPercentage1,
                strColorName2,
                colorGroup2,
                plVersion2,
                plGUID2,
                colorData2,
                iTintPercentage2,
                strColorName3,
                colorGroup3,
                plVersion3,
                plGUID3,
                colorData3,
                iTintPercentage3);

            // Stores all responses verbatim, then the per-ink standard types, which the gray
            // patch's StandardType getter combines.
            gbPatch.DensityResponse = eDensityResponse;
            gbPatch.Color1.DensityResponse = eDensityResponse1;
            gbPatch.Color2.DensityResponse = eDensityResponse2;
            gbPatch.Color3.DensityResponse = eDensityResponse3;
            gbPatch.Color1.StandardType = standardType1;
            gbPatch.Color2.StandardType = standardType2;
            gbPatch.Color3.StandardType = standardType3;

            return gbPatch;
        }

        /// <summary>
        /// Determine whether or not the ColorBar.EPatchType is valid.
        /// </summary>
        /// <param name="ePatchType"></param>
        /// <returns></returns>
        public static bool IsValidColorType(ColorBar.EPatchType ePatchType)
        {
            // Five types are rejected: MAGIC, MAX, BREAK, OVERPRINTTINT and NOT_USED. Every other
            // value, including ones not listed here, is reported as valid.
            switch (ePatchType)
            {
                case ColorBar.EPatchType.MAGIC:
                case ColorBar.EPatchType.MAX:
                case ColorBar.EPatchType.BREAK:
                case ColorBar.EPatchType.OVERPRINTTINT:
                case ColorBar.EPatchType.NOT_USED:
                    return false;
                default:
                    return true;
            }
        }

        #endregion

        #region Private and protected constructors

        /// <summary>
        /// Hidden constructor for serialization.
        /// </summary>
        protected TargetColor()
        {
        }

        /// <summary>
        /// Construct a private TargetColor.  Only use the public semi-static factory methods ".Create???".
        /// </summary>
        /// <param name="strColorName"></param>
        /// <param name="colorGroup"></param>
        /// <param name="plVersion"></param>
        /// <param name="plGUID"></param>
        /// <param name="colorType"></param>
        private TargetColor(
            string strColorName,
            TemplateColorGroup colorGroup,
            int plVersion,
            string plGUID,
            ColorBar.EPatchType colorType)
        {
            // Validation runs before any field is written, so an invalid type throws
            // InvalidColorTypeException and no object is returned.
            if (!IsValidColorType(colorType))
            {
                throw new InvalidColorTypeException(
                    string.Format("Invalid Color Type [{0}].", colorType));
            }

            // Goes through the ColorName and ColorGroup setters, so a null name or null group
            // throws ArgumentNullException here.
            SetColorAndGroup(strColorName, colorGroup);

            _colorType = colorType;
            _plVersion = plVersion;
            _plGUID = plGUID;
            _colorData = null;
            _color1 = null;
            _color2 = null;
            _color3 = null;
            // -1 marks an unset tint slot. Only SetTint replaces it, with a value from 0 through
            // 100.
            _percent1 = -1;
            _percent2 = -1;
            _percent3 = -1;
            _standardType = EStandardType.NONE;
            _colorGroup = colorGroup;
        }

        /// <summary>
        /// Semi-private constructor that contains all the parameters.  Only use the public and protected semi-static factory methods ".Create???".
        /// </summary>
        public TargetColor(
            List<ColorData> cdList,
            TargetColor color1,
            TargetColor color2,
            TargetColor color3,
            TemplateColorGroup colorGroup,
            string colorName,
            ColorBar.EPatchType colorType,
            EDensityResponse densityResponse,
            int percent1,
            int percent2,
            int percent3,
            EStandardType standardType)
        {
            // Unlike the private constructor, this one does no checks: the patch type, a null name
            // or group, and any mix of components and percentages are stored as passed. The data
            // list is kept by reference.
            _colorData = cdList;
            _color1 = color1;
            _color2 = color2;
            _color3 = color3;
            _colorName = colorName;
            _colorType = colorType;
            _eDensityResponse = densityResponse;
            _percent1 = percent1;
            _percent2 = percent2;
            _percent3 = percent3;
            _standardType = standardType;
            _colorGroup = colorGroup;
        }

        /// <summary>
        /// Sets the internal color name and color group name.
        /// </summary>
        private void SetColorAndGroup(string strColorName, TemplateColorGroup colorGroup)
        {
            ColorName = strColorName;
            ColorGroup = colorGroup;
        }

        #endregion

        #region ITargetColorContainer Members

        /// <summary>
        /// Virtual accessors for the name. The setter rejects null, and the constructor also goes
        /// through it.
        /// </summary>
        public virtual string ColorName
        {
            get { return _colorName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _colorName = value;
            }
        }

        public virtual string ColorGroupName
        {
            // Dereferences the group, so this throws NullReferenceException if the group is null
            // (possible through the public all-parameter constructor).
            get { return _colorGroup.Name; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Renames the shared group object itself, so every TargetColor holding the same
                // group instance reports the new name as well.
                _colorGroup.Name = value;
            }
        }

        /// <summary>
        /// Replaces this color's group reference only; other colors holding the old group are not
        /// affected.
        /// </summary>
        public virtual TemplateColorGroup ColorGroup
        {
            get { return _colorGroup; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _colorGroup = value;
            }
        }

        /// <summary>
        /// Palette OID and expiration come from the group, not from this color's own version and
        /// GUID fields.
        /// </summary>
        public virtual string PLPaletteOID
        {
            get { return _colorGroup.PLPaletteOID; }
        }

        public virtual int PLVersion
        {
            get { return _plVersion; }
            set { _plVersion = value; }
        }

        public virtual string PLGUID
        {
            get { return _plGUID; }
            set { _plGUID = value; }
        }

        public virtual DateTime? PLExpiration
        {
            get { return _colorGroup.PLExpiration; }
        }

        /// <summary>
        /// Read-only because the type gates decide which members are valid; changing the type later
        /// would invalidate the components or data already stored.
        /// </summary>
        public virtual ColorBar.EPatchType ColorType
        {
            get { return _colorType; }
        }

        /// <summary>
        /// ColorData can only be accessed for SOLID or PAPER color.
        /// </summary>
        public virtual List<ColorData> ColorDataList
        {
            get
            {
                // Data is reachable only on leaf nodes. Composite nodes keep their measurements in
                // their component solids.
                if (ColorType == ColorBar.EPatchType.PAPER ||
                    ColorType == ColorBar.EPatchType.SOLID)
                {
                    return _colorData;
                }

                throw new InvalidColorTypeException("ColorData can only be accessed by SOLID or PAPER color.");
            }
            set
            {
                if (ColorType == ColorBar.EPatchType.PAPER ||
                    ColorType == ColorBar.EPatchType.SOLID)
                {
                    _colorData = value;
                }
                else
                {
                    throw new InvalidColorTypeException("ColorData can only be set by SOLID or PAPER color.");
                }
            }
        }

        /// <summary>
        /// The first ColorData of a SOLID or PAPER color.
        /// </summary>
        public virtual ColorData ColorData
        {
            // First() throws InvalidOperationException when the list is empty.
            get { return ColorDataList.First(); }
        }

        /// <summary>
        /// Get the ColorData for the given DeviceMeasurementCondition.
        /// </summary>
        public virtual ColorData ColorDataFor(DeviceMeasurementCondition measCond)
        {
            // Throws InvalidOperationException if no entry matches the condition; HasColorDataFor
            // is the non-throwing check.
            return ColorDataList.First(cd => cd.ColorimetricMeasurementCondition == measCond);
        }

        public virtual bool HasColorDataFor(DeviceMeasurementCondition measCond)
        {
            return ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
        }

        /// <summary>
        /// Branches on the patchType argument, not on this instance's ColorType. The caller must
        /// pass a type that matches this color, otherwise the Color1/Color2/Color3 or ColorDataList
        /// gates throw InvalidColorTypeException.
        /// </summary>
        public bool HasColorDataForColorType(
            DeviceMeasurementCondition measCond,
            ColorBar.EPatchType patchType)
        {
            switch (patchType)
            {
                case ColorBar.EPatchType.SOLID:
                    return ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
                case ColorBar.EPatchType.TINT:
                    // For a tint, availability depends only on the underlying solid's data.
                    return Color1.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
                case ColorBar.EPatchType.OVERPRINT:
                    // An overprint needs the condition in both inks. For example, inks with {M0,
                    // M1} and {M1} give true for M1 and false for M0.
                    return Color1.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond)
                        && Color2.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
                case ColorBar.EPatchType.GRAYSOLID:
                    // GRAYSOLID and GRAYTINT both require the condition in all three inks.
                    return Color1.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond)
                        && Color2.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond)
                        && Color3.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
                case ColorBar.EPatchType.GRAYTINT:
                    return Color1.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond)
                        && Color2.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond)
                        && Color3.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
                case ColorBar.EPatchType.PAPER:
                    return ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
                // Any other type falls back to this node's own list, which throws for types that
                // ColorDataList does not allow.
                default:
                    return ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond);
            }
        }

        /// <summary>
        /// Set the given ColorData
        /// </summary>
        public virtual void SetColorDataFor(
            ColorData newCd, 
            DeviceMeasurementCondition measCond )
        {
            // Replaces the first entry for that condition at the same index, so the list order is
            // kept. Throws InvalidOperationException if none matches. For List-built solids this
            // writes into the caller's list.
            var cd = ColorDataList.First(_cd => _cd.ColorimetricMeasurementCondition == measCond);
            var cdIndex = ColorDataList.IndexOf(cd);
            ColorDataList[cdIndex] = newCd;
        }

        /// <summary>
        /// Plain storage. The factories decide whether the value is determined, passed in, or
        /// NOT_DETERMINED.
        /// </summary>
        public virtual EDensityResponse DensityResponse
        {
            get { return _eDensityResponse; }
            set { _eDensityResponse = value; }
        }

        /// <summary>
        /// Color1 can only be accessed for TINT, OVERPRINT, GRAYTINT or GRAYSOLID color.
        /// </summary>
        public virtual TargetColor Color1
        {
            get
            {
                // The gate is SupportsColor1, so callers can test that first instead of catching
                // the exception.
                if (SupportsColor1)
                {
                    return _color1;
                }

                throw new InvalidColorTypeException(
                    "Color1 can only be accessed by TINT, OVERPRINT, GRAYTINT or GRAYSOLID color.");
            }
        }

        public virtual bool SupportsColor1
        {
            get
            {
                // TINT, OVERPRINT, GRAYTINT and GRAYSOLID have a first component; SOLID, PAPER and
                // any other type do not.
                switch (ColorType)
                {
                    case ColorBar.EPatchType.TINT:
                    case ColorBar.EPatchType.OVERPRINT:
                    case ColorBar.EPatchType.GRAYTINT:
                    case ColorBar.EPatchType.GRAYSOLID:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Color2 can only be accessed for OVERPRINT, GRAYTINT or GRAYSOLID color.
        /// </summary>
        public virtual TargetColor Color2
        {
            get
            {
                // The gate is SupportsColor2, which excludes TINT, since a tint has only one ink.
                if (SupportsColor2)
                {
                    return _color2;
                }

                throw new InvalidColorTypeException(
                    "Color2 can only be accessed by OVERPRINT, GRAYTINT or GRAYSOLID color.");
            }
        }

        public virtual bool SupportsColor2
        {
            get
            {
                // Two or more inks: OVERPRINT, GRAYTINT and GRAYSOLID.
                switch (ColorType)
                {
                    case ColorBar.EPatchType.OVERPRINT:
                    case ColorBar.EPatchType.GRAYTINT:
                    case ColorBar.EPatchType.GRAYSOLID:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Color3 can only be accessed for GRAYTINT or GRAYSOLID color.
        /// </summary>
        public virtual TargetColor Color3
        {
            get
            {
                // The gate is SupportsColor3.
                if (SupportsColor3)
                {
                    return _color3;
                }

                throw new InvalidColorTypeException(
                    "Color3 can only be accessed by GRAYTINT or GRAYSOLID color.");
            }
        }

        public virtual bool SupportsColor3
        {
            get
            {
                // Three inks: GRAYTINT and GRAYSOLID only.
                switch (ColorType)
                {
                    case ColorBar.EPatchType.GRAYTINT:
                    case ColorBar.EPatchType.GRAYSOLID:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// TintPercent1 can only be accessed for TINT or GRAYTINT color.
        /// </summary>
        public int TintPercent1
        {
            get
            {
                // A GRAYSOLID three-ink overprint has no percentages, so this throws for it even
                // though it has components.
                if (ColorType == ColorBar.EPatchType.TINT ||
                    ColorType == ColorBar.EPatchType.GRAYTINT)
                {
                    return _percent1;
                }

                throw new InvalidColorTypeException("TintPercent1 can only be accessed by TINT or GRAYTINT color.");
            }
        }

        public bool SupportsTintPercent1
        {
            get
            {
                // Same types as the TintPercent1 gate above.
                switch (ColorType)
                {
                    case ColorBar.EPatchType.TINT:
                    case ColorBar.EPatchType.GRAYTINT:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// TintPercent2 can only be accessed for GRAYTINT color.
        /// </summary>
        public int TintPercent2
        {
            get
            {
                // Only gray-balance tints carry second and third percentages.
                if (ColorType == ColorBar.EPatchType.GRAYTINT)
                {
                    return _percent2;
                }

                throw new InvalidColorTypeException("TintPercent2 can only be accessed by GRAYTINT color.");
            }
        }

        public bool SupportsTintPercent2
        {
            get { return ColorType == ColorBar.EPatchType.GRAYTINT; }
        }

        /// <summary>
        /// TintPercent3 can only be accessed for GRAYTINT color.
        /// </summary>
        public int TintPercent3
        {
            get
            {
                // Same GRAYTINT-only gate as TintPercent2.
                if (ColorType == ColorBar.EPatchType.GRAYTINT)
                {
                    return _percent3;
                }

                throw new InvalidColorTypeException("TintPercent3 can only be accessed by GRAYTINT color.");
            }
        }

        public bool SupportsTintPercent3
        {
            get { return ColorType == ColorBar.EPatchType.GRAYTINT; }
        }

        public virtual bool IsStandard
        {
            // Uses the StandardType property, so for multi-ink types this is true only when all
            // components share one non-NONE type.
            get { return StandardType != EStandardType.NONE; }
        }

        public virtual bool IsFromPantoneLive
        {
            // This and the four methods below delegate entirely to the color group, so colors
            // sharing a group always agree on these answers.
            get { return _colorGroup.IsFromPantoneLive; }
        }

        public bool IsRealPantoneLive()
        {
            return _colorGroup.IsRealPantoneLive();
        }

        public bool IsPantoneLiveDeprecated()
        {
            return _colorGroup.IsPantoneLiveDeprecated();
        }

        public bool IsPantoneLiveDeleted()
        {
            return _colorGroup.IsPantoneLiveDeleted();
        }

        public bool IsPantoneLiveExpired()
        {
            return _colorGroup.IsPantoneLiveExpired();
        }

        public string GetPantoneLiveStatusText()
        {
            return _colorGroup.GetPantoneLiveStatusText();
        }

        /// <summary>
        /// Get the supported device measurement conditions.
        /// SOLID, TINT or GRAYTINT<p></p>• Returns the Color1 (ink) measurement condition if it supports it<p></p>• Returns Color1, Color2 (ink) and Color3 (ink) measurement condition if Color1, Color2 and Color3 are SOLID (ink) colors and supports the given measurement condition<p></p>
        /// OVERPRINT<p></p>• Returns Color1, Color2 (ink) measurement condition if Color1, Color2 (inks) are SOLID (ink) colors and supports the given measurement condition<p></p>
        /// PAPER<p></p>• Returns the PAPER color measurement condition if it supports it<p></p>
        /// </summary>
        public IList<DeviceMeasurementCondition> GetSupportedMeasurementConditions()
        {
            // Leaf node: one condition per data entry, in list order. A null list yields an empty
            // result instead of throwing.
            if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
            {
                return _colorData?.Select(cd => cd.ColorimetricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();
            }
            if (ColorType == ColorBar.EPatchType.TINT)
            {
                // Tint: the conditions of its single solid component.
                return Color1.ColorDataList?.Select(cd => cd.ColorimetricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();
            }
            // The OVERPRINTTINT test here is never reached with a working node: the Color1 getter
            // throws for OVERPRINTTINT because SupportsColor1 excludes it.
            if (ColorType == ColorBar.EPatchType.OVERPRINT || ColorType == ColorBar.EPatchType.OVERPRINTTINT)
            {
                var col1List = Color1.ColorDataList?.Select(cd => cd.ColorimetricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();
                var col2List = Color2.ColorDataList != null && Color2.ColorDataList.Any()
                    ? Color2.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList()
                    : null;
                // If Color2 has no data, Color1's list is returned; if Color1 has none, Color2's
                // is used; otherwise the result is the intersection. For example, {M0, M1} and
                // {M1, M2} give {M1}.
                return col2List != null
                    ? (col1List.Any() ? col1List.Intersect(col2List).ToList() : col2List)
                    : col1List;
            }
            if (ColorType == ColorBar.EPatchType.GRAYSOLID ||
                ColorType == ColorBar.EPatchType.GRAYTINT)
            {
                // Start from Color1's conditions, then narrow by Color2 and Color3 if they have
                // data.
                var col1List = Color1.ColorDataList?.Select(cd => cd.ColorimetricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();

                if (Color2.ColorDataList != null && Color2.ColorDataList.Any())
                {
                    var col2List = Color2.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    // An empty start takes Color2's list instead. For example, {M0, M1, M2} and
                    // {M1, M2} give {M1, M2}.
                    col1List = col1List.Any() ? col1List.Intersect(col2List).ToList() : col2List;
                }

                if (Color3.ColorDataList != null && Color3.ColorDataList.Any())
                {
                    var col3List = Color3.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    // With the running list {M1, M2} and Color3 {M2}, this gives {M2}, and the
                    // next line keeps {M2}. If the intersection is empty, the next line returns
                    // Color3's own list instead: {M0} with {M2} yields {M2}.
                    col1List = col1List.Intersect(col3List).ToList();
                    col1List = col1List.Any() ? col1List.Intersect(col3List).ToList() : col3List;
                }

                return col1List;
            }
            // Other types (for example one built through the public constructor) report no
            // conditions.
            return new List<DeviceMeasurementCondition>();
        }

        /// <summary>
        /// Get the supported device measurement conditions.
        /// SOLID, TINT or GRAYTINT<p></p>• Returns the Color1 (ink) measurement condition if it supports it<p></p>• Returns Color1, Color2 (ink) and Color3 (ink) measurement condition if Color1, Color2 and Color3 are SOLID (ink) colors and supports the given measurement condition<p></p>
        /// OVERPRINT<p></p>• Returns Color1, Color2 (ink) measurement condition if Color1, Color2 (inks) are SOLID (ink) colors and supports the given measurement condition<p></p>
        /// PAPER<p></p>• Returns the PAPER color measurement condition if it supports it<p></p>
        /// </summary>
        public IList<DeviceMeasurementCondition> GetSupportedDensitometricMeasurementConditions()
        {
            // Same structure as GetSupportedMeasurementConditions, but collects each entry's
            // DensitometricMeasurementCondition, so the two lists can differ for the same color.
            if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
            {
                return _colorData?.Select(cd => cd.DensitometricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();
            }
            if (ColorType == ColorBar.EPatchType.TINT)
            {
                return Color1.ColorDataList?.Select(cd => cd.DensitometricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();
            }
            if (ColorType == ColorBar.EPatchType.OVERPRINT || ColorType == ColorBar.EPatchType.OVERPRINTTINT)
            {
                var col1List = Color1.ColorDataList?.Select(cd => cd.DensitometricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();
                var col2List = Color2.ColorDataList != null && Color2.ColorDataList.Any()
                    ? Color2.ColorDataList.Select(cd => cd.DensitometricMeasurementCondition).ToList()
                    : null;
                // Same fallback rules as the colorimetric version: a component without data does
                // not narrow the result.
                return col2List != null
                    ? (col1List.Any() ? col1List.Intersect(col2List).ToList() : col2List)
                    : col1List;
            }
            if (ColorType == ColorBar.EPatchType.GRAYSOLID ||
                ColorType == ColorBar.EPatchType.GRAYTINT)
            {
                var col1List = Color1.ColorDataList?.Select(cd => cd.DensitometricMeasurementCondition).ToList()
                    ?? new List<DeviceMeasurementCondition>();

                if (Color2.ColorDataList != null && Color2.ColorDataList.Any())
                {
                    var col2List = Color2.ColorDataList.Select(cd => cd.DensitometricMeasurementCondition).ToList();
                    col1List = col1List.Any() ? col1List.Intersect(col2List).ToList() : col2List;
                }

                // Same three-ink narrowing as the colorimetric version, including the fallback to
                // Color3's list when the intersection is empty.
                if (Color3.ColorDataList != null && Color3.ColorDataList.Any())
                {
                    var col3List = Color3.ColorDataList.Select(cd => cd.DensitometricMeasurementCondition).ToList();
                    col1List = col1List.Intersect(col3List).ToList();
                    col1List = col1List.Any() ? col1List.Intersect(col3List).ToList() : col3List;
                }

                return col1List;
            }
            return new List<DeviceMeasurementCondition>();
        }

        public virtual EStandardType StandardType
        {
            // For multi-ink types the stored value is ignored and the common component type is
            // reported instead. Setting StandardType on a GRAYTINT therefore has no visible effect
            // through this getter.
            get { return IsComposedOfMultipleSolidInks() ? GetCommonStandardType() : _standardType; }
            set
            {
                _standardType = value;
            }
        }

        /// <summary>
        /// Returns the EStandardType if the standard types of all component colors match.
        /// Returns EStandardType.NONE if the standard types of the component colors do not match.
        /// </summary>
        private EStandardType GetCommonStandardType()
        {
            // Example: components G7, G7, G7 return G7; G7, NONE, G7 return NONE. An empty list
            // (no supported slots) also returns NONE.
            List<EStandardType> types = GetCompositeStandardTypes();
            if (types.Count > 0)
            {
                EStandardType firstType = types[0];
                bool bCommon = !types.Any(type => type != firstType);
                return bCommon ? firstType : EStandardType.NONE;
            }
            return EStandardType.NONE;
        }

        private List<EStandardType> GetCompositeStandardTypes()
        {
            // Collects each supported component's StandardType in slot order. Each call recurses,
            // so nested multi-ink components report their own common type.
            var types = new List<EStandardType>(3);

            if (SupportsColor1)
            {
                // Comp 1
                types.Add(Color1.StandardType);
            }

            if (SupportsColor2)
            {
                // Comp 2
                types.Add(Color2.StandardType);
            }

            if (SupportsColor3)
            {
                // Comp 3
                types.Add(Color3.StandardType);
            }
            return types;
        }

        private bool IsComposedOfMultipleSolidInks()
        {
            // TINT is not listed, so a tint reports its own stored standard type rather than its
            // solid's.
            switch (ColorType)
            {
                case ColorBar.EPatchType.GRAYSOLID:
                case ColorBar.EPatchType.GRAYTINT:
                case ColorBar.EPatchType.OVERPRINT:
                case ColorBar.EPatchType.OVERPRINTTINT:
                    return true;
            }

            return false;
        }

        public string GetColorGroupName()
        {
            // Method forms of the ColorName and ColorGroupName properties, used by
            // NameAndColorsEqual.
            return ColorGroupName;
        }

        public string GetColorName()
        {
            return ColorName;
        }

        public Color GetColor()
        {
            // Builds the display color from this color and a default paper matching its own
            // illuminant/observer and density status, at this color's colorimetric measurement
            // condition. Throws wherever that condition lookup throws.
            return ColorUtility.GetDisplayColor(
                new ColorCombiner(
                    this, CreateDefaultPaper(),
                    GetIllumObs(),
                    GetDensityStatus(),
                    GetCalibrationSpaceType(),
                    ColorimetricMeasurementCondition).GetBestColorColorData());
        }

        #endregion

        #region IComparable Members

        public int CompareTo(Object obj)
        {
            // Rejects null and non-TargetColor arguments with exceptions instead of sorting them
            // first or last.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            var tc = obj as TargetColor;
            if (tc == null)
            {
                throw new ArgumentException("Object is not a TargetColor.");
            }

            // Name and group are joined without a separator, so "Cyan"/"Lib" and "Cy"/"anLib" both
            // become "CyanLib" and compare as 0.
            var left = ColorName + ColorGroupName;
            var right = tc.ColorName + tc.ColorGroupName;
            // Ordinal comparison: case-sensitive and culture-independent, so "a" sorts after "Z".
            return string.Compare(left, right, StringComparison.Ordinal);
        }

        #endregion

        #region Public methods - Density Response

        /// <summary>
        /// Determines the response from this node's data combined with a default paper. Composite
        /// nodes need Color1 attached, because the paper's illuminant/observer and density status
        /// come from Color1's first entry.
        /// </summary>
        public void SetDeterminedDensityResponse()
        {
            var defaultPaper1 = CreateDefaultPaper();
            var cd = GetCombinedColor(defaultPaper1);
            DensityResponse = ColorLibIIIEx.DetermineDensityResponse(cd);
        }

        #endregion

        #region Public methods - ColorData

        public virtual TargetColor CreateDefaultPaper()
        {
            // A default paper matched to this color's illuminant/observer and density status,
            // taken from its own first ColorData or from Color1's.
            return CreateDefaultPaper(GetIllumObs(), GetDensityStatus());
        }

        public virtual ColorData GetCombinedColorWithDefaultPaper()
        {
            return GetCombinedColor(CreateDefaultPaper());
        }

        public virtual ColorData GetCombinedColor(TargetColor paperColor)
        {
            // Uses the first supported condition. If there is none, it falls back to
            // ColorimetricMeasurementCondition, which for composite types calls First() on that
            // same empty list and throws InvalidOperationException.
            var measCond = GetSupportedMeasurementConditions().Any()
                ? GetSupportedMeasurementConditions().First()
                : ColorimetricMeasurementCondition;
            return (new ColorCombiner(this, paperColor, GetIllumObs(),
                GetDensityStatus(), GetCalibrationSpaceType(), measCond).GetCombinedColorData());
        }

        public virtual ColorData GetCombinedColor(
            TargetColor paperColor,
            DeviceMeasurementCondition measurementCondition)
        {
            // Lets the caller choose the condition instead of taking the first supported one.
            return (new ColorCombiner(this, paperColor, GetIllumObs(),
                GetDensityStatus(), GetCalibrationSpaceType(), measurementCondition).GetCombinedColorData());
        }

        #endregion

        #region Public methods - EAttributeType

        public virtual EAttributeType[] GetValidAttributeTypes(
            IValidPrintContrast validPrintContrast,
            EStandardType jobStandardType)
        {
            // Without a specific delta E calculation, all four delta E attributes are offered.
            return GetValidAttributeTypes(EDeltaECalculation.DELTA_E_NOT_SPECIFIED, validPrintContrast, jobStandardType);
        }

        public EAttributeType[] GetValidAttributeTypes(
            EDeltaECalculation eDeltaECalculation,
            IValidPrintContrast validPrintContrast,
            EStandardType jobStandardType)
        {
            // Attributes are appended in a fixed order per type, and callers receive them in that
            // order.
            var arrList = new ArrayList();

            switch (ColorType)
            {
                case ColorBar.EPatchType.SOLID:
                    {
                        // Solid: density, hue error, grayness, the delta E entries, then L, a, b.
                        arrList.Add(EAttributeType.ATTRIBUTE_DENSITY);
                        arrList.Add(EAttributeType.ATTRIBUTE_HUE_ERROR);
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAYNESS);
                        AddValidDeltaECalculationsToList(eDeltaECalculation, ref arrList);
                        arrList.Add(EAttributeType.ATTRIBUTE_L);
                        arrList.Add(EAttributeType.ATTRIBUTE_A);
                        arrList.Add(EAttributeType.ATTRIBUTE_B);
                        break;
                    }

                case ColorBar.EPatchType.TINT:
                    {
                        arrList.Add(EAttributeType.ATTRIBUTE_DENSITY);
                        arrList.Add(EAttributeType.ATTRIBUTE_DOT_GAIN);
                        arrList.Add(EAttributeType.ATTRIBUTE_CTV);
                        // validPrintContrast is dereferenced only in this TINT branch, so a null
                        // argument matters only for tints.
                        if (validPrintContrast.IsValidPrintContrast(TintPercent1))
                        {
                            arrList.Add(EAttributeType.ATTRIBUTE_PRINT_CONTRAST);
                        }

                        // G7 neutral tint density is added only when the G7 utility accepts this
                        // tint as a neutral tint patch.
                        if (G7Utility.IsValidNeutralTintPatch(this))
                        {
                            arrList.Add(EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY);
                        }

                        break;
                    }

                case ColorBar.EPatchType.PAPER:
                    {
                        // Paper gets brightness instead of hue error and grayness.
                        arrList.Add(EAttributeType.ATTRIBUTE_DENSITY);
                        arrList.Add(EAttributeType.ATTRIBUTE_BRIGHTNESS);
                        AddValidDeltaECalculationsToList(eDeltaECalculation, ref arrList);
                        arrList.Add(EAttributeType.ATTRIBUTE_L);
                        arrList.Add(EAttributeType.ATTRIBUTE_A);
                        arrList.Add(EAttributeType.ATTRIBUTE_B);
                        break;
                    }

                case ColorBar.EPatchType.OVERPRINT:
                    {
                        arrList.Add(EAttributeType.ATTRIBUTE_DENSITY);
                        arrList.Add(EAttributeType.ATTRIBUTE_HUE_ERROR);
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAYNESS);
                        // Trapping appears only for two-ink overprints.
                        arrList.Add(EAttributeType.ATTRIBUTE_TRAPPING);
                        AddValidDeltaECalculationsToList(eDeltaECalculation, ref arrList);
                        arrList.Add(EAttributeType.ATTRIBUTE_L);
                        arrList.Add(EAttributeType.ATTRIBUTE_A);
                        arrList.Add(EAttributeType.ATTRIBUTE_B);
                        break;
                    }

                case ColorBar.EPatchType.GRAYSOLID:
                    {
                        // A three-ink GRAYSOLID overprint offers the same attributes as a solid.
                        arrList.Add(EAttributeType.ATTRIBUTE_DENSITY);
                        arrList.Add(EAttributeType.ATTRIBUTE_HUE_ERROR);
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAYNESS);
                        AddValidDeltaECalculationsToList(eDeltaECalculation, ref arrList);
                        arrList.Add(EAttributeType.ATTRIBUTE_L);
                        arrList.Add(EAttributeType.ATTRIBUTE_A);
                        arrList.Add(EAttributeType.ATTRIBUTE_B);
                        break;
                    }

                case ColorBar.EPatchType.GRAYTINT:
                    {
                        // Gray-balance tints get the overall gray balance plus one density per ink
                        // slot, instead of plain density.
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAY_BALANCE);
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1);
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2);
                        arrList.Add(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3);
                        AddValidDeltaECalculationsToList(eDeltaECalculation, ref arrList);
                        arrList.Add(EAttributeType.ATTRIBUTE_L);
                        arrList.Add(EAttributeType.ATTRIBUTE_A);
                        arrList.Add(EAttributeType.ATTRIBUTE_B);

                        // The following attributes are only used for G7 reports.
                        //
                        if (jobStandardType == EStandardType.G7 &&
                            IsG7GrayBalancePatch())
                        {
                            // Both G7 attributes come only when the job standard is G7 and the
                            // patch passes IsG7GrayBalancePatch.
                            arrList.Add(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY);
                            arrList.Add(EAttributeType.ATTRIBUTE_G7_DELTAE_AB);
                        }
                        break;
                    }
            }

            // Types with no case here, such as PAPER built oddly or any value allowed by the
            // public constructor, yield an empty array.
            return (EAttributeType[])arrList.ToArray(typeof(EAttributeType));
        }

        private bool IsG7GrayBalancePatch()
        {
            // NOTE: Gray Shadow Background is intentionally excluded. Its a non-printing patch.
            return G7Utility.IsGrayBalanceHighlightRange(this) ||
                G7Utility.IsGrayBalanceShadowContrast(this) ||
                G7Utility.IsGrayBalanceHighlightContrast(this);
        }

        private static void AddValidDeltaECalculationsToList(
            EDeltaECalculation eDeltaECalculation,
            ref ArrayList arrList)
        {
            // Not specified adds four attributes in the order CIE2000, CIE94, CMC, LAB; any other
            // value adds exactly one, mapped by AttributeTracker.
            if (eDeltaECalculation == EDeltaECalculation.DELTA_E_NOT_SPECIFIED)
            {
                arrList.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE2000);
                arrList.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE94);
                arrList.Add(EAttributeType.ATTRIBUTE_DELTAE_CMC);
                arrList.Add(EAttributeType.ATTRIBUTE_DELTAE_LAB);
            }
            else
            {
                arrList.Add(AttributeTracker.GetAttributeTypeForDeltaECalculation(eDeltaECalculation));
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Wraps a single entry in a new one-item list. A null entry throws.
        /// </summary>
        private void SetColorData(ColorData cd)
        {
            if (cd == null)
            {
                throw new ArgumentNullException("cd");
            }

            _colorData = new List<ColorData>() { cd };
        }

        /// <summary>
        /// Stores the caller's list reference directly; the IList factory overloads copy before
        /// calling this.
        /// </summary>
        private void SetColorData(List<ColorData> cd)
        {
            if (cd == null)
            {
                throw new ArgumentNullException("cd");
            }

            _colorData = cd;
        }

        private EIllumObs GetIllumObs()
        {
            if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
            {
                // Leaf nodes read their own first entry; composites read only Color1's first
                // entry, so Color2 and Color3 never influence the illuminant/observer chosen here.
                return ColorDataList.First().GetIllumObs();
            }

            return Color1.ColorDataList.First().GetIllumObs();
        }

        public virtual ECalSpaceType GetCalibrationSpaceType()
        {
            // Same source rule as GetIllumObs: the leaf's own first entry, or Color1's first entry
            // for composites.
            if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
            {
                return ColorDataList.First().GetCalibrationSpaceType();
            }

            return Color1.ColorDataList.First().GetCalibrationSpaceType();
        }

        public virtual DeviceMeasurementCondition ColorimetricMeasurementCondition
        {
            get
            {
                // Leaf nodes use their first data entry. Composites use the first condition that
                // all their inks share and throw InvalidOperationException if none is shared.
                if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
                    return ColorDataList.First().ColorimetricMeasurementCondition;
                else
                {
                    return GetSupportedMeasurementConditions().First();
                }
            }
        }

        public virtual DeviceMeasurementCondition DensitometricMeasurementCondition
        {
            get
            {
                // Densitometric counterpart: for composites it is the first shared densitometric
                // condition, which can differ from the colorimetric one.
                if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
                    return ColorDataList.First().DensitometricMeasurementCondition;
                else
                {
                    return GetSupportedDensitometricMeasurementConditions().First();
                }
            }
        }

        private EDensityStatus GetDensityStatus()
        {
            // Same rule as GetIllumObs: the first entry of the leaf itself or of Color1.
            if (ColorType == ColorBar.EPatchType.SOLID || ColorType == ColorBar.EPatchType.PAPER)
            {
                return ColorDataList.First().GetDensityStatus();
            }

            return Color1.ColorDataList.First().GetDensityStatus();
        }

        private void SetTargetColor(TargetColor tc, int iTargetColorNumber)
        {
            if (tc == null)
            {
                throw new ArgumentNullException("tc");
            }

            // Slots are 1-based; any number outside 1 to 3 throws ArgumentException. An existing
            // component in the slot is silently replaced.
            switch (iTargetColorNumber)
            {
                case 1:
                    _color1 = tc;
                    break;
                case 2:
                    _color2 = tc;
                    break;
                case 3:
                    _color3 = tc;
                    break;
                default:
                    throw new ArgumentException(string.Format("Invalid Target Color number [{0}].",
                        iTargetColorNumber));
            }
        }

        private void SetTint(int iTint, int iTintNumber)
        {
            // 0 and 100 are both accepted; 101 or -1 throw. The slot number is validated only
            // after the percentage.
            if (iTint < 0 || iTint > 100)
            {
                throw new ArgumentException(string.Format("Invalid Tint percent [{0}].", iTint));
            }

            switch (iTintNumber)
            {
                case 1:
                    _percent1 = iTint;
                    break;
                case 2:
                    _percent2 = iTint;
                    break;
                case 3:
                    _percent3 = iTint;
                    break;
                default:
                    throw new ArgumentException(string.Format("Invalid Tint number [{0}].", iTintNumber));
            }
        }

        public override bool Equals(object obj)
        {
            bool eq = true;
            var tc = obj as TargetColor;
            if (tc == null)
            {
                return false;
            }

            // Structural equality over name, group name, type, density response, data, components,
            // percentages and the standard type reported by the getter.
            eq &= _colorName.Equals(tc._colorName);
            eq &= ColorGroupName.Equals(tc.ColorGroupName);
            eq &= _colorType.Equals(tc._colorType);
            eq &= _eDensityResponse.Equals(tc._eDensityResponse);
            // Data lists are compared after sorting by colorimetric condition, so [M1, M0] equals
            // [M0, M1] when the entries match. Null equals only null.
            eq &= _colorData != null
                ? tc._colorData != null && _colorData.OrderBy(cd => cd.ColorimetricMeasurementCondition)
                    .SequenceEqual(tc._colorData.OrderBy(cd => cd.ColorimetricMeasurementCondition))
                : tc._colorData == null;
            // Components are compared recursively with Equals; a null slot matches only a null
            // slot.
            eq &= _color1?.Equals(tc._color1) ?? tc._color1 == null;
            eq &= _color2?.Equals(tc._color2) ?? tc._color2 == null;
            eq &= _color3?.Equals(tc._color3) ?? tc._color3 == null;
            eq &= _percent1 == tc._percent1;
            eq &= _percent2 == tc._percent2;
            eq &= _percent3 == tc._percent3;
            // Uses the StandardType property, so multi-ink colors compare their derived common
            // type, not the stored field.
            eq &= StandardType == tc.StandardType;

            return eq;
        }

        public override string ToString()
        {
            // Example output: TargetColor[Cyan][DefaultPaperLibrary].
            return "TargetColor[" + _colorName + "][" + ColorGroupName + "]";
        }

        #endregion

        /// <summary>
        /// Compares the names and signature colors.  Useful for complex target editors.
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual bool NameAndColorsEqual(TargetColor target)
        {
            if (target == null)
            {
                return false;
            }

            // Component colors are compared by reference (==), not with Equals, so two separately
            // built components with identical data count as different.
            var value = GetColorName() == target.GetColorName() &&
                        GetColorGroupName() == target.GetColorGroupName() &&
                        // These are the signature colors
                        _color1 == target._color1 &&
                        _color2 == target._color2 &&
                        _color3 == target._color3;

            return value;
        }
    }
}
