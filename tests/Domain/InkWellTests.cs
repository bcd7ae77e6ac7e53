/*
 * Tests ink wells that start from InkWellsMock's layout, where the first test shows cyan in well
 * 2, magenta in 3 and green in 6. The first test diffs an ink-well set against a changed copy into
 * change instructions. The second sets one key's status across wells in InkWellKeyStatusTracker.
 * The third swaps an ink into another well and reads the turned-on wells back.
 */
using System.Collections;
using System.Linq;
using ATSIICore.Inks;
using NUnit.Framework;

namespace ATSIICore.Tests.Domain
{
    /// <summary>The instructions that turn one set of ink wells into another.</summary>
    [TestFixture]
    public class InkWellTests
    {
        [Test]
        public void Generate_CyanAndMagentaSwappedGreenRemoved_UpdatesBothAndDeletesGreen()
        {
            InkWellsInterface original = new InkWellsMock();
            // Generate compares the two sets, so the swap and removal must reach only the copy; if
            // they also changed the original, there would be no difference to report.
            InkWellsInterface changed = (InkWellsInterface)original.Clone();
            changed.SwapInk(2, 3);
            changed.RemoveInk(6);

            // Each instruction becomes "colour action from>to", so the whole result compares as
            // one array in the order the generator returns it.
            string[] arrInstructions = new InkWellChangeInstructionGenerator().Generate(original, changed).Cast<TInkWellChangeInstruction>()
                .Select(i => i.OriginalColorKey.ColorName + " " + i.InkWellAction + " " + i.OriginalInkWellNumber + ">" + i.FinalInkWellNumber).ToArray();

            // The swapped inks come out as two UPDATEs with their wells exchanged, and the removed
            // green is a DELETE whose final well is -1.
            Assert.AreEqual(new[] { "Cyan UPDATE 2>3", "Magenta UPDATE 3>2", "Green DELETE 6>-1" }, arrInstructions);
        }

        [Test]
        public void SetAllInksEnabled_KeyTwelveDisabled_SetsEveryWellFromOneToSixteen()
        {
            // IsEnabled takes the well first and the key second, so the asserts below read key 12
            // in wells 1 and 16.
            InkWellKeyStatusTracker tracker = new InkWellKeyStatusTracker(20, new InkWellsMock());

            tracker.SetAllInksEnabled(12, EPatchManagedStatus.Disabled);

            Assert.AreEqual(EPatchManagedStatus.Disabled, tracker.IsEnabled(1, 12));
            Assert.AreEqual(EPatchManagedStatus.Disabled, tracker.IsEnabled(16, 12));
        }

        [Test]
        public void SwapInk_GreenIntoEmptyWellSeven_ListsGreenInWellSeven()
        {
            InkWellsInterface inkWells = new InkWellsMock();

            inkWells.SwapInk(6, 7);

            // The list's keys run one below the well numbers: well 7 is found under key 6, and key
            // 5 (well 6) is gone once green has left it.
            SortedList turnedOn = inkWells.GetAllTurnedOnInkWellsAndUniqueNames();
            Assert.AreEqual(inkWells.GetInk(7).InkUniqueName, turnedOn[6]);
            Assert.IsFalse(turnedOn.ContainsKey(5));
        }
    }
}
