/*
 * Passes three console values, named nm460, nm540 and nm620, as ints.
 */
namespace ATSIICore.Util
{
	public interface ITableTopValues
	{
		void SetConsoleValues(int nm460, int nm540, int nm620);
	}
}
