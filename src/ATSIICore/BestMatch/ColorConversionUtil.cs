/*
 * Scales arrays by 100 into new arrays and leaves the input unchanged. ConvertToGM divides each
 * value by 100 and ConvertToXR multiplies by 100, so they undo each other up to floating-point
 * rounding; for example, 45 becomes 0.45 and back.
 */
namespace ATSIICore.BestMatch
{
    public class ColorConversionUtil
    {
        public static double[] ConvertToGM(double[] data)
        {
            double[] outputData = new double[data.Length];
            for (int index = 0; index < data.Length; index++)
            {
                outputData[index] = data[index] / 100;
            }

            return outputData;
        }

        public static double[] ConvertToXR(double[] data)
        {
            double[] outputData = new double[data.Length];
            for (int index = 0; index < data.Length; index++)
            {
                outputData[index] = data[index] * 100;
            }
            return outputData;
        }
    }
}
