/*
 * Drives a panel of five attribute bars (speed, boost power, maneuverability, HP, attack), each a
 * Slider with a percentage Text beneath it. Awake finds the five bar transforms and sets each
 * slider's range from ConstConfig. Init then sets the values at once, and DoAnimation tweens to
 * new values with DOTween. Both read constConfig and attrComponetArr, which only Awake fills, so
 * neither may be called before Awake has run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;
using VcTi7a2zy7oRaQljq3F;
public class PropertyComponet : MonoBehaviour
{
	/// <summary>
	/// Fixed order used by every method: 0 speed, 1 boost power, 2 maneuverability, 3 HP, 4 attack.
	/// </summary>
	private Transform[] attrComponetArr = new Transform[5];
	/// <summary>
	/// Cached in Awake so that Init and DoAnimation can convert raw values to percentages against
	/// the same min and max the sliders use.
	/// </summary>
	private ConstConfig constConfig;
	/// <summary>
	/// Sets the range on both the outer slider and a nested child slider of each bar, but sets no
	/// values.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		for (int i = 0; i < attrComponetArr.Length; i++)
		{
			// The child name is built from the 1-based index, so the hierarchy needs five matching
			// children. A missing child leaves a null entry, and the GetComponent calls below then
			// fail.
			attrComponetArr[i] = base.transform.Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(81414) + (i + 1) + eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(81430));
		}
		// Taken once here, so config changes after Awake do not reach the slider ranges.
		constConfig = ConfigManager.GetConstConfig();
		attrComponetArr[0].GetComponent<Slider>().maxValue = constConfig.RateSpeedMax;
		attrComponetArr[0].GetComponent<Slider>().minValue = constConfig.RateSpeedMin;
		attrComponetArr[1].GetComponent<Slider>().maxValue = constConfig.RatePowerMax;
		attrComponetArr[1].GetComponent<Slider>().minValue = constConfig.RatePowerMin;
		attrComponetArr[2].GetComponent<Slider>().maxValue = constConfig.RateManeuMax;
		attrComponetArr[2].GetComponent<Slider>().minValue = constConfig.RateManeuMin;
		attrComponetArr[3].GetComponent<Slider>().maxValue = constConfig.RateHPMax;
		attrComponetArr[3].GetComponent<Slider>().minValue = constConfig.RateHPMin;
		attrComponetArr[4].GetComponent<Slider>().maxValue = constConfig.RateAttackMax;
		attrComponetArr[4].GetComponent<Slider>().minValue = constConfig.RateAttackMin;
		// The nested slider gets the same range as its outer slider, but Init and DoAnimation
		// never set its value.
		attrComponetArr[0].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().maxValue = constConfig.RateSpeedMax;
		attrComponetArr[0].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().minValue = constConfig.RateSpeedMin;
		attrComponetArr[1].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().maxValue = constConfig.RatePowerMax;
		attrComponetArr[1].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().minValue = constConfig.RatePowerMin;
		attrComponetArr[2].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().maxValue = constConfig.RateManeuMax;
		attrComponetArr[2].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().minValue = constConfig.RateManeuMin;
		attrComponetArr[3].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().maxValue = constConfig.RateHPMax;
		attrComponetArr[3].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().minValue = constConfig.RateHPMin;
		attrComponetArr[4].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().maxValue = constConfig.RateAttackMax;
		attrComponetArr[4].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71890)).GetComponent<Slider>().minValue = constConfig.RateAttackMin;
	}
	/// <summary>
	/// Shows the given attributes immediately, with no tween, by setting each slider value and its
	/// percentage label. The second parameter is not read.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(AircraftAttrConfig currentEffectDataConfig, AircraftAttrConfig maxEffectDataConfig)
	{
		attrComponetArr[0].GetComponent<Slider>().value = currentEffectDataConfig.MaxSpeed;
		attrComponetArr[1].GetComponent<Slider>().value = currentEffectDataConfig.BoostPower;
		attrComponetArr[2].GetComponent<Slider>().value = currentEffectDataConfig.Maneuverability;
		attrComponetArr[3].GetComponent<Slider>().value = currentEffectDataConfig.MaxHP;
		attrComponetArr[4].GetComponent<Slider>().value = currentEffectDataConfig.Attack;
		// Percentage is (value − min) × 100 / (max − min). For example, with min 100, max 300 and
		// MaxSpeed 200, this gives 100 × 100 / 200 = 50.
		attrComponetArr[0].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().text = ((currentEffectDataConfig.MaxSpeed - constConfig.RateSpeedMin) * 100L / (constConfig.RateSpeedMax - constConfig.RateSpeedMin)).ToString();
		attrComponetArr[1].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().text = ((currentEffectDataConfig.BoostPower - constConfig.RatePowerMin) * 100L / (constConfig.RatePowerMax - constConfig.RatePowerMin)).ToString();
		attrComponetArr[2].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().text = ((currentEffectDataConfig.Maneuverability - constConfig.RateManeuMin) * 100L / (constConfig.RateManeuMax - constConfig.RateManeuMin)).ToString();
		attrComponetArr[3].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().text = ((currentEffectDataConfig.MaxHP - constConfig.RateHPMin) * 100L / (constConfig.RateHPMax - constConfig.RateHPMin)).ToString();
		attrComponetArr[4].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().text = ((currentEffectDataConfig.Attack - constConfig.RateAttackMin) * 100L / (constConfig.RateAttackMax - constConfig.RateAttackMin)).ToString();
	}
	/// <summary>
	/// Tweens the five bars and labels over 1.5 seconds toward the given attributes. It starts from
	/// whatever Init or an earlier animation left on the panel.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoAnimation(AircraftAttrConfig currentEffectDataConfig)
	{
		// DOValue moves the slider from its current value to the target. The slider's own min and
		// max still clamp the result.
		attrComponetArr[0].GetComponent<Slider>().DOValue(currentEffectDataConfig.MaxSpeed, 1.5f);
		attrComponetArr[1].GetComponent<Slider>().DOValue(currentEffectDataConfig.BoostPower, 1.5f);
		attrComponetArr[2].GetComponent<Slider>().DOValue(currentEffectDataConfig.Maneuverability, 1.5f);
		attrComponetArr[3].GetComponent<Slider>().DOValue(currentEffectDataConfig.MaxHP, 1.5f);
		attrComponetArr[4].GetComponent<Slider>().DOValue(currentEffectDataConfig.Attack, 1.5f);
		// Same percentage formula as Init, but DOText reveals the new string over 1.5 seconds
		// instead of setting it at once, so the label stays in step with the slider tween.
		attrComponetArr[0].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().DOText(((currentEffectDataConfig.MaxSpeed - constConfig.RateSpeedMin) * 100L / (constConfig.RateSpeedMax - constConfig.RateSpeedMin)).ToString(), 1.5f);
		attrComponetArr[1].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().DOText(((currentEffectDataConfig.BoostPower - constConfig.RatePowerMin) * 100L / (constConfig.RatePowerMax - constConfig.RatePowerMin)).ToString(), 1.5f);
		attrComponetArr[2].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().DOText(((currentEffectDataConfig.Maneuverability - constConfig.RateManeuMin) * 100L / (constConfig.RateManeuMax - constConfig.RateManeuMin)).ToString(), 1.5f);
		attrComponetArr[3].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().DOText(((currentEffectDataConfig.MaxHP - constConfig.RateHPMin) * 100L / (constConfig.RateHPMax - constConfig.RateHPMin)).ToString(), 1.5f);
		attrComponetArr[4].Find(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(61610)).GetComponent<Text>().DOText(((currentEffectDataConfig.Attack - constConfig.RateAttackMin) * 100L / (constConfig.RateAttackMax - constConfig.RateAttackMin)).ToString(), 1.5f);
	}
}
