/*
 * Wraps a native response that reports whether video capture is available. FromPointer turns a
 * zero pointer into null, and the status and availability getters pass the value from ab2Y559Cj3()
 * to IsSeaBN88feZrNKRVJp functions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using xxCOjGBUERm58QTsJcc;
using xiSJXlkkK25dFjATkfY;
using EQ6YsYNn6ZdntIylFlO;

namespace NativeInterop.VideoCapture
{
	internal class CaptureAvailableResponse : xxCOjGBUERm58QTsJcc.dNnkpUBOfjCN0CHPO1D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CaptureAvailableResponse(IntPtr ptr)
			: base(ptr)
		{
			o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void H4x2aUD47Vd(HandleRef ptr)
		{
			IsSeaBN88feZrNKRVJp.TjPPleq3XN(ptr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal WvDtTsrNlC7gQPkWr3X.Ud8dVqreGLxik3ungfi.gHE1ptrB262ZeLCAC1r GetStatus()
		{
			return IsSeaBN88feZrNKRVJp.h0wPxHMBWP(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool RequestSucceeded()
		{
			// Any status whose integer value is positive counts as success, so 1 gives true, while
			// 0 or a negative value such as -1 gives false.
			return (int)GetStatus() > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsCaptureAvailable()
		{
			return IsSeaBN88feZrNKRVJp.zujPsl8A2y(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CaptureAvailableResponse FromPointer(IntPtr ptr)
		{
			if (ptr.Equals(IntPtr.Zero))
			{
				return null;
			}
			return new CaptureAvailableResponse(ptr);
		}
	}
}
