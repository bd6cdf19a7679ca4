/*
 * Flies this aircraft around a looping array of path nodes. Each Update picks a random point near
 * the current node and turns its direction into a local-space steering bias. It passes that bias
 * to Apply, which eases speed, turns the stored Euler angles and moves the transform. Speed,
 * thrust, overloadParam and biasSum are shared by the steering code, the DOTween roll sequence and
 * the trail effect. Nothing moves until SetPath supplies nodes. SetAircraftSpeed and
 * SetAircraftRoll change overloadParam and biasSum.z for a short time.
 */
using System.Collections;
using UnityEngine;
using UnityEngineExt;
using DG.Tweening;
using System.Collections.Generic;

public class FlyControl : MonoBehaviour
{
	private float maxSpeed = 20f;
	private float baseSpeed = 20f;
	private float minSpeed = 0f, overloadSpeed = 20f, thrust = 0.5f;
	private float speed, acceleration;
	private float overloadParam = 1f;
	private Vector3 rotDelta;
	private Vector3 angles;
	private Quaternion orientation;
	private Vector3 turnRate;
	private Vector3 biasSum = Vector3.zero;
	private Bool3 valid;
	private bool inverted;
	private float lastRoll;
	private bool fogPushed;
	private float rolling = 0;
	private bool rotateSwitch = false;
	public bool Rolling {
		get { return rotateSwitch; }
	}
	private int currentIndex  = 0;
	private Vector3 pos;
	private FlyControl pairedPlane = null;
	private Transform[] path;
	private Vector3 errorAvoid;
	private bool avoiding = false;
	List<MeshRenderer> rnds = new List<MeshRenderer>();
	private Material[] materials;
	private Color baseColor;
	private bool takeOff = false;

	public int MaxSpeed { set { maxSpeed = value; } }

	public Quaternion Rotation {
		get { return orientation; }
	}

	public float OverloadFactor {
		get { return overloadParam; }
	}

	/// <summary>
	/// The speed of 200 is not clamped here; the first UpdateSpeed calls ease it down toward the
	/// current limit.
	/// </summary>
	public void Reset()
	{
		minSpeed = 0f;
		thrust = 0.5f;
		overloadParam = 1f;
		speed = 200f;
		acceleration = 0f;
		orientation = transform.rotation;
		angles = orientation.eulerAngles;
		fogPushed = false;
	}

