using System.Collections.Generic;

namespace Ralrilor.Common
{
	/// <summary>
	/// This interface provides functionality to store localizible messages.
	/// Each message have PatternID - some part of string, required for parameter
	/// substitution.
	/// </summary>
	public interface ILocalizableMessage
	{
		#region properties

		/// <summary>
		/// Message ID, uses, when you wants get localized string
		/// (PatternID in Message Table).
		/// </summary>
		string MessageID { get; }

		/// <summary>
		/// Default (English) message text.
		/// </summary>
		string DefaultText { get; }

		/// <summary>
		/// Paremeters list.
		/// </summary>
		IList<string> Parameters { get; }
		#endregion

		#region public methods

		/// <summary>
		/// Appendes one of string properties in message
		/// (helpfull for outgoing web-responces).
		/// </summary>
		/// <param name="pattern">This string pattern is placed in 
		/// who will be substitutedby parameter list values</param>
		/// <returns>Pattern with insterted parameter list</returns>
		string FillPattern(string pattern);
		#endregion
	}
}
