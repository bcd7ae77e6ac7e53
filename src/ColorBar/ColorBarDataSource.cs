using System.Collections;

namespace ColorBar
{
	/// <summary>	
	/// Abstract base class that provides data for <see cref="ColorBarDefinition"/> objects and manages their lifecycle
	/// </summary>
	public abstract class ColorBarDataSource
	{
        /// <summary>
        /// Loads the color bar definition.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>colorbar pointer</returns>
        public abstract ColorBarDefinition LoadColorBarDefinition(string name);

        /// <summary>
        /// Loads a color bar definition for a measurement
        /// </summary>
        /// <param name="name">The name of the color bar</param>
        /// <param name="eTier"></param>
        /// <param name="bIsFront"></param>
        public abstract ColorBarDefinition LoadColorBarDefinition( string name, ATSIICore.EColorBarTier eTier, bool  bIsFront );

        /// <summary>
        /// Removes the color bar definition.
        /// </summary>
        /// <param name="name">The name.</param>
        public abstract void RemoveColorBarDefinition(string name);

        /// <summary>
        /// Determines whether the specified named colorbar can be removed.
        /// </summary>
        /// <param name="strName">Name of the string.</param>
        /// <returns>
        /// 	<c>true</c> if the specified colorbar can be removed; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool CanRemoveColorBarDefinition(string strName);

        /// <summary>
        /// Renames the color bar definition to the new color bar name.
        /// </summary>
        /// <param name="strCurrentColorBarName">Name of the current colorbar.</param>
        /// <param name="strNewColorBarName">New name of the colorbar.</param>
        /// <returns>colorbar signifying success</returns>
        public abstract int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName);

        /// <summary>
        /// Lists the color bar names.
        /// </summary>
        /// <returns>ArrayList of colorbar names</returns>
        public abstract ArrayList ListColorBarNames();

        /// <summary>
        /// Stores the color bar definition.
        /// </summary>
        /// <param name="cbd">The CBD.</param>
        /// <returns>colorbar pointer</returns>
        public abstract int StoreColorBarDefinition(ColorBarDefinition cbd);
    }
}
