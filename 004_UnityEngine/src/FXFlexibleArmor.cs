/*
 * Gives the owning aircraft an amber highlight that fades out over 1 and starts its Ones luminous
 * animation.
 */
using UnityEngine;

public class FXFlexibleArmor : FXBase
{
	private void Start()
	{
		Aircraft aircraft = owner as Aircraft;
		Color color = new Color(1f, 0.7529412f, 0f, 1f);
		aircraft.AddHighLight(t => { return color * (1 - t); }, 1);
		aircraft.LuminousAnimation(LuminousAnimationType.Ones);
	}
}
