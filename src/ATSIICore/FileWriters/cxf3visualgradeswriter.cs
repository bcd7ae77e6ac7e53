/*
 * Adds grading tags to a CxF3 colour file in place: it loads the file at the path, tags its
 * "Trial" objects with results from the matching VisualScore entries, and writes it back to the
 * same path. A Trial object's SheetNumber tag is used directly as an index into the scores list.
 * Ink count and ink names come from the first score only. The registration pass runs first; then
 * each Trial object on a listed sheet gets its visual defect and barcode tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ATSIICore.FileWriters
{
    public class Cxf3VisualGradesWriter
    {
        public static void WriteVisualGradesToCxF(string cxfFilepath, List<VisualScore> scores)
            {
            com.colorexchangeformat.v3.CxF cxc = new com.colorexchangeformat.v3.CxF();
            cxc.loadFile(cxfFilepath);
            com.colorexchangeformat.v3.ObjectCollection oc = cxc.Resources.ObjectCollection;

            var numSheets = scores.Count;
            var numColorObjects = oc.size_Object();
            // An empty scores list throws here, before anything is written.
            var numInks = scores.First().numInks;

            for (int inkNum = 0; inkNum < numInks; inkNum++)
            {
                for (int sheetNum = 0; sheetNum < numSheets; sheetNum++)
                {
                    for (uint objectNum = 0; objectNum < numColorObjects; objectNum++)
                    {
                        com.colorexchangeformat.v3.Object ocObject = oc.get_Object(objectNum);
                        // ObjectType is tested first, so only Trial objects need a SheetNumber
                        // tag. A Trial object without one throws, and the file is left unwritten.
                        if (ocObject.ObjectType == "Trial" && ColorObjectSheetNumber(ocObject) == sheetNum &&
                            (IsSolid(scores, ocObject, inkNum) || IsTintForThisInk(scores, ocObject, inkNum)))
                        {
                            // Sheet number n reads scores[n], so a SheetNumber of count or more
                            // never matches any loop value and that object is skipped.
                            var score = scores[sheetNum];
                            var grade = score.inkScore[inkNum];
                            CxF3ScorecardWriter.AddTagToCollection(ocObject.get_TagCollection(0), "REGISTRATION_GRADE", grade.ToString());
                        }
                    }
                }
            }

            for (int sheetNum = 0; sheetNum < numSheets; sheetNum++)
            {
                for (uint objectNum = 0; objectNum < numColorObjects; objectNum++)
                {
                    com.colorexchangeformat.v3.Object ocObject = oc.get_Object(objectNum);
                    if (ocObject.ObjectType == "Trial" && ColorObjectSheetNumber(ocObject) == sheetNum)
                    {
                        var score = scores[sheetNum];
                        var tagCollection = ocObject.get_TagCollection(0);
                        var str = BuildVisualDefectsString(score);
                        CxF3ScorecardWriter.AddTagToCollection(tagCollection, "VISUAL_DEFECTS", str);
                        // The defect array needs at least 14 entries. Index 13 is left out of the
                        // defect string and only adds this empty tag.
                        if (score.defect[13])
                        {
                            CxF3ScorecardWriter.AddTagToCollection(tagCollection, "DEFECTS_OTHER", "");
                        }
                        CxF3ScorecardWriter.AddTagToCollection(tagCollection, "VISUAL_BARCODE", score.barcodeQuality + ";");
                    }
                }
            }

            // Overwrites the source file.
            cxc.writeFile(cxfFilepath);
        }

        private static bool IsTintForThisInk(List<VisualScore> scores, com.colorexchangeformat.v3.Object ocObject,
                                      int inkNum)
        {
            // The object name must begin with the full ink name, including its bracketed suffix.
            // For example, ink "Red (1)" matches "Red (1) 50%" if that object's XR_TINTLEVEL is
            // 50.
            return ocObject.Name.StartsWith(scores[0].inkName[inkNum]) && IsTint(ocObject);
        }

        private static bool IsSolid(List<VisualScore> scores, com.colorexchangeformat.v3.Object ocObject,
                                    int inkNum)
        {
            var inkName = scores[0].inkName[inkNum];
            // Text from the last '(' onward is dropped, so "Red (1)" needs an object named exactly
            // "Red " with its trailing space. A name with no '(' gives -1, and Remove then throws.
            var parenIndex = scores[0].inkName[inkNum].LastIndexOf('(');
            var colorName = inkName.Remove(parenIndex);
            return ocObject.Name == colorName;
        }

        private static int ColorObjectSheetNumber(com.colorexchangeformat.v3.Object ocObject)
        {
            var tagCollection = ocObject.get_TagCollection(0u);
            var tagCount = tagCollection.size_Tag();
            for (uint i = 0; i < tagCount; i++)
            {
                com.colorexchangeformat.v3.Tag tag = tagCollection.get_Tag(i);
                // The first SheetNumber tag wins. A non-numeric value makes int.Parse throw.
                if (tag.Name == "SheetNumber")
                    return int.Parse(tag.Value);
            }
            throw new ApplicationException("valid sheet number not found");
        }

        private static bool IsTint(com.colorexchangeformat.v3.Object ocObject)
        {
            var tagCollection = ocObject.get_TagCollection(0u);
            var tagCount = tagCollection.size_Tag();
            for (uint i = 0; i < tagCount; i++)
            {
                com.colorexchangeformat.v3.Tag tag = tagCollection.get_Tag(i);
                if (tag.Name == "XR_TINTLEVEL")
                {
                    int tintLevel = int.Parse(tag.Value);
                    // Both bounds are exclusive, so levels 0 and 100 do not count as tints. An
                    // object with no XR_TINTLEVEL tag is never a tint.
                    return (tintLevel > 0 && tintLevel < 100);
                }
            }

            return false;
        }

        private static string BuildVisualDefectsString(VisualScore score)
        {
            // Builds the clarity score, a ';', then one comma-terminated name per set flag in
            // index order. For example, score 3 with flags 1 and 7 set gives
            // "3;PINHOLES,STREAKS,", keeping the trailing comma.
            string catString = score.printClarityScore + ";";
            if (score.defect[0] == true) // Dirt
                catString += "DIRT,";
            if (score.defect[1] == true) // Pinholes
                catString += "PINHOLES,";
            if (score.defect[2] == true) // Wrinkling
                catString += "WRINKLING,";
            if (score.defect[3] == true) // Drying
                catString += "DRYING,";
            if (score.defect[4] == true) // Filling
                catString += "FILLING,";
            if (score.defect[5] == true) // Moire
                catString += "MOIRE,";
            if (score.defect[6] == true) // Dots
                catString += "DOTS,";
            if (score.defect[7] == true) // Streaks
                catString += "STREAKS,";
            if (score.defect[8] == true) // Impression
                catString += "IMPRESSION,";
            if (score.defect[9] == true) // Ghosting
                catString += "GHOSTING,";
            if (score.defect[10] == true) // Strikethrough
                catString += "STRIKETHROUGH,";
            if (score.defect[11] == true) // Striping
                catString += "STRIPING,";
            if (score.defect[12] == true) // Bouncing
                catString += "BOUNCING,";
            return catString;
        }
    }
}
