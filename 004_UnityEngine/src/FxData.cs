/*
 * Bundles an owner transform, a skill id, its SkillConfig and an index.
 */
using UnityEngine;
using Protocols;
using AppAdvisory.SharpServer;
using System.Runtime.CompilerServices;

public class FxData
{
	public Transform owner;
	public string skillId;
	public SkillConfig skillConfig;
	public int index;
}
