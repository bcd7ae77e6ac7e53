using System;

using System.Collections;


namespace ATSIICore.Inks
{
	/// <summary>
	/// This class defines the inks used on a certain printer.
	/// </summary>
	public class InkDefinition : DictionaryBase
	{
        /// <summary>
        /// Creates a new instance of the Ink Definition class.
        /// </summary>
        /// <param name='name'>The Ink Definition name.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="name"/> is null.</exception>
		public InkDefinition(String name) 
		{
            if (name == null)
            {
                throw new System.ArgumentNullException( "name" );
            }
			m_strName = name;
		}

		#region Properties
		/// <summary>
		/// The ink definition Name.
		/// </summary>
		public virtual string Name
        {
			get { return m_strName;}
            set { m_strName = value; }
		} 
		#endregion

		/// <summary>
		/// Returns an ArrayList of the names in this ink definition.
		/// </summary>
		/// <returns> The names in this ink definition.</returns>
		public ArrayList GetInkNames()
		{
			// Returns a copy of the keys, so changing the list does not change the definition.
			// Order follows the Hashtable, not insertion order.
			return new ArrayList(InnerHashtable.Keys);
		}

		/// <summary>
		/// Adds an ink to this ink definition.
		/// </summary>
    /// <param name='ink'>The ink to add to the ink definition. Cannot be null.</param>
		public void AddInk(Ink ink)
		{
			// Keyed by InkUniqueName. Hashtable.Add throws ArgumentException for a name already
			// present and ArgumentNullException for a null name. A null ink throws
			// NullReferenceException.
			InnerHashtable.Add(ink.InkUniqueName, ink);
		}

		/// <summary>
		/// Gets an ink from this ink definition, null if none found for the strInkName.
		/// </summary>
		/// <param name="strInkUniqueName">The ink unique name to find.</param>
		/// <returns> The desired ink.</returns>
		public Ink GetInk(String strInkUniqueName)
		{
			// The Hashtable indexer returns null for a missing name but throws
			// ArgumentNullException for a null one.
			return (Ink) InnerHashtable[strInkUniqueName];
		}

		/// <summary>
		/// The InkDefinition Name.
		/// </summary>
		private string m_strName;
	}
}
