namespace ColorBar
{
	/// <summary>
	/// A collection of measured patches of a colorbar segment.
	/// </summary>
	public interface IMeasuredColorBarSegment: System.Collections.ICollection
	{

		/// <summary>
		/// Sorts measurements according to the specified <see cref="System.Collections.IComparer"/>.
		/// </summary>
		/// <param name="comparer"></param>
		void Sort(System.Collections.IComparer comparer);

		/// <summary>
		/// Query to determine whether there has been a valid `read' at the specified patch number
		/// </summary>
		/// <param name="index">The patch number index (base-0)</param>
		/// <returns>True if the patch number specified contains a valid reflectance measurement</returns>
		bool DoesPatchMeasuredExist(int index);

		/// <summary>
		/// Retrieve the specified <see cref="PatchMeasured"/>.
		/// </summary>
		/// <param name="iIndex">Index of the measured patch to retrieve, using base-0 indexing.</param>
		/// <returns>Currently specified patch of measured patch data.</returns>
		PatchMeasured	this[ int iIndex ]	{ get; }

        /// <summary>
        /// Get a subset of this Colorbar segment given the from->to patch numbers provided.
        /// </summary>
        /// <param name="iFromPatch"></param>
        /// <param name="iToPatch"></param>
        /// <returns></returns>
        MeasuredColorBarSegment GetMeasuredColorBarSegment(int iFromPatch, int iToPatch);
	}

	/// <summary>
	/// A general container object representing a collection of <code>Patch</code> objects.
	/// </summary>
	public interface IColorBarSegment
	{
		/// <summary>
		/// A collection of <code>Patch</code> objects.
		/// </summary>
		System.Collections.ArrayList Patches { get; set; }

		/// <summary>
		/// The number of patches within the colorbar. Provided for optimization reasons.
		/// </summary>
		int Count { get; }
	}

	/// <summary>
	/// The manual tracking coordinates retrieved from ATS10 or ATS20 systems 
	/// </summary>
	public interface IManualTrackingPositions
	{
		/// <summary>
		/// The X and Y pairs are independent settable doubles. Nothing here requires X1 to be below
		/// X2 or Y1 to be below Y2.
		/// </summary>
		double X1Position
		{
			get;
			set;
		}

		double X2Position
		{
			get;
			set;
		}

		double Y1Position
		{
			get;
			set;
		}

		double Y2Position
		{
			get;
			set;
		}
	}
}
