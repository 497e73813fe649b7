/*
 * Declares a callback signature that passes a sender and a ProgressEventArgs instance.
 */
namespace Ralrilor.Common
{
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);
}
