using System;
using System.Collections.Generic;

namespace SharpServer
{
	public static class SharpServerConfig
	{
		/// <summary>
		/// Message type to wire id, set once at start-up; a type missing here cannot be sent or handled.
		/// </summary>
		public static Dictionary<Type, MessageDesc> MessageTable { get; set; } = new Dictionary<Type, MessageDesc>();
	}
}
