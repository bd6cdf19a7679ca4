/*
 * Helpers for native interop: null-handle checks, Unix-millisecond time conversion, and reading
 * strings and arrays from native code through callbacks. Each read calls its callback twice, first
 * with a null buffer to learn the needed size, then with a buffer of that size. Enumerate lazily
 * yields elements by index, and the static constructor sets the UTC epoch that
 * MillisecondsToDateTime adds to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using xiSJXlkkK25dFjATkfY;

namespace NativeInterop;

internal static class InteropUtil
{
	internal delegate nuint StringCallback([In][Out] byte[] out_bytes, nuint out_size);

	internal delegate nuint ArrayCallback<T>(
		[In][Out] T[] out_bytes, nuint out_size);

	private static readonly DateTime UnixEpoch;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static HandleRef CheckNonNullHandle(HandleRef handle)
	{
		if (IsNullHandle(handle))
			throw new InvalidOperationException();

		return handle;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsNullHandle(HandleRef handle)
	{
		return IsNullPointer(HandleRef.ToIntPtr(handle));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsNullPointer(IntPtr pointer)
	{
		return pointer.Equals(IntPtr.Zero);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime MillisecondsToDateTime(long milliseconds)
	{
		return UnixEpoch.Add(TimeSpan.FromMilliseconds(milliseconds));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string ReadString(object callback)
	{
		var readString = (StringCallback)callback;
		// A null buffer and zero size query the byte count; a count of zero is treated as no
		// string and returns null.
		UIntPtr size = readString(null, UIntPtr.Zero);
		if (size.Equals(UIntPtr.Zero))
			return null;

		string result;
		try
		{
			byte[] array = new byte[(long)size.ToUInt32()];
			readString(array, size);
			// The size counts the terminating zero byte, so one byte fewer is decoded; a size of 6
			// yields 5 UTF-8 bytes.
			result = Encoding.UTF8.GetString(array, 0, (int)size.ToUInt32() - 1);
		}
		catch (Exception ex)
		{
			Debug.LogError("Failed to convert string. Is string ptr invalid or non-zero terminated?" + ex);
			// Decoding or buffer failures are logged and produce an empty string, unlike the null
			// returned for a zero size.
			result = string.Empty;
		}

		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static T[] ReadArray<T>(
		ArrayCallback<T> func)
	{
		UIntPtr minimum = func(null, UIntPtr.Zero);
		// Unlike ReadString, a zero count returns an empty array rather than null.
		if (minimum.Equals(UIntPtr.Zero))
			return new T[0];

		var array = new T[minimum.ToUInt64()];
		func(array, minimum);
		return array;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static IEnumerable<T> Enumerate<T>(
		nuint size, Func<nuint, T> getElement)
	{
		UIntPtr count = size;
		for (ulong i = 0uL; i < count.ToUInt64(); i++)
			yield return getElement(new UIntPtr(i));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static IEnumerator<T> GetEnumerator<T>(
		nuint size, Func<nuint, T> getElement)
	{
		return Enumerate(size, getElement).GetEnumerator();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static nuint ArrayLength<T>(object array)
	{
		if (array == null)
			return UIntPtr.Zero;

		return new UIntPtr((ulong)((Array)array).Length);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long ToMilliseconds(TimeSpan span)
	{
		double totalMilliseconds = span.TotalMilliseconds;
		// Spans outside the long range clamp to long.MinValue or long.MaxValue instead of
		// overflowing in Convert.ToInt64.
		if (totalMilliseconds > 9.2233720368547758E+18)
			return long.MaxValue;

		if (totalMilliseconds < -9.2233720368547758E+18)
			return long.MinValue;

		return Convert.ToInt64(totalMilliseconds);
	}

	static InteropUtil()
	{
		o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
		UnixEpoch = DateTime.SpecifyKind(new DateTime(1970, 1, 1), DateTimeKind.Utc);
	}
}
