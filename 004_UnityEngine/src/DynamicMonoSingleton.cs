using UnityEngine;

/// <summary>
/// Base of components meant to exist once (ReferenceTrajectory); nothing reads an instance through it.
/// </summary>
public class DynamicMonoSingleton<T> : MonoBehaviour where T : DynamicMonoSingleton<T>
{
}
