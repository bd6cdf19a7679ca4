/*
 * Cross-fades a sequence of atlas sprites using two stacked UI images whose opacities move
 * opposite ways. InitAnim loads the sprites, hides both images and maps the curve's last key onto
 * animTime and the sprite count. After the delay, Update samples m_curve each frame, sets the two
 * alphas from how far the curve is from the next step, and gives the next sprite to alternating
 * images until Pttest passes the sprite count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngineExt;

public class ScreenAnim : MonoBehaviour {
	Image imageFrame1;
	Image imageFrame2;

	bool needResetSetate = false;
    bool firstKeyIsTransparent = false;
    List<Sprite> imageList = new List<Sprite>();
    float animTime = 0;
	float totalTime = 0;
	int Pttest = 0;

	[SerializeField]
	public AnimationCurve m_curve;

	float m_timeScale;
	float m_valueScale;

	Color imgaeColor1;
	Color imageColor2;

	float changeNumber = 0;

    private void Awake()
    {
        imageFrame1 = transform.Find("Image1").GetComponent<Image>();
        imageFrame2 = transform.Find("Image2").GetComponent<Image>();
        // Image2 is moved last among its siblings so it draws over Image1.
        imageFrame2.transform.SetAsLastSibling();
    }

	private void Start() {

	}

	private void Update() {
		if (!needResetSetate) {
			return;
		}

		if (imageList.Count == 0 || Pttest > imageList.Count) {
			return;
		}

		totalTime += Time.smoothDeltaTime;
		Sprite sprtie = null;

		// This is the curve's remaining distance to step Pttest, in sprite-step units: with
		// valueScale 0.25, Pttest 2 and curve 0.4, (0.5 - 0.4) / 0.25 = 0.4.
		changeNumber = (m_valueScale * Pttest - m_curve.Evaluate(totalTime * m_timeScale)) / m_valueScale;
		// Without the flag, steps 0 and 1 use alpha 0 or 1 only, with no fade.
		if (!firstKeyIsTransparent && Pttest <= 1) {
			changeNumber = 0;
		}

		if (Pttest % 2 == 0) {
			imgaeColor1 = new Color (1, 1, 1, changeNumber);
			imageColor2 = new Color (1, 1, 1, 1 - changeNumber);
		} else if (Pttest % 2 == 1) {
			imgaeColor1 = new Color (1, 1, 1, 1 - changeNumber);
			imageColor2 = new Color (1, 1, 1, changeNumber);
		}
		imageFrame1.color = imgaeColor1;
		imageFrame2.color = imageColor2;

		// A step ends when the curve reaches Pttest times valueScale, or when the time passes
		// animTime.
		if (m_curve.Evaluate(totalTime * m_timeScale) >= m_valueScale * Pttest || totalTime > animTime)
		{
			if (Pttest < 1 && imageFrame2.gameObject.activeSelf) {
				imageFrame2.gameObject.SetActive (false);
			} else {
				imageFrame2.gameObject.SetActive (true);
			}

			sprtie = imageList [Pttest % imageList.Count];

			if (Pttest % 2 == 0) {
				imageFrame1.overrideSprite = sprtie;
			} else {
                if (Pttest % 2 == 1)
                {
                    imageFrame2.overrideSprite = sprtie;
                }
			}
			Pttest++;
		}

		if (totalTime > animTime) {
			totalTime = 0;
		}
	}

	public void InitAnim(string atlasPath, float animTime, int spriteNum, float delayTime = 0, bool firstKeyIsTransparent = false)
    {
        // Sprites load only on the first call; later calls reuse the list.
        if (imageList.Count == 0)
        {
            for (int i = 0; i < spriteNum; i++)
            {
                Sprite sp = AtlasManager.LoadSprite(atlasPath + i);

                if (sp == null)
                {
                    if (i < 1)
                        Debug.LogError("invalid path：");
                    break;
                }

                imageList.Add(sp);
            }
        }

        this.animTime = animTime;
        this.firstKeyIsTransparent = firstKeyIsTransparent;

        imageFrame1.color = new Color(1, 1, 1, 0);
        imageFrame2.color = new Color(1, 1, 1, 0);

        if (imageList.Count > 0)
        {
            imageFrame1.overrideSprite = imageList[0];
            imageFrame2.overrideSprite = imageList[0];
        }

        imageFrame1.SetNativeSize();
        imageFrame2.SetNativeSize();

		Keyframe[] keys = m_curve.keys;
		float time = keys[keys.Length - 1].time;
		float value = keys[keys.Length - 1].value;
		// A last key of value 1 with 4 sprites gives valueScale 0.25.
		m_valueScale = value / imageList.Count;
		m_timeScale = time / animTime;

        StartCoroutine(_DelayInit(delayTime));
    }

	/// <summary>
	/// Update does nothing until this sets needResetSetate, and the counters restart here.
	/// </summary>
	IEnumerator _DelayInit(float delayTime){
		
		yield return new WaitForSeconds (delayTime);
		needResetSetate = true;
		Pttest =0;
		totalTime = 0;
	}
}
