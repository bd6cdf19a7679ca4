/*
 * Wraps a native response that carries video capture capabilities, and it is created through
 * FromPointer, which returns null instead of an object for a zero pointer. Status and capabilities
 * are read through IsSeaBN88feZrNKRVJp with the value from ab2Y559Cj3(). The capabilities come
 * back as a LU8TD87es4hClwE3V9g built by its rPb1DxTAFk method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NsoXd97NHG3IHlc0tji;
using xxCOjGBUERm58QTsJcc;
using xiSJXlkkK25dFjATkfY;
using EQ6YsYNn6ZdntIylFlO;

namespace NativeInterop.VideoCapture
{
	internal class CaptureCapabilitiesResponse : xxCOjGBUERm58QTsJcc.dNnkpUBOfjCN0CHPO1D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CaptureCapabilitiesResponse(IntPtr ptr)
			: base(ptr)
		{
			o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void H4x2aUD47Vd(HandleRef ptr)
		{
			IsSeaBN88feZrNKRVJp.CyxPnvZUdZ(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal WvDtTsrNlC7gQPkWr3X.Ud8dVqreGLxik3ungfi.gHE1ptrB262ZeLCAC1r GetStatus()
		{
			return IsSeaBN88feZrNKRVJp.uv4P46cH7e(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool RequestSucceeded()
		{
			return (int)GetStatus() > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LU8TD87es4hClwE3V9g GetCaptureCapabilities()
		{
			// The raw result of T6QPBtGddd is not returned directly but is converted by
			// LU8TD87es4hClwE3V9g.rPb1DxTAFk.
			return LU8TD87es4hClwE3V9g.rPb1DxTAFk(IsSeaBN88feZrNKRVJp.T6QPBtGddd(ab2Y559Cj3()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CaptureCapabilitiesResponse FromPointer(IntPtr ptr)
		{
			if (ptr.Equals(IntPtr.Zero))
			{
				return null;
			}
			return new CaptureCapabilitiesResponse(ptr);
		}
	}
}
