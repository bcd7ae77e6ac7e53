/*
 * NUnit checks for AttributeToFieldMapper, which turns an attribute type into database field text.
 * GetActualFieldName is expected to give just the measured-value column, while GetAllFieldNames
 * gives an ordered array of five entries: the measured value, then the ok target, tt target,
 * action tolerance and control tolerance columns for that attribute. Gray balance and density are
 * compared because the first entry differs between them.
 */
using NUnit.Framework;

namespace ATSIICore.Report
{
    [TestFixture]
    public class TestAttributeToFieldMapper
    {
        private AttributeToFieldMapper _attributeToFieldMapper;

        [SetUp]
        public void SetUp()
        {
            // A fresh mapper per test keeps any state from carrying over between cases.
            _attributeToFieldMapper = new AttributeToFieldMapper();
        }

        [Test]
        public void Test_GetActualFieldName_GrayBalance()
        {
            Assert.AreEqual("zaGrayBalance", _attributeToFieldMapper.GetActualFieldName(
                    EAttributeType.ATTRIBUTE_GRAY_BALANCE));
        }

        [Test]
        public void Test_GetActualFieldName_Density()
        {
            Assert.AreEqual("zaDensity", _attributeToFieldMapper.GetActualFieldName(
                    EAttributeType.ATTRIBUTE_DENSITY));
        }

        [Test]
        public void Test_GetAllFieldNames_GrayBalance()
        {
            string[] values = _attributeToFieldMapper.GetAllFieldNames(
                EAttributeType.ATTRIBUTE_GRAY_BALANCE);

            // For gray balance, entry 0 is a SQL CASE expression: it yields 0 when shState is 1
            // and zaGrayBalance is not null, otherwise the stored value. The AS alias keeps the
            // result column named zaGrayBalance.
            Assert.AreEqual(
                "CASE WHEN shState = 1 AND zaGrayBalance IS NOT NULL THEN 0 ELSE zaGrayBalance END AS zaGrayBalance",
                values[0]);

            Assert.AreEqual("okTargetGrayBalance", values[1]);
            Assert.AreEqual("ttTargetGrayBalance", values[2]);
            Assert.AreEqual("ttActionToleranceGrayBalance", values[3]);
            Assert.AreEqual("ttControlToleranceGrayBalance", values[4]);

        }

        [Test]
        public void Test_GetAllFieldNames_Density()
        {
            string[] values = _attributeToFieldMapper.GetAllFieldNames(
                EAttributeType.ATTRIBUTE_DENSITY);

            // Density has no CASE wrapping, so entry 0 matches GetActualFieldName for the same
            // type.
            Assert.AreEqual("zaDensity", values[0]);
            Assert.AreEqual("okTargetDensity", values[1]);
            Assert.AreEqual("ttTargetDensity", values[2]);
            Assert.AreEqual("ttActionToleranceDensity", values[3]);
            Assert.AreEqual("ttControlToleranceDensity", values[4]);

        }
    }
}
