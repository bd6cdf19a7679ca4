/*
 * Wraps a native response that holds the current video capture state and a request status.
 * FromPointer yields null for a zero pointer, and GetCaptureState converts the raw SJuP7HrsZ3
 * result through KWnQPi7Bqxw7BqKlt2g.Q0F1hv2mcZ.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using mLDxTU7VYtcIQieGWcy;
using xxCOjGBUERm58QTsJcc;
using xiSJXlkkK25dFjATkfY;
using EQ6YsYNn6ZdntIylFlO;

namespace NativeInterop.VideoCapture
{
	internal class CaptureStateResponse : xxCOjGBUERm58QTsJcc.dNnkpUBOfjCN0CHPO1D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CaptureStateResponse(IntPtr ptr)
			: base(ptr)
		{
			o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void H4x2aUD47Vd(HandleRef ptr)
		{
			IsSeaBN88feZrNKRVJp.OC3PCwMBhL(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal KWnQPi7Bqxw7BqKlt2g GetCaptureState()
		{
			return KWnQPi7Bqxw7BqKlt2g.Q0F1hv2mcZ(IsSeaBN88feZrNKRVJp.SJuP7HrsZ3(ab2Y559Cj3()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal WvDtTsrNlC7gQPkWr3X.Ud8dVqreGLxik3ungfi.gHE1ptrB262ZeLCAC1r GetStatus()
		{
			return IsSeaBN88feZrNKRVJp.qqqPZGgGAV(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool RequestSucceeded()
		{
			// The rule matches the other capture responses: the status must be above zero, so 0
			// and any negative value report failure.
			return (int)GetStatus() > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CaptureStateResponse FromPointer(IntPtr ptr)
		{
			// Callers must check for null, because a zero pointer produces no wrapper object.
			if (ptr.Equals(IntPtr.Zero))
			{
				return null;
			}
			return new CaptureStateResponse(ptr);
		}
	}
}
