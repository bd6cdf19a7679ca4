/// <summary>
/// Singleton of a plain class, created with new on first use and never a component. It derives from
/// UnityEngine.Object only so that subclasses reach Instantiate, Destroy and DontDestroyOnLoad
/// unqualified; their Update and the like run only where an owner calls them.
/// </summary>
public class SingletonTemplate<T> : UnityEngine.Object where T : SingletonTemplate<T>, new()
{
	static T m_instance;

	public static T Instance
	{
		get
		{
			// A plain reference test: the engine's destroyed-object test has no say here.
			if ((object)m_instance == null)
			{
				m_instance = new T();
			}
			return m_instance;
		}
	}

	public static T Inst()
	{
		return Instance;
	}
}
