/*
 * Builds a small rendering studio under this object: three directional lights that affect only
 * layer 5, and a perspective camera whose image is shown on this object's RawImage. Awake creates
 * the lights and the camera. Start then sizes a RenderTexture from this object's RectTransform and
 * sends the camera's output to it, so Awake must run first. Update turns the lights around the
 * world up axis, and OnDestroy releases the texture.
 */
using UnityEngine;

public class FilmStudio : MonoBehaviour {

	private Camera mCamera;
	private RenderTexture mRenderTexture;
	private GameObject skyLight;
	private GameObject mainLight;
	private GameObject fillLight;

	void Awake () {

		skyLight = new GameObject("sky light");
		skyLight.transform.parent = transform;
		skyLight.transform.Rotate(new Vector3(60.0f, 0.0f, 0.0f));
		Light light = skyLight.AddComponent<Light>();
		light.type = LightType.Directional;
		light.intensity = 1.0f;
		light.shadows = LightShadows.Soft;
		light.shadowBias = 0.1f;
		light.shadowNormalBias = 0.0f;
		// Bit 5 limits this light to objects on layer 5, while the camera's mask of ~0 draws every
		// layer.
		light.cullingMask = (1 << 5);

		fillLight = new GameObject("Fill Light");
		fillLight.transform.parent = transform;
		fillLight.transform.Rotate(new Vector3(15.0f, 120.0f, 0.0f));
		light = fillLight.AddComponent<Light>();
		light.type = LightType.Directional;
		// At intensity 0 this light and the main light add nothing as set up here, so only the sky
		// light lights the scene.
		light.intensity = 0.0f;
		light.shadows = LightShadows.None;
		light.cullingMask = (1 << 5);

		mainLight = new GameObject("Main Light");
		mainLight.transform.parent = transform;
		mainLight.transform.Rotate(new Vector3(-75.0f, 240.0f, 0.0f));
		light = mainLight.AddComponent<Light>();
		light.type = LightType.Directional;
		light.intensity = 0.0f;
		light.shadows = LightShadows.None;
		light.cullingMask = (1 << 5);

		mCamera = new GameObject("Film Camera").AddComponent<Camera>();
		mCamera.transform.parent = transform;
		mCamera.clearFlags = CameraClearFlags.SolidColor;
		// An alpha of 0 clears the texture to transparent wherever nothing is drawn.
		mCamera.backgroundColor = new Color(156.0f / 255.0f, 202.0f / 255.0f, 226.0f / 255.0f, 0.0f);
		mCamera.orthographic = false;
		mCamera.fieldOfView = 30.0f;
		mCamera.cullingMask = ~0;
		mCamera.nearClipPlane = 1.0f;
		mCamera.farClipPlane = 10000.0f;
		mCamera.depthTextureMode = DepthTextureMode.None;
	}


	void Start () {

		RectTransform rt = gameObject.GetComponent<RectTransform>();

		// The rect size is truncated to whole pixels, so a width of 300.7 gives 300. The texture
		// has a 16-bit depth buffer.
		mRenderTexture = new RenderTexture((int)rt.rect.width, (int)rt.rect.height, 16, RenderTextureFormat.ARGB32);

		// A quality setting of 0 means antialiasing is off, so the texture keeps its default
		// sample count.
		if (QualitySettings.antiAliasing > 0)
			mRenderTexture.antiAliasing = QualitySettings.antiAliasing;

		mRenderTexture.filterMode = FilterMode.Bilinear;

		mRenderTexture.Create();

		mCamera.targetTexture = mRenderTexture;

		gameObject.GetComponent<UnityEngine.UI.RawImage>().texture = mRenderTexture;

		return;

	}

	void Update () {

		// The lights turn at 30, 20 and 10 degrees per second, so in 12 seconds the main light
		// turns 360° and the sky light 120°.
		mainLight.transform.Rotate(Vector3.up, Time.smoothDeltaTime * 30, Space.World);
		fillLight.transform.Rotate(Vector3.up, Time.smoothDeltaTime * 20, Space.World);
		skyLight.transform.Rotate(Vector3.up, Time.smoothDeltaTime * 10, Space.World);

		return;

	}

	void OnEnable () { return; }

	void OnDisable () { return; }

	void OnDestroy() {

        // Unity's bool check is false if Start never created the texture or it was already
        // destroyed.
        if (mRenderTexture)
        {
            mRenderTexture.DiscardContents();
            Destroy(mRenderTexture);
        }

        return;

	}

	public Camera GetCamera () {

		return mCamera;

	}

} // FilmStudio class
