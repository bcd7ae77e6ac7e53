namespace ATSIICore.Inks
{
    /// <summary>
    /// Interface for ink wells availability to be turned on or off
    /// </summary>
    public interface IInkWellsInterfaceTurnedOn
    {
        /// <summary>
        /// Answers per ink well index whether that well is turned on.
        /// </summary>
        bool IsTurnOn(int iInkWellIndex);
    }

}
