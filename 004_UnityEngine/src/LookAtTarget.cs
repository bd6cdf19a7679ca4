/*
 * Points this object at target plus offset in LateUpdate, and also while editor gizmos draw.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {

	public Transform target;
	public Vector3 offset;

	void Start () {

	}

	void LateUpdate()
	{
		if(target)
		{
			transform.LookAt(target.position + offset);
		}
	}

	void OnDrawGizmos()
	{
		LateUpdate();
	}

} // LookAtTarget class
