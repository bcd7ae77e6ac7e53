/*
 * NUnit tests for CapricornPaperInfoHolder. They cover whether it reports holding paper info after
 * each constructor or SetPaperInfo, and that two holders compare equal exactly when both are empty
 * or both hold equal TCapricornPaperInfo values.
 */
using NUnit.Framework;

namespace ATSIICore.CapricornPaperInfo
{
    [TestFixture]
    public class TestCapricornPaperInfoHolder
    {
        [Test]
        public void test_defaultConstructor()
        {
            CapricornPaperInfoHolder paperInfoHolder = new CapricornPaperInfoHolder();
            Assert.IsFalse(paperInfoHolder.HasPaperInfo());
        }

        [Test]
        public void test_constructorWithPaperInfo()
        {
            CapricornPaperInfoHolder paperInfoHolder = null;
            // A default struct bypasses the length checks and still counts as paper info once
            // handed to the holder.
            TCapricornPaperInfo paperInfo = new TCapricornPaperInfo();
            paperInfoHolder = new CapricornPaperInfoHolder(paperInfo);
            Assert.IsTrue(paperInfoHolder.HasPaperInfo());
            Assert.AreEqual(paperInfo, paperInfoHolder.PaperInfo);
        }

        [Test]
        public void test_setPaperInfo()
        {
            CapricornPaperInfoHolder paperInfoHolder = new CapricornPaperInfoHolder();
            Assert.IsFalse(paperInfoHolder.HasPaperInfo());
            TCapricornPaperInfo paperInfo = new TCapricornPaperInfo();
            paperInfoHolder.SetPaperInfo(paperInfo);
            Assert.IsTrue(paperInfoHolder.HasPaperInfo());
            Assert.AreEqual(paperInfo, paperInfoHolder.PaperInfo);
        }

        [Test]
        public void test_equals()
        {
            CapricornPaperInfoHolder paperInfoHolder_A = new CapricornPaperInfoHolder();
            CapricornPaperInfoHolder paperInfoHolder_B = new CapricornPaperInfoHolder();
            // Two empty holders are equal. Holding info versus holding none makes them unequal.
            Assert.IsTrue(paperInfoHolder_A.Equals(paperInfoHolder_B));
            paperInfoHolder_A.SetPaperInfo(new TCapricornPaperInfo());
            Assert.IsFalse(paperInfoHolder_A.Equals(paperInfoHolder_B));
            paperInfoHolder_B.SetPaperInfo(new TCapricornPaperInfo());
            Assert.IsTrue(paperInfoHolder_A.Equals(paperInfoHolder_B));
            // Changing a single scalar field is enough to make the holders unequal again.
            paperInfoHolder_A.SetPaperInfo(new TCapricornPaperInfo() {PaperWidebandGreenLEDData = 9.99});
            Assert.IsFalse(paperInfoHolder_A.Equals(paperInfoHolder_B));
        }
    }
}
