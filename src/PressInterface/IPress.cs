/*
 * Contract for press settings, plus the press type enum; the press type can be read but has no
 * setter here.
 */
namespace PressInterface
{
	/// <summary>
	/// Enumerated type contains current Press types
	/// </summary>
	public enum EPressType
	{
		PRESS_NONPERFECTED = 0,
		PRESS_PERFECTING = 1,
		PRESS_SUPER_PERFECTING = 2,
		PRESS_PERFECTING_REVERSE = 3,
		/// <summary>
		/// Implicitly 4, one past PRESS_PERFECTING_REVERSE, so it can bound loops or range checks
		/// over the press types.
		/// </summary>
		PRESS_MAX
	};


	/// <summary>
	/// An interface to examining press settings.
	/// </summary>
	public interface IPress
	{
		int PressID
		{
			get;
			set;
		}

		string GetPressName();
		void SetPressName(string strPressName);
		EPressType GetPressType();

		string GetPressComments();
		void SetPressComments(string strComments);

		int GetInkUnits();
		void SetInkUnits(int iNumberOfUnits);

		bool UseTopZoneAscending();
		void SetTopZoneAscending(bool ascending);

		double ZoneWidth
		{
			get;
			set;
		}

		double AlleyZoneWidth
		{
			get;
			set;
		}

		/// <summary>
		/// Get-only, unlike ZoneWidth and ZoneCount.
		/// </summary>
		double PressSize
		{
			get;
		}

		int ZoneCount
		{
			get;
			set;
		}

	}
}
