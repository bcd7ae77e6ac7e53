namespace ATSIICore.Inks
{
    /// <summary>
    /// Specifies the type of ink well action when comparing
    /// ink information from one job to another
    /// </summary>
    public enum EInkWellAction
    {
			/// <summary>
			/// Implicit values DELETE = 0, UPDATE = 1, INSERT = 2, so the default is DELETE.
			/// </summary>
			DELETE,			//! Remove an ink well from one job
			UPDATE,			//! Update an ink well from one job to another
			INSERT			//! Add an ink well to one job from another
    }
}
