// Stand-in for the native games-services plug-in's handle base and start-up hook (obfuscated names kept as the project calls them); the native library is not there.
using System;
using System.Runtime.InteropServices;

namespace xxCOjGBUERm58QTsJcc
{
	/// <summary>Holds one native handle; subclasses release it through H4x2aUD47Vd.</summary>
	public abstract class dNnkpUBOfjCN0CHPO1D
	{
		readonly IntPtr m_Handle;

		protected dNnkpUBOfjCN0CHPO1D(IntPtr handle)
		{
			m_Handle = handle;
		}

		protected abstract void H4x2aUD47Vd(HandleRef handle);

		/// <summary>The handle, ready for a native call.</summary>
		protected HandleRef ab2Y559Cj3()
		{
			return new HandleRef(this, m_Handle);
		}
	}

	public static class y8Sne6e51w6UPLy6aUo
	{
		public static class MoRWYYeSOa6AteJJaVJ
		{
			public static void oglxXWkIjq(HandleRef self) { }
		}
	}
}

namespace xiSJXlkkK25dFjATkfY
{
	public static class o8rgOBk2vOIbYkMxTGN
	{
		/// <summary>Nothing to start without the native library.</summary>
		public static void LuxwJLyzeIGKq() { }
	}
}
