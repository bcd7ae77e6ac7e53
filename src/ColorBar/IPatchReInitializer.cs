namespace ColorBar
{
	/// <summary>
	/// Interface defining ColorBar patch zone re-initialization behavior.
	/// </summary>
	public interface IPatchReInitializer
	{
		/// <summary>
		/// Takes and returns nothing, so implementers reset zones held in their own state.
		/// </summary>
		void ResetPatchZones();
	}
}
