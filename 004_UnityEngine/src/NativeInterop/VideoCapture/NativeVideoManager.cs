/*
 * Exposes video capture operations on the services object passed in at construction, and every
 * call forwards the result of services.n1XRc8L1NQ() to an IsSeaBN88feZrNKRVJp function. The three
 * asynchronous queries each pair a static callback marked MonoPInvokeCallback with a value that
 * SqJYzpKpZi builds from the caller's Action and the matching response type's FromPointer. Each
 * static callback passes its callback_id and pointer on to lcFR73ZGuD with the Temporary option.
 * The support check, the overlay display and the overlay listener calls are direct, with no
 * callback.
 */
using System;
using System.Runtime.CompilerServices;
using VcTi7a2zy7oRaQljq3F;
using yPM8wkBYjO6ott1tAqh;
using q3oGRUBFrgPw4Da2qeO;
using EQ6YsYNn6ZdntIylFlO;
using AOT;
using yllD7CVrNF8Xx6Mae1c;

namespace NativeInterop.VideoCapture
{
	internal class NativeVideoManager
	{
		/// <summary>
		/// The field is held for the manager's lifetime, and each native call takes its value from
		/// n1XRc8L1NQ() at the moment of the call.
		/// </summary>
		private readonly GlfrYHVy9ClMiU9uME5 services;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeVideoManager(GlfrYHVy9ClMiU9uME5 services)
		{
			this.services = services;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int CaptureModeCount()
		{
			// This is a fixed count and is not queried from the native side.
			return 2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int QualityLevelCount()
		{
			return 4;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetCaptureCapabilities(Action<CaptureCapabilitiesResponse> callback)
		{
			// A static method marked MonoPInvokeCallback is passed rather than a lambda, because
			// ahead-of-time compiled Mono and IL2CPP builds can only hand native code such static
			// methods. The caller's Action travels separately, paired with FromPointer, inside the
			// value from SqJYzpKpZi.
			IsSeaBN88feZrNKRVJp.BiKMGl7Pu1(services.n1XRc8L1NQ(), InternalCaptureCapabilitiesCallback, Pb05B6BZEE1BjZBN17w.SqJYzpKpZi<CaptureCapabilitiesResponse>(callback, CaptureCapabilitiesResponse.FromPointer));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[MonoPInvokeCallback(typeof(IsSeaBN88feZrNKRVJp.fsVbBINtJFFBiOxDwV0))]
		internal static void InternalCaptureCapabilitiesCallback(IntPtr callback_id, IntPtr response)
		{
			Pb05B6BZEE1BjZBN17w.lcFR73ZGuD(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(40966), Pb05B6BZEE1BjZBN17w.npTfxdBf5U3GVhxfqN2.Temporary, callback_id, response);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ShowCaptureOverlay()
		{
			IsSeaBN88feZrNKRVJp.P95MjWaVqw(services.n1XRc8L1NQ());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetCaptureState(Action<CaptureStateResponse> callback)
		{
			IsSeaBN88feZrNKRVJp.vmiMQsxniX(services.n1XRc8L1NQ(), InternalCaptureStateCallback, Pb05B6BZEE1BjZBN17w.SqJYzpKpZi<CaptureStateResponse>(callback, CaptureStateResponse.FromPointer));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[MonoPInvokeCallback(typeof(IsSeaBN88feZrNKRVJp.dZgk34N0vBZVpeewgjD))]
		internal static void InternalCaptureStateCallback(IntPtr callback_id, IntPtr response)
		{
			Pb05B6BZEE1BjZBN17w.lcFR73ZGuD(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41050), Pb05B6BZEE1BjZBN17w.npTfxdBf5U3GVhxfqN2.Temporary, callback_id, response);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void IsCaptureAvailable(FkLPylNWH6XsXKG4tkk.i7pJoyNRSBmN1Ii4QhH.nDYoVkNZnurVvG85D4f captureMode, Action<CaptureAvailableResponse> callback)
		{
			IsSeaBN88feZrNKRVJp.FUQM3DZin0(services.n1XRc8L1NQ(), captureMode, InternalCaptureAvailableCallback, Pb05B6BZEE1BjZBN17w.SqJYzpKpZi<CaptureAvailableResponse>(callback, CaptureAvailableResponse.FromPointer));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[MonoPInvokeCallback(typeof(IsSeaBN88feZrNKRVJp.E0bC93Np9S7JF4JyIs7))]
		internal static void InternalCaptureAvailableCallback(IntPtr callback_id, IntPtr result)
		{
			Pb05B6BZEE1BjZBN17w.lcFR73ZGuD(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41120), Pb05B6BZEE1BjZBN17w.npTfxdBf5U3GVhxfqN2.Temporary, callback_id, result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsCaptureSupported()
		{
			return IsSeaBN88feZrNKRVJp.h3DMoiEx0G(services.n1XRc8L1NQ());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RegisterOverlayStateListener(SqtiZtB4Gt8qQhsgchm listener)
		{
			// Only the result of listener.oF8YTYPWXd() is passed, and
			// UnregisterOverlayStateListener takes no listener, so it acts without naming one.
			IsSeaBN88feZrNKRVJp.LruMz22FZb(services.n1XRc8L1NQ(), listener.oF8YTYPWXd());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UnregisterOverlayStateListener()
		{
			IsSeaBN88feZrNKRVJp.X4BPmG10UB(services.n1XRc8L1NQ());
		}
	}
}
