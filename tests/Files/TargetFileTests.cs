/*
 * Covers target files and target conversion. Two tests write a paper target with TargetSerializer
 * and read it back, once normally and once while another stream holds the file open for reading.
 * The third builds a paper target in the FormerXR calibration space and runs
 * ImportTargetColorDataConverter with XRGASystem as the current space and XRToXRGA as the spectral
 * transform. It then checks both the reflectances and the Lab targets derived from them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AlraLio.ColorEnumerations;
using ATSIICore.Data;
using ATSIICore.Targets;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class TargetFileTests
    {
        [Test]
        public void PaperTarget_IsExportedAsDataContractXmlAndImportedBack()
        {
            // The 31 reflectances run from 80 at index 0 up to 80 + 30 × 0.3 = 89 at index 30, so
            // any reordering or rounding in the round trip would show.
            double[] refls = new double[31];
            for (int i = 0; i < refls.Length; i++)
            {
                refls[i] = 80 + i * 0.3;
            }
            TargetColor paperColor = new TargetColor(new List<ColorData> { new ColorData(refls, EIllumObs.eD50_TwoDegrees, EDensityStatus.eStatusT,
                ECalSpaceType.XRGA, DeviceMeasurementCondition.M1) }, null, null, null, null, "Coated paper", EPatchType.PAPER,
                EDensityResponse.eDR_Visual, 0, 0, 0, EStandardType.NONE);
            string strFile = Path.Combine(Path.GetDirectoryName(FilesTestData.CopyToNewFolder("ColorBar.ini")), "paper.xml");
            TargetSerializer<Target, object> serializer = new TargetSerializer<Target, object>(null);

            serializer.Serialize(Target.CreateTargetPaper(paperColor, EDeltaECalculation.CIE_2000), strFile);
            TargetPaper imported = (TargetPaper)serializer.Deserialize(strFile);

            // The XML root is named TargetPaper, the concrete type that the cast after Deserialize
            // relies on.
            Assert.AreEqual("TargetPaper", XDocument.Load(strFile).Root.Name.LocalName);
            Assert.AreEqual("Coated paper", imported.TargetColor.ColorName);
            // L is compared within 1e-9, while the reflectances below must match exactly.
            Assert.AreEqual(paperColor.ColorDataList[0].GetLab().L, imported.TargetColor.ColorDataList[0].GetLab().L, 1e-9);
            CollectionAssert.AreEqual(refls, imported.TargetColor.ColorDataList[0].GetRefls());
        }

        [Test]
        public void PaperTarget_OpenForReadingElsewhere_IsImported()
        {
            TargetColor paperColor = new TargetColor(new List<ColorData> { new ColorData(Enumerable.Repeat(90.0, 31).ToArray(), EIllumObs.eD50_TwoDegrees,
                EDensityStatus.eStatusT, ECalSpaceType.XRGA, DeviceMeasurementCondition.M1) }, null, null, null, null, "Coated paper", EPatchType.PAPER,
                EDensityResponse.eDR_Visual, 0, 0, 0, EStandardType.NONE);
            string strFile = Path.Combine(Path.GetDirectoryName(FilesTestData.CopyToNewFolder("ColorBar.ini")), "paper.xml");
            TargetSerializer<Target, object> serializer = new TargetSerializer<Target, object>(null);
            serializer.Serialize(Target.CreateTargetPaper(paperColor, EDeltaECalculation.CIE_2000), strFile);

            // This stream lets other handles only read (FileShare.Read). Deserialize therefore
            // succeeds only if it opens the file without asking for write access and with a share
            // mode that admits the reader already there.
            using (new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.AreEqual("Coated paper", ((TargetPaper)serializer.Deserialize(strFile)).TargetColor.ColorName);
            }
        }

        /// <summary>
        /// Reports XRGA as the current calibration space on every call, which makes a FormerXR
        /// target count as needing conversion.
        /// </summary>
        private class XRGASystem : ICurrentSystemCalSpaceType
        {
            public ECalSpaceType CurrentCalSpace
            {
                get { return ECalSpaceType.XRGA; }
            }
        }

        // former XR reflectances read 2 % lower in XRGA
        private class XRToXRGA : AlraLio.ColorMath.IXRCalSpaceTransform
        {
            /// <summary>
            /// Ignores the source space, the target space and the polarisation flag, and returns a
            /// new array with each value scaled by 0.98.
            /// </summary>
            public double[] TransformSpectralData(double[] dRefls, ECalSpaceType fromCalSpace, ECalSpaceType toCalSpace, bool bPolarized)
            {
                return System.Array.ConvertAll(dRefls, d => d * 0.98);
            }
        }

        [Test]
        public void ImportedFormerXRPaperTarget_IsConvertedToXRGAWithItsLabTargets()
        {
            ColorData paper = new ColorData(Enumerable.Repeat(90.0, 31).ToArray(), EIllumObs.eD50_TwoDegrees, EDensityStatus.eStatusT,
                ECalSpaceType.FormerXR, DeviceMeasurementCondition.M1);
            TargetPaper target = Target.CreateTargetPaper(new TargetColor(new List<ColorData> { paper }, null, null, null, null, "Uncoated",
                EPatchType.PAPER, EDensityResponse.eDR_Visual, 0, 0, 0, EStandardType.NONE), EDeltaECalculation.CIE_2000);
            // The converter gets XRGASystem for the current space and XRToXRGA for the spectral
            // step; its third argument is null.
            ImportTargetColorDataConverter converter = new ImportTargetColorDataConverter(new XRGASystem(), new XRToXRGA(), null);

            Assert.IsTrue(converter.DoesTargetNeedCalStandardTypeConversion(target));
            converter.ConvertTargetToXRGA(target);

            Assert.IsFalse(converter.DoesTargetNeedCalStandardTypeConversion(target));
            // Every input reflectance is 90, so index 15 becomes 90 × 0.98 = 88.2.
            Assert.AreEqual(88.2, target.TargetColor.ColorData.GetRefls()[15], 1e-9);
            // The L target in the tolerance data must follow the converted colour's Lab, so
            // conversion recomputes the targets instead of keeping the FormerXR ones.
            Assert.AreEqual(target.TargetColor.ColorData.GetLab().L, target.GetTarTolData(target.TargetColor, EAttributeType.ATTRIBUTE_L)[0].Target, 0.001);
        }
    }
}
