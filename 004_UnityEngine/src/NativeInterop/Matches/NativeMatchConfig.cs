/*
 * Wraps a native match configuration behind typed read accessors, and every getter passes the
 * value from ab2Y559Cj3() to a JvTNN4Nay240vPjdd5O function and returns its result unchanged.
 * Invited player IDs are read one at a time as strings, with the index captured in the
 * string-reading callback, and are exposed as an enumerator. Instances are made from a pointer,
 * which NativeMatchConfigBuilder.Build supplies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using eZgHTB7LoA61K4S3Arc;
using xxCOjGBUERm58QTsJcc;
using xiSJXlkkK25dFjATkfY;
using aa0bStNAWGlSHerEAdY;

namespace NativeInterop.Matches
{
	internal class NativeMatchConfig : xxCOjGBUERm58QTsJcc.dNnkpUBOfjCN0CHPO1D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeMatchConfig(IntPtr handle)
			: base(handle)
		{
			o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string InvitedPlayerIdAt(UIntPtr index)
		{
			// The delegate closes over index, so each call reads the ID at that one position into
			// the buffer and size that ReadString provides.
			return NativeInterop.InteropUtil.ReadString(new NativeInterop.InteropUtil.StringCallback(delegate(byte[] out_string, UIntPtr size)
			{
				return JvTNN4Nay240vPjdd5O.mJyaeDidrS(ab2Y559Cj3(), index, out_string, size);
			}));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerator<string> InvitedPlayerIds()
		{
			// The first argument is the value from aQraWBJdXP, and InvitedPlayerIdAt turns each
			// index into a string.
			return NativeInterop.InteropUtil.GetEnumerator<string>(JvTNN4Nay240vPjdd5O.aQraWBJdXP(ab2Y559Cj3()), new Func<UIntPtr, string>(InvitedPlayerIdAt));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal uint Variant()
		{
			return JvTNN4Nay240vPjdd5O.oZca96EZZl(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal long ExclusiveBitMask()
		{
			return JvTNN4Nay240vPjdd5O.zIWaXpVbEf(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal uint MinimumAutomatchingPlayers()
		{
			return JvTNN4Nay240vPjdd5O.akWa5bLvKR(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal uint MaximumAutomatchingPlayers()
		{
			return JvTNN4Nay240vPjdd5O.lAGaUv6ULH(ab2Y559Cj3());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void H4x2aUD47Vd(HandleRef handle)
		{
			JvTNN4Nay240vPjdd5O.MRIaTKxDXH(handle);
		}
	}
}
