// Stand-in for the engine's animation components (Animator, Animation): state held; nothing is animated.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
	}

	public class Animation : Behaviour { }
}
