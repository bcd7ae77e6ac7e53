using System;
namespace ATSIICore
{
    /// <summary>
    /// Stucture to identify a color bar
    /// </summary>
    public struct TColorBarIdentifier
    {

        /// <summary>
        /// name of the color bar (from the .nwc file)
        /// </summary>
        public string StrName;
        /// <summary>
        /// indicates which tier of the job the color bar is
        /// </summary>
        public EColorBarTier ETier;
        /// <summary>
        /// indicates if the color bar is on the front or back
        /// </summary>
        public bool BIsFront;

        /// <summary>
        /// Consructor
        /// </summary>
        /// <param name="strColorBarName">Name of ColorBar</param>
        /// <param name="eTier">Tier the ColorBar exist on</param>
        /// <param name="isFront">true for a front sided ColorBar</param>
        public TColorBarIdentifier(string strColorBarName, EColorBarTier eTier, bool isFront)
        {
            // Only this constructor rejects null. default(TColorBarIdentifier) and direct writes
            // to the public StrName field can still leave it null.
            if (null == strColorBarName)
            {
                throw new ArgumentNullException("strColorBarName");
            }
            this.StrName = strColorBarName;
            this.ETier = eTier;
            this.BIsFront = isFront;
        }

    }
}
