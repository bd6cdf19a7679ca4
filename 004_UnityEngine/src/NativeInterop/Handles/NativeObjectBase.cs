/*
 * Abstract base that passes a native handle to its base class and returns it as a HandleRef
 * through an inherited method.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using xiSJXlkkK25dFjATkfY;
using xxCOjGBUERm58QTsJcc;

namespace NativeInterop.Handles;

internal abstract class NativeObjectBase : dNnkpUBOfjCN0CHPO1D
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected NativeObjectBase(nint handle) : base(handle)
	{
		o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal HandleRef GetHandleRef()
	{
		return ab2Y559Cj3();
	}
}
