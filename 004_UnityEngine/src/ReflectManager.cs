/*
 * Resolves types and methods by name inside one loaded assembly, which CheckAssembly finds by
 * scanning the current AppDomain and caches in a static field. The three public lookups all go
 * through it and return null when the assembly, type or method is not found.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

public class ReflectManager
{
	// The game scripts' own assembly, where the skill and wingman Script names live.
	private const string TargetAssemblyName = "Assembly-CSharp";

	/// <summary>
	/// Stays null until a matching assembly is found; a failed scan is not cached, so the next call
	/// scans again.
	/// </summary>
	private static Assembly cachedAssembly;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static Assembly CheckAssembly()
	{
		if (ReflectManager.cachedAssembly != null)
		{
			return ReflectManager.cachedAssembly;
		}
		Assembly[] array = AppDomain.CurrentDomain.GetAssemblies();
		for (int num2 = 0; num2 < array.Length; num2++)
		{
			Assembly assembly = array[num2];
			AssemblyName assemblyName = assembly.GetName();
			if (assemblyName.Name == ReflectManager.TargetAssemblyName)
			{
				ReflectManager.cachedAssembly = assembly;
				break;
			}
		}
		return ReflectManager.cachedAssembly;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static MethodInfo FindStaticFuncByName(string funcName)
	{
		// Only the first two segments are used, so "A.B.C" looks up type "A" and method "B".
		string[] array = funcName.Split('.');
		if (array.Length < 2)
		{
			return null;
		}
		Assembly assembly = ReflectManager.CheckAssembly();
		if (assembly == null)
		{
			return null;
		}
		Type type = assembly.GetType(array[0]);
		if (type == null)
		{
			return null;
		}
		// Finds public methods, static or instance, and throws AmbiguousMatchException if the name
		// is overloaded.
		MethodInfo method = type.GetMethod(array[1]);
		if (method == null)
		{
			return null;
		}
		return method;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Type GetTypeByName(string className)
	{
		Assembly assembly = ReflectManager.CheckAssembly();
		if (assembly == null)
		{
			return null;
		}
		Type type = assembly.GetType(className);
		if (type == null)
		{
			return null;
		}
		return type;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static object CreateObject(string str)
	{
		Type typeByName = ReflectManager.GetTypeByName(str);
		if (typeByName != null)
		{
			// Needs a public parameterless constructor, otherwise this throws rather than
			// returning null.
			return Activator.CreateInstance(typeByName);
		}
		return null;
	}

	public ReflectManager()
	{
	}
}
