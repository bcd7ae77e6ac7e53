using System;
using System.Runtime.Serialization;

namespace ATSIICore
{
    /// <summary>
    /// A colour library (colour group) the target colours and inks belong to. A group that comes from
    /// PantoneLIVE (a QCL) carries its palette id, version, status and expiration.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TemplateColorGroup
    {
        /// <summary>PantoneLIVE status of a palette that has been deprecated.</summary>
        public const int PLStatusDeprecated = 1;

        /// <summary>PantoneLIVE status of a palette that has been deleted.</summary>
        public const int PLStatusDeleted = 2;

        /// <summary>Database id of the group (cogrID).</summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>Name of the group.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>PantoneLIVE palette id, null when the group is not from PantoneLIVE.</summary>
        [DataMember]
        public string PLPaletteOID { get; set; }

        /// <summary>PantoneLIVE palette version.</summary>
        [DataMember]
        public int PLVersion { get; set; }

        /// <summary>PantoneLIVE palette status (0 when active).</summary>
        [DataMember]
        public int PLStatus { get; set; }

        /// <summary>Expiration of the PantoneLIVE palette, if any.</summary>
        [DataMember]
        public DateTime? PLExpiration { get; set; }

        /// <summary>
        /// True when the group comes from PantoneLIVE (a QCL).
        /// </summary>
        public bool IsFromPantoneLive
        {
            get { return !string.IsNullOrEmpty(PLPaletteOID); }
        }

        /// <summary>
        /// Determines whether this library is an active QCL.
        /// </summary>
        public bool IsRealPantoneLive()
        {
            return IsFromPantoneLive;
        }

        /// <summary>
        /// True when is an active QCL that's deprecated.
        /// </summary>
        public bool IsPantoneLiveDeprecated()
        {
            return IsRealPantoneLive() && PLStatus == PLStatusDeprecated;
        }

        /// <summary>
        /// True when is an active QCL that's deleted.
        /// </summary>
        public bool IsPantoneLiveDeleted()
        {
            return IsRealPantoneLive() && PLStatus == PLStatusDeleted;
        }

        /// <summary>
        /// True when is a QCL whose expiration has passed.
        /// </summary>
        public bool IsPantoneLiveExpired()
        {
            return IsRealPantoneLive() && PLExpiration.HasValue && PLExpiration.Value < DateTime.Now;
        }

        /// <summary>
        /// Returns the status of a QCL: "Expired", "Deleted" or "Deprecated"; empty otherwise.
        /// </summary>
        public string GetPantoneLiveStatusText()
        {
            if (IsPantoneLiveExpired())
            {
                return "Expired";
            }
            if (IsPantoneLiveDeleted())
            {
                return "Deleted";
            }
            if (IsPantoneLiveDeprecated())
            {
                return "Deprecated";
            }
            return string.Empty;
        }
    }
}
