/*
 * Checks how FileWriterSVF.GetChannel maps a patch signature to a channel name through a
 * dictionary that holds a single cyan solid target.
 */
using System.Collections.Generic;
using NUnit.Framework;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorLibIII.TargetColors;
using ATSIICore.OutputGenerator;
using ATSIICore.Targets;
using ColorBar;

namespace ATSIICore.Tests.Fixtures
{
    [TestFixture]
    public class PatchSignatureTests
    {
        // A patch's target colour is looked up by a signature made anew from the patch's values (SVF channel column).
        [Test]
        public void SvfChannel_FindsTheTargetByAnEqualSignatureOnly()
        {
            var colorData = new List<ColorData>
            {
                new ColorData(new CIELABCOORD(55, -37, -50), EIllumObs.D50_2, EDensityStatus.T, ECalSpaceType.XRGA)
            };
            TargetColor cyan = TargetColor.CreateSolid("Cyan", new TemplateColorGroup { Name = "Process" }, 0, null,
                colorData, EDensityResponse.Cyan);
            // The key is one signature instance, and the lookups below pass new instances.
            var targetColorMap = new Dictionary<TPatchSignature, TargetColor>
            {
                { new TPatchSignature(EPatchType.SOLID, 2, -1, -1, 100, -1, -1), cyan }
            };

            // An equal but separate signature finds cyan as "C", so TPatchSignature keys compare
            // by value. Changing only the second argument from 2 to 3 gives "--".
            Assert.AreEqual("C", FileWriterSVF.GetChannel(targetColorMap, new TPatchSignature(EPatchType.SOLID, 2, -1, -1, 100, -1, -1)));
            Assert.AreEqual("--", FileWriterSVF.GetChannel(targetColorMap, new TPatchSignature(EPatchType.SOLID, 3, -1, -1, 100, -1, -1)));
        }
    }
}
