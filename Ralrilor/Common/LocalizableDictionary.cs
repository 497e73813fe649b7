/*
 * Declares a public class with no members of its own.
 */
namespace Ralrilor.Common
{
	public class LocalizableDictionary
	{
	}
}
