/*
 * Wraps a native pointer in a managed object built on the shared base class; the override passes
 * the handle to a native call, and FromPointer maps a zero pointer to null instead of a wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using xxCOjGBUERm58QTsJcc;

namespace NativeInterop.Matches;

internal class SessionConfig : dNnkpUBOfjCN0CHPO1D
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfig(IntPtr selfPointer)
		: base(selfPointer)
	{
		xiSJXlkkK25dFjATkfY.o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void H4x2aUD47Vd(HandleRef selfPointer)
	{
		y8Sne6e51w6UPLy6aUo.MoRWYYeSOa6AteJJaVJ.oglxXWkIjq(selfPointer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static SessionConfig FromPointer(IntPtr pointer)
	{
		if (pointer.Equals(IntPtr.Zero))
		{
			return null;
		}
		return new SessionConfig(pointer);
	}
}
