 
namespace ColorBar
{
	/// <summary>
	/// AlignmentMax, value 4, counts the alignments and is not itself one.
	/// </summary>
	public enum EAlignment
	{
		LeftAlignment	= 0,
		RightAlignment	= 1,
		CenterAlignment	= 2,
		AutoAlignment	= 3,
		AlignmentMax	= 4,
	}

	/// <summary>
	/// ColorbarTypeMax takes the next value, 2, and counts the real types.
	/// </summary>
	public enum EColorbarType
	{
		/// <summary>
		/// SolidBar is 0, which is also the default of an unset field.
		/// </summary>
		SolidBar   = 0,
		NormalBar	= 1,	// DTP AdjustBar
		ColorbarTypeMax,
	};

	/// <summary>
	/// Each value equals its inkwell count. MAX_INKWELLS is 4, one past THREE_INKWELLS.
	/// </summary>
	public enum EValidNumberOfInkWells
	{
		ONE_INKWELL = 1,
		TWO_INKWELLS = 2,
		THREE_INKWELLS = 3,
		MAX_INKWELLS = 4
	};






	/// <summary>
	/// Patch types acceptable by ATSII
	/// </summary>
	[ATSIICore.EnumValidation(typeof(EPatchType), Limit = EPatchType.MAX)]
	public enum EPatchType
	{
		/// <summary>
		/// Denotes a number to represent a solid ink patch. 
		/// </summary>
		SOLID						= 0,	// Everything that is colortype...
		
		/// <summary>
		/// Denotes a number to represent a tint ink patch. 
		/// </summary>
		TINT							= 1,
		
		/// <summary>
		/// Denotes a number to represent an ink overprint patch. 
		/// </summary>
		OVERPRINT					= 2,
		
		/// <summary>
		/// Denotes a number to represent a grayscale patch. 
		/// </summary>
		GRAYSOLID					= 3,
		
		/// <summary>
		/// Denotes a number to represent an ink overprint + gray target ink. 
		/// </summary>
		OVERPRINTTINT				= 4,
		
		/// <summary>
		/// Denotes a number to represent a paper patch. 
		/// </summary>
		PAPER						= 5,	// Everything that is media...
		
		/// <summary>
		/// Denotes a number to represent grayscale tint ink patch. 
		/// </summary>
		GRAYTINT						= 6,
		
		/// <summary>
		/// Denotes a number to represent a not used patch type. 
		/// </summary>
		NOT_USED						= 7,	// Everything that is technical...
		
		/// <summary>
		/// Denotes a number to represent a magic number patch.
		/// </summary>
		MAGIC					= 8,
		
		/// <summary>
		/// Denotes a number to represent the break patch type.
		/// </summary>
		BREAK					= 9,

		/// <summary>
		/// The maximum patch type used by ATSII.
		/// </summary>
		MAX
	}
}
