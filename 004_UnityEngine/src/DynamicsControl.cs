using UnityEngine;

public class DynamicsControl : MonoBehaviour
{
	[SerializeField] public float m_Smoothing;
	[SerializeField] public ControlItem[] m_ControlItems;       // An array of items to be controlled (i.e. ailerons, elevators, rudders etc)

	private AircraftControl aircraftControl;                    // A reference to the AircraftControl component
	private Vector3 inputBias;
	private float throttle;                                     // Used to store the current throttle value


	[System.Serializable]
	public class ControlItem
	{
		public Transform transform;                             // the transform of the item
		public Type type;                                       // the type of the item
		public RotateAxis rotateAxis;                           // the axis that the item should rotate around
		public float amount = 10f;                              // the maximum amount the item should be rotated
		public bool reverse;                                    // should the amount this is donked by be reversed? (e.g. elevons)

		[HideInInspector] public Quaternion originalLocalRotation;    // the original rotation of the item


		// Specifies the type of item to be controlled
		public enum Type
		{
			LeftAileron,
			RightAileron,
			Elevator,
			LeftElevon,
			RightElevon,
			Rudder,
			LeftRuddervator,
			RightRuddervator,
			LeftEngine,
			RightEngine,
			Accelerator,
			LeftAccelerator,
			RightAccelerator,
			Rotation
		}


		// Specifies the axis that the item should rotate around
		public enum RotateAxis
		{
			X, Y, Z
		}
	}


	void Start()
	{
		// Set the original rotation of the items relative to their parents
		foreach (ControlItem item in m_ControlItems)
		{
			item.originalLocalRotation = item.transform.localRotation;
		}
	}

	
	/// <summary>
	/// obj[0] must box a Vector3 and obj[1] a float, otherwise the casts throw.
	/// </summary>
	public void DynamicControlInput(object[] obj)
	{
		inputBias = (Vector3)obj[0];
		throttle = (float)obj[1];
	}


	// Update is called once per frame
	void Update()
	{
		// Live values from AircraftControl overwrite anything passed to DynamicControlInput every
		// frame. The lookup repeats each frame until the component is found, and until then the
		// last passed values stay in use.
		if (aircraftControl)
		{
			inputBias = aircraftControl.InputBias;
			throttle = aircraftControl.Throttle;
		}
		else
		{
			aircraftControl = GetComponent<AircraftControl>();
		}

		foreach (ControlItem item in m_ControlItems)
		{
			// reverse only flips the pitch and yaw terms; aileron and roll terms ignore it.
			float direction = item.reverse ? -1f : 1f;

			// rotate each item according to its own specification
			switch (item.type)
			{
				case ControlItem.Type.LeftAileron:
					RotateItem(item, Quaternion.Euler(item.amount*inputBias.z, 0f, 0f));
					break;

				case ControlItem.Type.RightAileron:
					RotateItem(item, Quaternion.Euler(-item.amount*inputBias.z, 0f, 0f));
					break;

				case ControlItem.Type.Elevator:
					RotateItem(item, Quaternion.Euler(item.amount*-inputBias.y*direction, 0f, 0f));
					break;

				case ControlItem.Type.LeftElevon:
					RotateItem(item, Quaternion.Euler(item.amount*(inputBias.y*direction + inputBias.z), 0f, 0f));
					break;

				case ControlItem.Type.RightElevon:
					RotateItem(item, Quaternion.Euler(item.amount*(inputBias.y*direction - inputBias.z), 0f, 0f));
					break;

				case ControlItem.Type.Rudder:
					RotateItem(item, Quaternion.Euler(0f, item.amount*-inputBias.x*direction, 0f));
					break;

				case ControlItem.Type.LeftRuddervator:
					RotateItem(item, Quaternion.Euler(0f, item.amount*(-inputBias.x*direction - inputBias.y), 0f));
					break;

				case ControlItem.Type.RightRuddervator:
					RotateItem(item, Quaternion.Euler(0f, item.amount*(-inputBias.x*direction + inputBias.y), 0f));
					break;

				case ControlItem.Type.LeftEngine:
					RotateItem(item, Quaternion.Euler(item.amount*(inputBias.y*direction + inputBias.z), item.amount*(-inputBias.x*direction), 0f));
					break;

				case ControlItem.Type.RightEngine:
					RotateItem(item, Quaternion.Euler(item.amount*(inputBias.y*direction - inputBias.z), item.amount*(-inputBias.x*direction), 0f));
					break;

				case ControlItem.Type.Accelerator:
					// Throttle 1 gives no deflection, throttle 0 the full amount.
					RotateItem(item, Quaternion.Euler(item.amount*(1f - throttle), 0f, 0f));
					break;

				case ControlItem.Type.LeftAccelerator:
					// 0.5 maps to 0 and 1.3 to 1, clamped; throttle 0.9 gives 0.5, half of amount.
					var inverseLerpLeft = Mathf.InverseLerp(0.5f, 1.3f, throttle);
					var rotationLeft = Quaternion.Euler(0f, -item.amount * inverseLerpLeft, 0f);
					RotateItem(item, rotationLeft);
					break;
			
				case ControlItem.Type.RightAccelerator:
					var inverseLerpRight = Mathf.InverseLerp(0.5f, 1.3f, throttle);
					var rotationRight = Quaternion.Euler(0f, item.amount * inverseLerpRight, 0f);
					RotateItem(item, rotationRight);
					break;
			
				case ControlItem.Type.Rotation:
					// Spin rate grows with throttle squared: throttle 0.5 gives a quarter of
					// amount.
					var throttle2 = throttle * throttle;
					SpinItem(item, item.amount * throttle2);
					break;
			}
		}
	}


	private void RotateItem(ControlItem item, Quaternion rotation)
	{
		// Target is relative to the pose captured in Start, so Start must have run first.
		var target = (item.originalLocalRotation * rotation);
		// Eases a fixed fraction of the remaining angle per frame: m_Smoothing 5 at 0.02 s gives
		// 0.1. Slerp clamps t, so a product of 1 or more snaps straight to the target.
		item.transform.localRotation = Quaternion.Slerp(item.transform.localRotation, target, m_Smoothing * Time.smoothDeltaTime);
	}


	/// <summary>
	/// Unlike RotateItem this adds rotation every frame without easing; rotateAxis is read only
	/// here.
	/// </summary>
	private void SpinItem(ControlItem item, float amount)
	{
		switch (item.rotateAxis)
		{
			case ControlItem.RotateAxis.X:
				item.transform.Rotate(Vector3.right, amount * m_Smoothing * Time.smoothDeltaTime);
				break;

			case ControlItem.RotateAxis.Y:
				item.transform.Rotate(Vector3.up, amount * m_Smoothing * Time.smoothDeltaTime);
				break;

			case ControlItem.RotateAxis.Z:
				// Z spins the opposite way to the X and Y cases.
				item.transform.Rotate(Vector3.forward, -amount * m_Smoothing * Time.smoothDeltaTime);
				break;
		}
	}
}
