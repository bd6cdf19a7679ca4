// Stand-in for the engine's UnityEngine.LayerMask (layer bit masks; names from the project's layer settings).
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		// The engine's built-in layers (0-5) and the user layers (8 on) named by the project's code,
		// standing in for the project's layer settings, which are not in the repository.
		static readonly string[] s_Names = MakeNames();

		static string[] MakeNames()
		{
			var names = new string[32];
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			string[] user = { "Player", "Solid", "Weapon", "Bound", "Collectable", "SpeedUp", "CheckPoint", "Fracture",
				"GuidanceTrigger", "Wingman", "TravelVehicle", "TravelWeapon", "MapTrigger", "Turret", "Terrain", "Vehicle" };
			for (int i = 0; i < user.Length; i++) names[8 + i] = user[i];
			return names;
		}

		int m_Mask;

		public int value { get => m_Mask; set => m_Mask = value; }

		public static implicit operator int(LayerMask mask) => mask.m_Mask;
		public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

		public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (var n in layerNames)
			{
				int layer = NameToLayer(n);
				if (layer != -1) mask |= 1 << layer;
			}
			return mask;
		}
	}
}
