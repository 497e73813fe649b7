/*
 * Imports the Windows high-resolution performance counter and its frequency from Kernel32.dll for
 * timing.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Iveonik.Common
{
	/// <summary>
	/// This attribute skips the unmanaged code permission stack walk on each call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class UnsafeNativeMethods
	{
		[DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
		internal static extern bool QueryPerformanceCounter(out Int64 lpPerformanceCount);

		[DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
		internal static extern bool QueryPerformanceFrequency(out Int64 lpFrequency);
	}
}
