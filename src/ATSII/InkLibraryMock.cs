/*
 * Builds a fixed set of twelve Ink objects from hard-coded data, so callers can work with an ink
 * library without loading one. GetInks fills a twelve-slot array in order. For each ink it first
 * constructs a ColorData from a literal array of doubles plus fixed settings. It then wraps that
 * single ColorData in an Ink together with a name, a shared color group and a density response. No
 * field is read or written, and each call constructs its objects anew.
 */
using ATSIICore;
using ATSIICore.Inks;
using AlraLio.ColorEnumerations;

namespace ATSII
{
    public class InkLibraryMock
    {
        /// <summary>
        /// Returns the inks in a fixed order at indices 0 to 11: BrandPink, BrandSilver, BrandGold,
        /// BrandPurple, Yellow, Magenta, Cyan, White, DarkCyan, Black, Green, Orange. Callers that
        /// pick an ink by index depend on this order, and inserting one in the middle shifts the
        /// index of every later ink.
        /// </summary>
        public static Ink[] GetInks()
        {
            // The length must match the assignments below. Every slot from 0 to 11 is filled, so
            // no element is left null. Adding a thirteenth ink without raising this size throws
            // IndexOutOfRangeException at its assignment.
            Ink[] inks = new Ink[12];

            // One group instance is created per call and passed to all twelve inks, so within one
            // call they are all given the same TemplateColorGroup object rather than separate
            // ones.
            TemplateColorGroup grp = new TemplateColorGroup()
            {
                Name = "DefaultLibrary"
            };

            // The 31 here is an explicit array length, so the compiler rejects this literal if a
            // value is added or removed. The other arrays below take their length from their
            // literals. The seven trailing arguments are EIllumObs.eD50_2DEG,
            // EDensityStatus.eUnknown, ECalSpaceType.UNKNOWN, then null, 0, null, null, and they
            // are the same for all twelve ColorData objects in this method.
            ColorData pinkDryHiSpecCdata =
                new ColorData(new double[31] { 29.87, 38.19, 44.21, 46.9, 47.1, 44.99, 40.4, 34.38, 24.33, 17.19, 11.67, 7.89, 5.39, 3.6, 3.58, 4.2, 6.87, 12.22, 23.8, 51.78, 80.28, 91.69, 94.43, 92.98, 89.66, 88.26, 87.23, 86.08, 84.96, 83.98, 83.13 },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // Each Ink here takes one ColorData wrapped in a single-element array, with 0 and null
            // as the third and fourth arguments and EStandardType.NONE last; only the name, the
            // values and the density response differ between inks. This one uses eResponseM, as do
            // BrandPurple and Magenta.
            inks[0] =
                new Ink(
                "BrandPink",
                grp,
                0,
                null,
                AlraLio.ColorEnumerations.EDensityResponse.eResponseM,
                new ColorData[] { pinkDryHiSpecCdata }, ATSIICore.Targets.EStandardType.NONE);

            // This literal has no explicit length. Its values rise from 22.65 to 26.5 over the
            // first five entries and then drift down to 24.59, so it is nearly flat compared with
            // the pink array.
            ColorData silverCdata =
                new ColorData(
                    new double[] { 22.65, 24.32, 25.79, 26.43, 26.5, 26.35, 26.24, 26.18, 26.2, 26.19, 26.13, 26.08, 25.99, 25.82, 25.88, 25.78, 25.64, 25.59, 25.59, 25.59, 25.58, 25.52, 25.43, 25.33, 25.24, 25.19, 25.14, 25.01, 24.85, 24.72, 24.59 },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // BrandSilver uses eResponseStatusE, shared with White and Black.
            inks[1] =
                new Ink(
                    "BrandSilver",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseStatusE,
                    new ColorData[] { silverCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The values climb steadily from 6.64 to 24.88, apart from one small dip to 6.61 at
            // the second entry.
            ColorData goldCdata =
                new ColorData(
                    new double[] { 6.64, 6.61, 6.81, 7.14, 7.45, 7.98, 8.61, 9.26, 10.38, 11.16, 12.33, 13.38, 14.32, 15.23, 16.2, 17.16, 18.16, 19.37, 20.54, 21.36, 21.99, 22.48, 22.87, 23.19, 23.48, 23.81, 24.11, 24.32, 24.49, 24.68, 24.88 },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // BrandGold uses eResponseA, as do Yellow, Green and Orange, so four of the twelve
            // inks share this response.
            inks[2] =
                new Ink(
                    "BrandGold",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseA,
                    new ColorData[] { goldCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The values peak at 12.68 at the fifth entry, fall to a minimum of 0.91 at the
            // seventeenth, and end at 4.28.
            ColorData purpleCdata =
                new ColorData(
                    new double[] { 5.96, 8.5, 10.77, 11.97, 12.68, 12.33, 10.89, 8.99, 6.51, 4.93, 3.49, 2.42, 1.71, 1.28, 1.07, 0.94, 0.91, 0.97, 1.12, 1.37, 1.62, 1.7, 1.78, 1.94, 2.26, 2.92, 3.64, 4.19, 4.53, 4.54, 4.28 },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // BrandPurple repeats the eResponseM used by BrandPink.
            inks[3] =
                new Ink(
                    "BrandPurple",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseM,
                    new ColorData[] { purpleCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // This literal is written one value per line but is built the same way as the
            // single-line arrays. Its values stay under 14 for the first nine entries, jump past
            // 48 by the eleventh, and level off near 76 to 81.
            ColorData yellowCdata =
                new ColorData(
                    new double[] {
                        3.63 ,
                        3.34 ,
                        3.33 ,
                        3.46 ,
                        3.73 ,
                        4.65 ,
                        5.56 ,
                        8.74 ,
                        13.44 ,
                        27.42 ,
                        48.03 ,
                        63.89 ,
                        73.97 ,
                        77.26 ,
                        77.08 ,
                        76.58 ,
                        76.15 ,
                        76.47 ,
                        76.99 ,
                        77.32 ,
                        77.71 ,
                        78.41 ,
                        78.98 ,
                        78.88 ,
                        78.66 ,
                        78.7 ,
                        78.98 ,
                        79.76 ,
                        80.57 ,
                        80.99 ,
                        81.14
                    },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // From this slot to index 11 the names carry no "Brand" prefix.
            inks[4] =
                new Ink(
                    "Yellow",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseA,
                    new ColorData[] { yellowCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The values reach 33.63 at the fourth entry, fall to a minimum of 4.14 at the
            // sixteenth, then climb to their highest value, 79.26, at the end.
            ColorData magentaCdata =
                new ColorData(
                    new double[] {
                        21.44 ,
                        28.24 ,
                        33.52 ,
                        33.63 ,
                        30.99 ,
                        24.85 ,
                        21.43 ,
                        16.39 ,
                        12.89 ,
                        10.5 ,
                        8.43 ,
                        6.34 ,
                        4.85 ,
                        4.56 ,
                        4.57 ,
                        4.14 ,
                        4.59 ,
                        7.07 ,
                        13.45 ,
                        28.17 ,
                        44.69 ,
                        57.83 ,
                        67.86 ,
                        72.37 ,
                        74.21 ,
                        75.34 ,
                        75.96 ,
                        77.17 ,
                        78.27 ,
                        78.93 ,
                        79.26
                    },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // Magenta is the third and last ink using eResponseM.
            inks[5] =
                new Ink(
                    "Magenta",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseM,
                    new ColorData[] { magentaCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The uneven indentation of the arguments below has no effect on the call. The values
            // peak at 66.61 at the eighth entry and fall to a minimum of 7.65 at the twenty-third.
            ColorData cyanCdata =
                new ColorData(
                    new double[] { 24.7, 35.45, 45.69, 55.35, 60.93, 65.6, 66.16, 66.61, 65.27, 64.66, 61.21, 56.48, 50.04, 41.48, 32.46, 23.87, 16.7, 12.84, 10.66, 9.11, 8.24, 7.77, 7.65, 7.71, 8.05, 8.9, 9.7, 9.91, 9.75, 9.29, 8.5 },
                        AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                        AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // Cyan uses eResponseSquareBrackets, shared only with DarkCyan at index 8.
            inks[6] =
                new Ink(
                    "Cyan",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseSquareBrackets,
                    new ColorData[] { cyanCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The values start at 55.37 and rise over the first four entries; from the fifth entry
            // on they stay between 85.87 and 86.9.
            ColorData whiteCdata =
                new ColorData(
                    new double[] { 55.37, 70.11, 81.37, 85.51, 86.54, 86.47, 86.3, 86.36, 86.15, 86.08, 86.41, 86.47, 86.38, 86.32, 86.07, 85.95, 85.9, 85.87, 85.87, 85.92, 85.99, 86.06, 86.12, 86.2, 86.31, 86.53, 86.75, 86.8, 86.79, 86.84, 86.9 },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // White is the second of the three inks using eResponseStatusE.
            inks[7] =
                new Ink(
                    "White",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseStatusE,
                    new ColorData[] { whiteCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The literal 41 below is an int and is converted implicitly to double, so writing it
            // without a decimal point is valid in this array. The values peak at that 41 at the
            // sixth entry and drop below 1 around the twentieth.
            ColorData darkCyanCdata =
                new ColorData(
                new double[] {
                    16.34 ,
                    24.41 ,
                    29.92 ,
                    34.87 ,
                    39.26 ,
                    41 ,
                    40.01 ,
                    36.96 ,
                    31.11 ,
                    26.43 ,
                    20.78 ,
                    15.9 ,
                    11.84 ,
                    8.46 ,
                    5.73 ,
                    3.71 ,
                    2.32 ,
                    1.53 ,
                    1.14 ,
                    0.93 ,
                    0.85 ,
                    0.84 ,
                    0.89 ,
                    0.94 ,
                    1.06 ,
                    1.35 ,
                    1.65 ,
                    1.85 ,
                    1.93 ,
                    1.84 ,
                    1.61
                },
                AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // DarkCyan is the second and last ink using eResponseSquareBrackets.
            inks[8] =
                new Ink(
                    "DarkCyan",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseSquareBrackets,
                    new ColorData[] { darkCyanCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // All values lie between 2.4 and 3.54, the lowest and flattest set in this method. The
            // int literal 3 is converted to double like any other entry.
            ColorData blackCdata =
                new ColorData(
                    new double[] { 2.65, 2.46, 2.43, 2.53, 2.67, 2.94, 3.07, 3.25, 3.32, 3.46, 3.34, 3.1, 2.89, 2.86, 2.71, 2.51, 2.4, 2.65, 2.94, 3.02, 3, 2.89, 2.79, 2.83, 2.96, 3.24, 3.49, 3.54, 3.47, 3.33, 3.12 },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // Black is the third ink using eResponseStatusE, after BrandSilver and White.
            inks[9] =
                new Ink(
                    "Black",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseStatusE,
                    new ColorData[] { blackCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The values peak at 55.45 at the twelfth entry and settle near 18.5 to 22 towards the
            // end. The int literal 22 is converted implicitly to double.
            ColorData greenCdata =
                new ColorData(
                    new double[] {
                        3.43 ,
                        4.27 ,
                        5.59 ,
                        6.51 ,
                        7.81 ,
                        9.14 ,
                        10.97 ,
                        14.37 ,
                        23.67 ,
                        34.17 ,
                        48.53 ,
                        55.45 ,
                        55.42 ,
                        50.01 ,
                        43.33 ,
                        35.95 ,
                        29.07 ,
                        24.52 ,
                        21.63 ,
                        19.95 ,
                        19.11 ,
                        18.61 ,
                        18.51 ,
                        18.78 ,
                        19.44 ,
                        20.77 ,
                        22 ,
                        22.24 ,
                        21.9 ,
                        21.35 ,
                        20.57
                    },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // Green is the third of the four inks using eResponseA.
            inks[10] =
                new Ink(
                    "Green",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseA,
                    new ColorData[] { greenCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The values rise to 26.3 at the twelfth entry, dip to 23.64 at the sixteenth, then
            // climb steadily to 83.28 at the end.
            ColorData orangeCdata =
                new ColorData(
                    new double[] {
                        3.36 ,
                        4.04 ,
                        5.14 ,
                        5.55 ,
                        6.16 ,
                        6.77 ,
                        7.81 ,
                        9.45 ,
                        14.34 ,
                        19.64 ,
                        25.29 ,
                        26.3 ,
                        25.02 ,
                        24.31 ,
                        24.68 ,
                        23.64 ,
                        23.74 ,
                        28.75 ,
                        37.39 ,
                        49.93 ,
                        62.52 ,
                        70.45 ,
                        75.49 ,
                        78.16 ,
                        79.49 ,
                        80.92 ,
                        81.97 ,
                        82.45 ,
                        82.66 ,
                        82.96 ,
                        83.28
                    },
                    AlraLio.ColorEnumerations.EIllumObs.eD50_2DEG,
                    AlraLio.ColorEnumerations.EDensityStatus.eUnknown,
                    ECalSpaceType.UNKNOWN,
                    null,
                    0,
                    null,
                    null);

            // Orange fills index 11, the last slot the twelve-element array allows.
            inks[11] =
                new Ink(
                    "Orange",
                    grp,
                    0,
                    null,
                    AlraLio.ColorEnumerations.EDensityResponse.eResponseA,
                    new ColorData[] { orangeCdata }, ATSIICore.Targets.EStandardType.NONE
                    );

            // The method keeps no reference to the array after returning it.
            return inks;
        }


    }
}
