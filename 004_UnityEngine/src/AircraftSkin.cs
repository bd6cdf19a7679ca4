/*
 * Drives an aircraft mesh's paint scheme and colour tint at runtime. Awake records the renderer's
 * starting textures and shader values, and collects child parts whose shared material is named
 * "AmplifyShaderMaterial" as afterburners. SetPaint copies shader properties from a paint's prefab
 * material, or restores the recorded ones, then picks the diffuse and/or emission source texture
 * by the colour target. When a colour is given, it swaps in a tinted copy made by ReplaceColor,
 * then sets the afterburner materials. PreviewColor re-tints the current sources without changing
 * the paint, and two flags track tinted copies so the next SetPaint destroys them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;

public class AircraftSkin : MonoBehaviour
{
	/// <summary>
	/// Decides which channel (diffuse, emission or both) gets tinted and installed; SetPaint sets
	/// it from the paint or aircraft config, and PreviewColor only reads it.
	/// </summary>
	private ColorTarget m_colorTarget;

	private string m_paintID;

	/// <summary>
	/// Untinted source texture that tints are made from; SetupNewMainTex never destroys the texture
	/// this refers to.
	/// </summary>
	private Texture2D m_diffuseMap;

	private Texture2D m_emissionMap;

	private Texture2D m_originDiffuseMap;

	private Material m_material;

	private Material m_originMaterial;

	private Material m_afterburnerMaterial;

	private Material m_originAfterburnerMaterial;

	private string m_colorID;

	private List<Transform> m_afterburners = new List<Transform>();

	private List<Transform> m_otherParts = new List<Transform>();

	private float m_ambn;

	private float m_emin;

	private Texture m_originShadowMatCapLibrary;

	private Texture m_originEmissionMap;

	/// <summary>
	/// True while the material holds a tinted copy made by ReplaceColor; SetPaint then destroys
	/// that copy and skips its early return.
	/// </summary>
	private bool m_isMainTexReplaced;

	private bool m_isEmissionMapReplaced;

	private string m_aircraftID;

	private SceneType m_lastSceneType;

	private void Awake()
	{
		// Reading MeshRenderer.material gives this renderer its own material instance, so later
		// edits stay off the shared asset; m_material refers to that instance.
		m_originDiffuseMap = GetComponent<MeshRenderer>().material.mainTexture as Texture2D;
		m_diffuseMap = m_originDiffuseMap;
		m_emissionMap = GetComponent<MeshRenderer>().material.GetTexture("_EmiTex") as Texture2D;
		m_originMaterial = GetComponent<MeshRenderer>().material;
		// Kept so ApplyMaterialProperties with restoreOrigin can undo what a paint prefab copied
		// over.
		m_ambn = m_originMaterial.GetFloat("_Ambn");
		m_emin = m_originMaterial.GetFloat("_EminTex");
		m_originShadowMatCapLibrary = m_originMaterial.GetTexture("_ShadowMatCap");
		m_originEmissionMap = m_originMaterial.GetTexture("_EmiTex");
		m_material = m_originMaterial;
		m_afterburners.Clear();
		m_otherParts.Clear();
		Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			MeshRenderer component = componentsInChildren[i].GetComponent<MeshRenderer>();
			if ((bool)component)
			{
				Material sharedMaterial = component.sharedMaterial;
				// Afterburner parts are found by material name; if several match, the last one
				// found becomes the original afterburner material.
				if (sharedMaterial.name == "AmplifyShaderMaterial")
				{
					m_afterburners.Add(componentsInChildren[i]);
					m_originAfterburnerMaterial = sharedMaterial;
				}
			}
		}
		m_afterburnerMaterial = m_originAfterburnerMaterial;
		m_lastSceneType = MySceneManager.Instance.m_currentSceneType;
	}

	public void OnDisable()
	{
		// Unused assets are unloaded only when the current scene is Main and this object was also
		// created in Main.
		if (MySceneManager.Instance.m_currentSceneType == SceneType.Main && m_lastSceneType == SceneType.Main)
		{
			Resources.UnloadUnusedAssets();
		}
	}

	public void SetPaint(string aircraftID, string paintID, string colorID = "")
	{
		m_aircraftID = aircraftID;
		try
		{
			// If the paint and colour are unchanged and no tinted copy is on the material, the
			// material is only reassigned and no textures are rebuilt.
			if (paintID == m_paintID && colorID == m_colorID && !m_isMainTexReplaced && !m_isEmissionMapReplaced)
			{
				GetComponent<MeshRenderer>().material = m_material;
				return;
			}
			m_paintID = paintID;
			m_colorID = colorID;
			// Tinted textures (from PreviewColor or an earlier SetPaint) are runtime copies. They are
			// destroyed here so the new paint does not leak them.
			if (m_isMainTexReplaced)
			{
				Object.Destroy(GetComponent<MeshRenderer>().material.mainTexture);
				m_isMainTexReplaced = false;
			}
			if (m_isEmissionMapReplaced)
			{
				Object.Destroy(GetComponent<MeshRenderer>().material.GetTexture("_EmiTex"));
				m_isEmissionMapReplaced = false;
			}
			// An empty paintID restores the recorded originals and takes the colour target from
			// the aircraft config instead.
			if (paintID.Length > 0)
			{
				PaintConfig paintConfig = ConfigManager.GetPaintConfig(paintID);
				Material prefab = AssetManager.Load<Material>(paintConfig.Prefab);
				// A paint with no Prefab skips the copy here and restores the originals in the
				// else branch below.
				if (!string.IsNullOrEmpty(paintConfig.Prefab))
				{
					ApplyMaterialProperties(m_material, prefab);
				}
				if (!string.IsNullOrEmpty(paintConfig.Afterburner))
				{
					m_afterburnerMaterial = AssetManager.Load<Material>(paintConfig.Afterburner);
				}
				// Falls back to the original afterburner material when the paint names none or the
				// load yields nothing.
				if (!(bool)m_afterburnerMaterial)
				{
					m_afterburnerMaterial = m_originAfterburnerMaterial;
				}
				if (!string.IsNullOrEmpty(paintConfig.Prefab))
				{
					m_colorTarget = (ColorTarget)paintConfig.ColorTarget;
					switch ((ColorTarget)paintConfig.ColorTarget)
					{
					case ColorTarget.Emissive:
						m_emissionMap = (prefab.GetTexture("_EmiTex") as Texture2D);
						break;
					case ColorTarget.Diffuse:
						m_diffuseMap = (prefab.mainTexture as Texture2D);
						break;
					case ColorTarget.All:
						m_diffuseMap = (prefab.mainTexture as Texture2D);
						m_emissionMap = (prefab.GetTexture("_EmiTex") as Texture2D);
						break;
					}
				}
				else
				{
					ApplyMaterialProperties(m_material, m_originMaterial, true);
					m_diffuseMap = m_originDiffuseMap;
				}
			}
			else
			{
				m_diffuseMap = m_originDiffuseMap;
				ApplyMaterialProperties(m_material, m_originMaterial, true);
				m_afterburnerMaterial = m_originAfterburnerMaterial;
				// With the originals restored, the sources are read back from m_material, so tints
				// start from the unpainted textures.
				AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(m_aircraftID);
				m_colorTarget = (ColorTarget)aircraftConfig.ColorTarget;
				switch ((ColorTarget)aircraftConfig.ColorTarget)
				{
				case ColorTarget.Diffuse:
					m_diffuseMap = (m_material.mainTexture as Texture2D);
					break;
				case ColorTarget.Emissive:
					m_emissionMap = (m_material.GetTexture("_EmiTex") as Texture2D);
					break;
				case ColorTarget.All:
					m_diffuseMap = (m_material.mainTexture as Texture2D);
					m_emissionMap = (m_material.GetTexture("_EmiTex") as Texture2D);
					break;
				}
			}
			Texture mainTex = null;
			Texture emissionMap = null;
			if (m_diffuseMap != null)
			{
				mainTex = m_diffuseMap;
			}
			if (m_emissionMap != null)
			{
				emissionMap = m_emissionMap;
			}
			// Tinting needs colorID to be at least six hex digits; a bad value throws in
			// ReplaceColor and lands in the catch below, which only logs.
			if (!string.IsNullOrEmpty(colorID))
			{
				if (m_colorTarget == ColorTarget.Diffuse || m_colorTarget == ColorTarget.All)
				{
					mainTex = ReplaceColor(m_diffuseMap, colorID);
					m_isMainTexReplaced = true;
				}
				if (m_colorTarget == ColorTarget.Emissive || m_colorTarget == ColorTarget.All)
				{
					emissionMap = ReplaceColor(m_emissionMap, colorID);
					m_isEmissionMapReplaced = true;
				}
			}
			// Only the channels the colour target covers are installed; the other channel keeps
			// whatever texture the material already holds.
			if (m_colorTarget == ColorTarget.Diffuse || m_colorTarget == ColorTarget.All)
			{
				SetupNewMainTex(mainTex);
			}
			if (m_colorTarget == ColorTarget.Emissive || m_colorTarget == ColorTarget.All)
			{
				SetupNewEmissionMap(emissionMap);
			}
			for (int i = 0; i < m_afterburners.Count; i++)
			{
				SetAfterburnerMaterial(m_afterburners[i], m_afterburnerMaterial);
			}
			GetComponent<MeshRenderer>().material = m_material;
		}
		catch (System.Exception exception)
		{
			Debug.LogException(exception);
		}
	}

	public void SetupNewMainTex(Texture newTexture)
	{
		// If the current texture is not the untinted source, it is treated as an earlier tinted
		// copy and destroyed before the new one goes in.
		Material material = GetComponent<MeshRenderer>().material;
		if (material.mainTexture != m_diffuseMap)
		{
			Object.Destroy(material.mainTexture);
		}
		material.mainTexture = newTexture;
	}

	public void SetupNewEmissionMap(Texture newTexture)
	{
		Material material = GetComponent<MeshRenderer>().material;
		Texture2D texture2D = material.GetTexture("_EmiTex") as Texture2D;
		if (texture2D != m_emissionMap)
		{
			Object.Destroy(texture2D);
		}
		material.SetTexture("_EmiTex", newTexture);
	}

	private void SetAfterburnerMaterial(Transform part, Material material)
	{
		MeshRenderer component = part.GetComponent<MeshRenderer>();
		// Any afterburner renderer material other than the current afterburner material is
		// destroyed before being replaced.
		if (component.material != m_afterburnerMaterial)
		{
			Object.Destroy(component.material);
		}
		component.material = material;
	}

	public void PreviewColor(string colorID)
	{
		Debug.Log("PreviewColor: " + colorID);
		Texture mainTex = null;
		Texture emissionMap = null;
		// An empty colorID puts back the untinted source. A colour sets the flag first, so the
		// next SetPaint rebuilds and destroys the copy.
		switch (m_colorTarget)
		{
		case ColorTarget.Diffuse:
			mainTex = m_diffuseMap;
			if (!string.IsNullOrEmpty(colorID))
			{
				m_isMainTexReplaced = true;
				mainTex = ReplaceColor(m_diffuseMap, colorID);
			}
			SetupNewMainTex(mainTex);
			break;
		case ColorTarget.Emissive:
			emissionMap = m_emissionMap;
			if (!string.IsNullOrEmpty(colorID))
			{
				m_isEmissionMapReplaced = true;
				emissionMap = ReplaceColor(m_emissionMap, colorID);
			}
			SetupNewEmissionMap(emissionMap);
			break;
		case ColorTarget.All:
			mainTex = m_diffuseMap;
			emissionMap = m_emissionMap;
			if (!string.IsNullOrEmpty(colorID))
			{
				m_isMainTexReplaced = true;
				m_isEmissionMapReplaced = true;
				mainTex = ReplaceColor(m_diffuseMap, colorID);
				emissionMap = ReplaceColor(m_emissionMap, colorID);
			}
			SetupNewMainTex(mainTex);
			SetupNewEmissionMap(emissionMap);
			break;
		}
	}

	public Color GetMainTexDefaultColor()
	{
		// The pixel at (0, 0) counts as the default colour; ReplaceColor uses the same pixel as
		// the colour to swap out.
		return m_diffuseMap.DecompressPixel(0f, 0f);
	}

	public Color GetEmissionMapDefaultColor()
	{
		return m_emissionMap.DecompressPixel(0f, 0f);
	}

	private Texture ReplaceColor(Texture2D origin, string colorID)
	{
		Color originC = origin.DecompressPixel(0f, 0f);
		Color tarC = Color.white;
		// colorID is read as RRGGBB hex; for example "FF8000" gives r = 1, g = 128/255 ≈ 0.502 and
		// b = 0.
		tarC.r = System.Convert.ToByte(colorID.Substring(0, 2), 16) / 255f;
		tarC.g = System.Convert.ToByte(colorID.Substring(2, 2), 16) / 255f;
		tarC.b = System.Convert.ToByte(colorID.Substring(4, 2), 16) / 255f;
		// Mathf.Lerp clamps t to 0..1, so Quality 0 gives 0.5, 1 gives 0.75, and 2 or more gives
		// 1.
		float threshold = Mathf.Lerp(0.5f, 1f, (float)PlayerPrefData.Quality / 2f);
		return ((Texture)origin).ReplaceColor(originC, tarC, threshold);
	}

	private void ApplyMaterialProperties(Material target, Material source, bool restoreOrigin = false)
	{
		// When restoring, source is ignored and the values recorded in Awake are written back.
		if (restoreOrigin)
		{
			target.SetFloat("_Ambn", m_ambn);
			target.SetFloat("_EminTex", m_emin);
			target.SetTexture("_ShadowMatCap", m_originShadowMatCapLibrary);
			target.SetTexture("_EmiTex", m_originEmissionMap);
		}
		else
		{
			target.SetFloat("_Ambn", source.GetFloat("_Ambn"));
			target.SetFloat("_EminTex", source.GetFloat("_EminTex"));
			target.SetTexture("_ShadowMatCap", source.GetTexture("_ShadowMatCap"));
			target.SetTexture("_EmiTex", source.GetTexture("_EmiTex"));
		}
	}
}
