/*
 * Chainable wrapper over a native builder object. Create wraps the pointer returned by a native
 * call. Each setter passes this builder's own handle (from ab2Y559Cj3) and one value to a native
 * function, then returns this so calls can chain. Build hands the same handle to a native call and
 * wraps the returned pointer in a new SessionConfig.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using xxCOjGBUERm58QTsJcc;
using wCLTuO7EgnrGROV6ZOP;

namespace NativeInterop.Matches;

internal class SessionConfigBuilder : dNnkpUBOfjCN0CHPO1D
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder(IntPtr selfPointer)
		: base(selfPointer)
	{
		xiSJXlkkK25dFjATkfY.o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder PopulateFrom(fWUMd57oMCZ2Ldd8lqP source)
	{
		// Only the value from source.oF8YTYPWXd() crosses to native code, not the source object
		// itself.
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.SsUxbF0s1H(ab2Y559Cj3(), source.oF8YTYPWXd());
		return this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder SetVariant(uint variant)
	{
		// A variant of zero is sent as uint.MaxValue, so 0 becomes 4294967295 while 3 stays 3;
		// this method never passes 0 to the native side.
		uint effectiveVariant = ((variant != 0) ? variant : uint.MaxValue);
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.yJpxUcB0LF(ab2Y559Cj3(), effectiveVariant);
		return this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder AddId(string id)
	{
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.jRKx5svc1m(ab2Y559Cj3(), id);
		return this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder SetBitMask(ulong mask)
	{
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.LBWxGUyhPE(ab2Y559Cj3(), mask);
		return this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder SetMaximumCount(uint count)
	{
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.OTqx3ksHZo(ab2Y559Cj3(), count);
		return this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfigBuilder SetMinimumCount(uint count)
	{
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.kFTxjKxER2(ab2Y559Cj3(), count);
		return this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal SessionConfig Build()
	{
		// Unlike SessionConfig.FromPointer, this path has no zero check, so a zero pointer from
		// the native call still yields a SessionConfig object rather than null.
		return new SessionConfig(mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.NJDxQRE14F(ab2Y559Cj3()));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void H4x2aUD47Vd(HandleRef selfPointer)
	{
		// This native call differs from the one SessionConfig's override uses, so each wrapper
		// type hands its handle to its own function.
		mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.LKDxog9NoW(selfPointer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static SessionConfigBuilder Create()
	{
		return new SessionConfigBuilder(mCChEKewQwLZRpM1uNT.IGDnNieIyjmc9jnYfgF.TQUxT7EZPS());
	}
}
