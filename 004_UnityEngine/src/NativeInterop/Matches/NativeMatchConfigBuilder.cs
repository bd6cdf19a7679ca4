/*
 * Builds a native match configuration step by step. The constructor is private, so Create is the
 * only way to get a builder, and it wraps a pointer from PnFa3P7hS6. Each setter forwards one
 * value to an XHfJfJNDUUHCYS4TZk9 function and returns this, so calls chain, as in
 * Create().SetVariant(1).AddInvitedPlayer(id).Build(). Build gives the result of roqMmcnAmV to a
 * new NativeMatchConfig, which is a separate object from the builder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using xxCOjGBUERm58QTsJcc;
using xiSJXlkkK25dFjATkfY;
using wCLTuO7EgnrGROV6ZOP;
using q89YcENL01aDowrnwwo;

namespace NativeInterop.Matches
{
	internal class NativeMatchConfigBuilder : xxCOjGBUERm58QTsJcc.dNnkpUBOfjCN0CHPO1D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private NativeMatchConfigBuilder(IntPtr handle)
			: base(handle)
		{
			o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfigBuilder PopulateFromSelection(fWUMd57oMCZ2Ldd8lqP selection)
		{
			// Only the result of selection.oF8YTYPWXd() reaches the native call, not the selection
			// object itself.
			XHfJfJNDUUHCYS4TZk9.XrdaGkUYap(ab2Y559Cj3(), selection.oF8YTYPWXd());
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfigBuilder SetVariant(uint value)
		{
			XHfJfJNDUUHCYS4TZk9.e0dajiijA4(ab2Y559Cj3(), value);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfigBuilder AddInvitedPlayer(string value)
		{
			XHfJfJNDUUHCYS4TZk9.MU2aQ3yvf8(ab2Y559Cj3(), value);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfigBuilder SetExclusiveBitMask(ulong value)
		{
			XHfJfJNDUUHCYS4TZk9.r2Paor0IdP(ab2Y559Cj3(), value);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfigBuilder SetMinimumAutomatchingPlayers(uint value)
		{
			XHfJfJNDUUHCYS4TZk9.UYkMnQHEps(ab2Y559Cj3(), value);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfigBuilder SetMaximumAutomatchingPlayers(uint value)
		{
			XHfJfJNDUUHCYS4TZk9.RJ8azMAhl9(ab2Y559Cj3(), value);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfig Build()
		{
			// Each call creates a new NativeMatchConfig object around whatever roqMmcnAmV returns.
			return new NativeMatchConfig(XHfJfJNDUUHCYS4TZk9.roqMmcnAmV(ab2Y559Cj3()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void H4x2aUD47Vd(HandleRef handle)
		{
			XHfJfJNDUUHCYS4TZk9.orGM4yLvnL(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static NativeMatchConfigBuilder Create()
		{
			return new NativeMatchConfigBuilder(XHfJfJNDUUHCYS4TZk9.PnFa3P7hS6());
		}
	}
}
