// Stand-in for the native games-services plug-in's video capture calls (obfuscated names kept as the project calls them): no capture device, every call answers "not available".
using System;
using System.Runtime.InteropServices;

namespace EQ6YsYNn6ZdntIylFlO
{
	public static class WvDtTsrNlC7gQPkWr3X
	{
		public static class Ud8dVqreGLxik3ungfi
		{
			/// <summary>Response status; positive means success, so the default (0) is a failure.</summary>
			public enum gHE1ptrB262ZeLCAC1r { }
		}
	}

	public static class FkLPylNWH6XsXKG4tkk
	{
		public static class i7pJoyNRSBmN1Ii4QhH
		{
			/// <summary>Capture mode.</summary>
			public enum nDYoVkNZnurVvG85D4f { }
		}
	}

	public static class IsSeaBN88feZrNKRVJp
	{
		public delegate void fsVbBINtJFFBiOxDwV0(IntPtr callback_id, IntPtr response);

		public delegate void dZgk34N0vBZVpeewgjD(IntPtr callback_id, IntPtr response);

		public delegate void E0bC93Np9S7JF4JyIs7(IntPtr callback_id, IntPtr result);

		public static void BiKMGl7Pu1(HandleRef services, fsVbBINtJFFBiOxDwV0 callback, IntPtr callbackId) { }

		public static void P95MjWaVqw(HandleRef services) { }

		public static void vmiMQsxniX(HandleRef services, dZgk34N0vBZVpeewgjD callback, IntPtr callbackId) { }

		public static void FUQM3DZin0(HandleRef services, FkLPylNWH6XsXKG4tkk.i7pJoyNRSBmN1Ii4QhH.nDYoVkNZnurVvG85D4f captureMode, E0bC93Np9S7JF4JyIs7 callback, IntPtr callbackId) { }

		public static bool h3DMoiEx0G(HandleRef services) { return false; }

		public static void LruMz22FZb(HandleRef services, IntPtr listener) { }

		public static void X4BPmG10UB(HandleRef services) { }

		public static void OC3PCwMBhL(HandleRef self) { }

		public static IntPtr SJuP7HrsZ3(HandleRef self) { return IntPtr.Zero; }

		public static WvDtTsrNlC7gQPkWr3X.Ud8dVqreGLxik3ungfi.gHE1ptrB262ZeLCAC1r qqqPZGgGAV(HandleRef self) { return default; }

		public static void CyxPnvZUdZ(HandleRef self) { }

		public static WvDtTsrNlC7gQPkWr3X.Ud8dVqreGLxik3ungfi.gHE1ptrB262ZeLCAC1r uv4P46cH7e(HandleRef self) { return default; }

		public static IntPtr T6QPBtGddd(HandleRef self) { return IntPtr.Zero; }

		public static void TjPPleq3XN(HandleRef self) { }

		public static WvDtTsrNlC7gQPkWr3X.Ud8dVqreGLxik3ungfi.gHE1ptrB262ZeLCAC1r h0wPxHMBWP(HandleRef self) { return default; }

		public static bool zujPsl8A2y(HandleRef self) { return false; }
	}
}

namespace mLDxTU7VYtcIQieGWcy
{
	/// <summary>Capture state.</summary>
	public class KWnQPi7Bqxw7BqKlt2g
	{
		/// <summary>No state without the native library.</summary>
		public static KWnQPi7Bqxw7BqKlt2g Q0F1hv2mcZ(IntPtr state) { return null; }
	}
}

namespace NsoXd97NHG3IHlc0tji
{
	/// <summary>Capture capabilities.</summary>
	public class LU8TD87es4hClwE3V9g
	{
		/// <summary>No capabilities without the native library.</summary>
		public static LU8TD87es4hClwE3V9g rPb1DxTAFk(IntPtr capabilities) { return null; }
	}
}

namespace yPM8wkBYjO6ott1tAqh
{
	/// <summary>The games services.</summary>
	public class GlfrYHVy9ClMiU9uME5
	{
		public HandleRef n1XRc8L1NQ() { return new HandleRef(this, IntPtr.Zero); }
	}
}

namespace q3oGRUBFrgPw4Da2qeO
{
	/// <summary>Capture overlay state listener.</summary>
	public class SqtiZtB4Gt8qQhsgchm
	{
		public IntPtr oF8YTYPWXd() { return IntPtr.Zero; }
	}
}

namespace yllD7CVrNF8Xx6Mae1c
{
	/// <summary>Callback dispatch between native calls and managed callbacks.</summary>
	public static class Pb05B6BZEE1BjZBN17w
	{
		public enum npTfxdBf5U3GVhxfqN2 { Temporary }

		/// <summary>No native side calls back, so no callback id is handed out.</summary>
		public static IntPtr SqJYzpKpZi<T>(Action<T> callback, Func<IntPtr, T> fromPointer) { return IntPtr.Zero; }

		public static void lcFR73ZGuD(string name, npTfxdBf5U3GVhxfqN2 type, IntPtr callbackId, IntPtr response) { }
	}
}
