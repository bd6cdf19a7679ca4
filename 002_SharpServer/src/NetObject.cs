/*
 * A disposable network object with a single Update method.
 */
using System;

namespace SharpServer
{
	public interface NetObject : IDisposable
	{
		void Update();
	}
}