	private void Awake()
	{
		Reset();
		MeshRenderer[] trs = transform.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer a in trs)
		{
			if (a.transform.name.StartsWith("VAC_PlaneW_Metal"))
			{
				rnds.Add(a);
				continue;
			}
			if (a.transform.parent && a.transform.parent.name == "VAC_Hull_Metal")
				rnds.Add(a);
		}
		materials = new Material[rnds.Count];
		// Each collected part gets its own texture offset of i/count, so the parts show different
		// slices of the texture; the first part's colour is what UpdateTrail starts from.
		for (int i = 0; i < rnds.Count; ++i)
		{
			materials[i] = rnds[i].material;
			materials[i].mainTextureOffset = new Vector2((float)i / rnds.Count, 0);
			if (i == 0)
				baseColor = materials[i].GetColor("_Color");
		}
	}

	// The turn rates are the aircraft's own, as AircraftControl steers with them; its Aircraft is added after this.
	private void Start()
	{
		turnRate = GetComponent<Aircraft>().MaxRotateAngularVelocity;
	}

	/// <summary>
	/// Wraps by whole turns into [min, max), then clamps. With the 0..360 range used here, 370
	/// becomes 10 and -5 becomes 355.
	/// </summary>
	private float ClampAngle(float angle, float min, float max)
	{
		while (angle >= max)
			angle -= 360;
		while (angle < min)
			angle += 360;

		if (min <= max)
		{
			if (angle < min)
				angle = min;
			else if (angle > max)
				angle = max;
		}
		else
		{
			float middle = (min + max) / 2;
			if (angle <= middle)
			{
				if (angle > max)
					angle = max;
			}
			else if (angle < min)
			{
				angle = min;
			}
		}
		return angle;
	}

	/// <summary>
	/// Splits the x and y turn rates by roll angle; z passes through unchanged. At angle 0 the
	/// tangent is 0, so off.y is |front.y|; the +90 step makes the tangent huge, so off.x is
	/// |front.x|.
	/// </summary>
	private Vector3 findPitch(Vector3 front, float angle)
	{
		//ось для разворота
		Vector3 off = front;
		float x = front.y;
		float y = front.x;
		//вычисляются доля слагаемого по оси для х и по оси для y
		float xamount = x * x * y * y / (y * y + x * x * Mathf.Tan(angle * Mathf.Deg2Rad) * Mathf.Tan(angle * Mathf.Deg2Rad));
		float yamount = y * y * (1 - xamount / (x * x));
		off.y = Mathf.Sqrt(xamount + yamount);
		angle += 90;
		xamount = x * x * y * y / (y * y + x * x * Mathf.Tan(angle * Mathf.Deg2Rad) * Mathf.Tan(angle * Mathf.Deg2Rad));
		yamount = y * y * (1 - xamount / (x * x));
		off.x = Mathf.Sqrt(xamount + yamount);
		return off;
	}

	/// <summary>
	/// A negative wantedSpeed asks for full speed (maxSpeed times overloadParam). Movement uses the
	/// forward direction halfway between before and after the turn.
	/// </summary>
	public void Apply(float wantedSpeed, Vector3 bias, Bool3 valid)
	{
		biasSum = bias;
		this.valid = valid;
		UpdateSpeed(wantedSpeed, bias);

		Vector3 before = transform.forward;
		UpdateRotation();
		Vector3 dir = Vector3.Slerp(before, transform.forward, 0.5f);
		transform.position += dir * speed * Time.smoothDeltaTime;
		SendMessage("DoTerrainHeight", new object[] { this.biasSum, thrust * overloadParam }, SendMessageOptions.DontRequireReceiver);
	}

	private void UpdateSpeed(float wanted, Vector3 bias)
	{
		float lastSpeed = speed;
		if (wanted < 0)
			wanted = maxSpeed * overloadParam;
		// Large steering costs speed: a bias magnitude of 1.5 gives 1 - (1.5 - 0.5)/4 = 0.75 of
		// the maximum.
		float limit = maxSpeed * overloadParam * (1 - Mathf.Max(bias.magnitude - 0.5f, 0) / 4);
		if (wanted > limit)
			wanted = limit;
		wanted = Mathf.Clamp(wanted, minSpeed, maxSpeed * overloadParam);

		float diff = Mathf.Abs(wanted - speed);
		if (diff < 0.01)
		{
			speed = wanted;
		}
		else
		{
			// The easing rate grows as the gap shrinks and is capped at 5. For example, base 20
			// with a gap of 40 gives 0.5 times the frame time.
			speed = Mathf.Lerp(speed, wanted, Time.smoothDeltaTime * Mathf.Min((baseSpeed * overloadParam) / diff, 5));
		}

		// Falls back to deltaTime so the division never uses a zero smoothDeltaTime.
		acceleration = (speed - lastSpeed) / (Time.smoothDeltaTime != 0 ? Time.smoothDeltaTime : Time.deltaTime);
		// Thrust eases toward the speed ratio plus a share of any positive acceleration, so
		// speeding up reads above 1 and the result is capped at 1.2.
		thrust = Mathf.Lerp(thrust, Mathf.Max(acceleration, 0) / baseSpeed * 0.7f + speed / maxSpeed, Time.smoothDeltaTime * 3);
		if (thrust > 1.2f)
			thrust = 1.2f;
	}

	private void UpdateRotation()
	{
		// Below a quarter of max speed, only yaw follows the bias.
		if (speed < maxSpeed / 4)
		{
			rotDelta.y = biasSum.x * Time.smoothDeltaTime * 2;
			angles.y = ClampAngle(angles.y + rotDelta.y, 0, 360);
		}
		else if (speed < maxSpeed * 0.05f)
		{
			rotDelta.y = biasSum.x * Time.smoothDeltaTime * turnRate.y * 2;
			angles.y = ClampAngle(angles.y + rotDelta.y + Random.Range(-0.1f, 0.1f), 0, 360);
			float prev = angles.x;
			angles.x = Mathf.LerpAngle(angles.x, Random.Range(-1f, 1f), Time.smoothDeltaTime * 3);
			rotDelta.x = angles.x - prev;
			prev = angles.z;
			angles.z = Mathf.LerpAngle(angles.z, Random.Range(-1f, 1f), Time.smoothDeltaTime * 3);
			rotDelta.z = angles.z - prev;
		}
		else
		{
			Vector3 lever = findPitch(turnRate, angles.z);
			rotDelta.x = -biasSum.y * Time.smoothDeltaTime * lever.x;
			rotDelta.y = biasSum.x * Time.smoothDeltaTime * lever.y;
			rotDelta.z = biasSum.z * Time.smoothDeltaTime * lever.z;
			// Very small pitch steps are dropped, so pitch does not drift from tiny bias values.
			if (Mathf.Abs(rotDelta.x) > 0.01f)
				angles.x = ClampAngle(angles.x + rotDelta.x, 0, 360);
			angles.y = ClampAngle(angles.y + rotDelta.y, 0, 360);

			if (valid.z)
			{
				angles.z = ClampAngle(angles.z, 0, 360);
				// A bias.z of 1 targets 90 degrees of roll. Each new arrival at +1 or -1 flips
				// inverted, and the target mirrors around 180.
				float wantedRoll = inverted ? 180 - biasSum.z * 90 : biasSum.z * 90;
				angles.z = Mathf.LerpAngle(angles.z, wantedRoll, Time.smoothDeltaTime * 10);
				if ((biasSum.z == 1 && lastRoll != 1) || (biasSum.z == -1 && lastRoll != -1))
					inverted = !inverted;
				lastRoll = biasSum.z;
			}
			else
			{
				inverted = false;
				lastRoll = 0;
				float prev = angles.z;
				// Without explicit roll control, the aircraft banks into turns: a full yaw bias at
				// full speed targets -45 degrees.
				angles.z = Mathf.LerpAngle(angles.z, -biasSum.x * 45 * speed / maxSpeed, Time.smoothDeltaTime * 1);
				rotDelta.z = angles.z - prev;
			}
		}

		// Yaw is applied before pitch, and roll is added only to the transform. The Rotation
		// property therefore excludes roll.
		orientation = Quaternion.Euler(new Vector3(0, angles.y, 0));
		orientation *= Quaternion.Euler(new Vector3(angles.x, 0, 0));
		transform.rotation = orientation;
		transform.Rotate(new Vector3(0, 0, angles.z));
	}

	private void Update()
	{
		if (path == null)
			return;

		// A positive dot means the aircraft has passed the plane through the node along its
		// forward axis.
		float dotProduct = Vector3.Dot(transform.position - pos, path[currentIndex].forward);
		if (avoiding || dotProduct > 0)
		{
			// After SetPath sets avoiding, the first target is taken from the start node itself,
			// without advancing the index.
			if (!avoiding)
			{
				currentIndex++;
				if (currentIndex >= path.Length)
					currentIndex = 0;
			}
			avoiding = false;
			Vector3 offset = Vector3.zero;
			Vector3 ubp = path[currentIndex].lossyScale;
			// The target lies within a third of the node's scale on its local x and y axes.
			offset.x = Random.Range(-ubp.x / 3, ubp.x / 3);
			offset.y = Random.Range(-ubp.y / 3, ubp.y / 3);
			offset = path[currentIndex].rotation * offset;
			pos = path[currentIndex].position + offset;
		}

		Vector3 wayPoint = pos - transform.position;
		// Steering softens with distance: 2000 units or more gives a factor of 0.5, and distance 0
		// gives 1.
		float it = 1 - 0.5f * Mathf.Clamp01(wayPoint.magnitude / 2000);
		wayPoint.Normalize();
		Vector3 dir = Quaternion.Inverse(transform.rotation) * wayPoint;

		// Sideways and vertical errors are boosted 3x and 2x, keep their sign and are limited to
		// magnitude 1.
		dir.x = Mathf.Sign(dir.x) * Mathf.Clamp01(Mathf.Abs(dir.x) * 3 * it);
		dir.y = Mathf.Sign(dir.y) * Mathf.Clamp01(Mathf.Abs(dir.y) * 2 * it);

		Bool3 v = Bool3.False;
		v.x = Mathf.Abs(dir.x) > Mathf.Epsilon;
		v.y = Mathf.Abs(dir.y) > Mathf.Epsilon;

		Vector3 bias;
		if (rotateSwitch)
		{
			v.z = true;
			bias = dir;
			// While rolling, the tween-driven biasSum.z is carried through Apply, which writes it
			// back into biasSum.
			bias.z = biasSum.z;
		}
		else
		{
			dir.z = 0;
			v.z = false;
			// Averages this frame's direction with the last one to damp sudden steering changes.
			bias = (dir + errorAvoid) / 2;
			errorAvoid = dir;
		}

		Apply(-1, bias, v);
		UpdateTrail();
	}

	public void SetPath(Transform[] pathNodes, int start)
	{
		path = pathNodes;
		currentIndex  = start;
		errorAvoid = Vector3.zero;
		avoiding = true;
	}

	public void SetAircraftSpeed(float speedFactor)
	{
		// Each accepted call starts its own three-second reset. The earliest pending reset returns
		// the factor to 1, even if a later call changed it.
		if (overloadParam == 2)
			return;
		overloadParam = speedFactor;
		StartCoroutine(ResetOverload());
	}

	private IEnumerator ResetOverload()
	{
		yield return new WaitForSeconds(3f);
		overloadParam = 1f;
	}

	public void SetAircraftRoll(bool rotateSwitch)
	{
		if(this.rotateSwitch)
		{
			return;
		}
		this.rotateSwitch = rotateSwitch;
		// Drives biasSum.z 0 to 1 to -1 to 0 in three 0.4-second tweens. A final 0.1-second dummy
		// tween delays EndRoll.
		DOTween.To(() => { return biasSum.z; }, x => { biasSum.z = x; }, 1, 0.4f).SetEase(Ease.InCubic).OnComplete(() => {
			DOTween.To(() => { return biasSum.z; }, x => { biasSum.z = x; }, -1, 0.4f).SetEase(Ease.Linear).OnComplete(() => {
				DOTween.To(() => { return biasSum.z; }, x => { biasSum.z = x; }, 0, 0.4f).SetEase(Ease.OutCubic).OnComplete(() => {

					int value = 0;
					DOTween.To(() => { return value; }, x => { value = x; }, 1, 0.1f).OnComplete(() => EndRoll());
				});
			});
		});
	}

	private void EndRoll()
	{
		this.rotateSwitch = false;
	}

	public void PlaneOut()
	{
		takeOff = true;
	}

	void UpdateTrail()
	{
		if (takeOff)
			return;
		// The colour stays at the base until speed exceeds maxSpeed and reaches white at 1.5 times
		// it. For example, speed 25 with max 20 gives 0.5.
		Color clr = Color.Lerp(baseColor, Color.white, Mathf.Clamp01(speed / maxSpeed * 2 - 2));
		foreach(MeshRenderer a in rnds)
		{
			a.material.SetColor("_Color", clr);
			Vector3 scl = a.transform.localScale;
			if (thrust > 1)
				scl.z = 1 + ((thrust - 1) * 10);
			a.transform.localScale = scl;
		}
	}
}
