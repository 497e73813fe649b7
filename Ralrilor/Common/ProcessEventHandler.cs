/*
 * Declares a callback signature delivering a sender and a ProcessResult.
 */
namespace Ralrilor.Common
{
	public delegate void ProcessEventHandler(object sender, ProcessResult result);
}
