using UnityEngine;

/// <summary>
/// Component singleton: the first read of Instance creates a GameObject named after T with a T on
/// it and keeps it across scene loads. Destroying that object makes the next read create a new one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	static T m_instance;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				m_instance = go.AddComponent<T>();
			}
			return m_instance;
		}
	}
}
