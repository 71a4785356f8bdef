namespace cyteRen.Utils.Config
{
	/// <summary>
	/// settings of one application, kept by SetupDict under its application number
	/// </summary>
	public class telrilinParameterCollection
	{
		/// <summary>
		/// The parameters, names case-insensitive
		/// </summary>
		protected telrilinSectionItems oItems = new telrilinSectionItems();
		/// <summary>
		/// Gets a parameter, "" when there is none.
		/// </summary>
		/// <param name="cName">parameter name.</param>
		/// <returns>string.</returns>
		public string GetParameter(string cName)
		{
			return this.oItems.GetItem(cName);
		}
		/// <summary>
		/// Stores a parameter.
		/// </summary>
		/// <param name="cName">parameter name.</param>
		/// <param name="cValue">value.</param>
		/// <returns>the value stored.</returns>
		public string PutParameter(string cName, string cValue)
		{
			this.oItems.PutItem(cName, cValue);
			return cValue;
		}
	}
}
