/*
 * Plain data holder for a power-up's identifiers, count, spawn time, eaten flag and scene object.
 */
using UnityEngine;

public class PowerUpInfo
{
	public int guid;
    public string ID;
    public int count;
    public long spawnTime;
    public bool eaten;
    public GameObject gameObject;
    public string name;
}
