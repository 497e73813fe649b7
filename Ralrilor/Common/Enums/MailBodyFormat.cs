/*
 * Enumerates mail body formats, from unspecified to plain, HTML, rich text, MSG and EML.
 */
namespace Ralrilor.Common.Enums
{
	public enum MailBodyFormat
	{
		mailFormatUnspecified,

		mailFormatPlain,

		mailFormatHTML,

		mailFormatRichText,

		mailFormatMSG,

		mailFormatEML
	}
}
