// Stand-in for the native games-services plug-in's match and session config calls (obfuscated names kept as the project calls them): every call answers "not available" (null handle, zero, empty).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace wCLTuO7EgnrGROV6ZOP
{
	/// <summary>A player selection result.</summary>
	public class fWUMd57oMCZ2Ldd8lqP
	{
		public IntPtr oF8YTYPWXd() { return IntPtr.Zero; }
	}

	public static class mCChEKewQwLZRpM1uNT
	{
		/// <summary>Session config builder calls.</summary>
		public static class IGDnNieIyjmc9jnYfgF
		{
			public static IntPtr TQUxT7EZPS() { return IntPtr.Zero; }

			public static void SsUxbF0s1H(HandleRef self, IntPtr source) { }

			public static void yJpxUcB0LF(HandleRef self, uint variant) { }

			public static void jRKx5svc1m(HandleRef self, string id) { }

			public static void LBWxGUyhPE(HandleRef self, ulong mask) { }

			public static void OTqx3ksHZo(HandleRef self, uint count) { }

			public static void kFTxjKxER2(HandleRef self, uint count) { }

			public static IntPtr NJDxQRE14F(HandleRef self) { return IntPtr.Zero; }

			public static void LKDxog9NoW(HandleRef self) { }
		}
	}
}

namespace q89YcENL01aDowrnwwo
{
	/// <summary>Match config builder calls.</summary>
	public static class XHfJfJNDUUHCYS4TZk9
	{
		public static IntPtr PnFa3P7hS6() { return IntPtr.Zero; }

		public static void XrdaGkUYap(HandleRef self, IntPtr selection) { }

		public static void e0dajiijA4(HandleRef self, uint value) { }

		public static void MU2aQ3yvf8(HandleRef self, string value) { }

		public static void r2Paor0IdP(HandleRef self, ulong value) { }

		public static void UYkMnQHEps(HandleRef self, uint value) { }

		public static void RJ8azMAhl9(HandleRef self, uint value) { }

		public static IntPtr roqMmcnAmV(HandleRef self) { return IntPtr.Zero; }

		public static void orGM4yLvnL(HandleRef self) { }
	}
}

namespace aa0bStNAWGlSHerEAdY
{
	/// <summary>Match config calls.</summary>
	public static class JvTNN4Nay240vPjdd5O
	{
		public static UIntPtr aQraWBJdXP(HandleRef self) { return UIntPtr.Zero; }

		public static UIntPtr mJyaeDidrS(HandleRef self, UIntPtr index, byte[] out_string, UIntPtr size) { return UIntPtr.Zero; }

		public static uint oZca96EZZl(HandleRef self) { return 0; }

		public static long zIWaXpVbEf(HandleRef self) { return 0; }

		public static uint akWa5bLvKR(HandleRef self) { return 0; }

		public static uint lAGaUv6ULH(HandleRef self) { return 0; }

		public static void MRIaTKxDXH(HandleRef self) { }
	}
}

namespace eZgHTB7LoA61K4S3Arc
{
	// Named only by a using line: its string and list helpers are the project's own NativeInterop.InteropUtil.
	internal static class NamespaceMarker { }
}
