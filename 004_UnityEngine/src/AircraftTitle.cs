/*
 * Floats a billboard title over one aircraft, holding its name, stealth and emoji icons and a
 * ring, and picks firework emoji sprites for kill, death and win events. Init must run first: it
 * finds the child objects, swaps in materials and fills the firework table. Start then sets the
 * team colour and subscribes to the aircraft's state events. Each LateUpdate re-places, scales,
 * fades and tints the title from the main camera's distance and the local player's targets. The
 * kill and death methods share a kill streak counter and a list of killer ids that choose which
 * firework plays.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Protocols;
using UnityEngine.UI;
using UnityEngineExt;

public class AircraftTitle : MonoBehaviour
{

	public void Init(Player_InitData data, Aircraft airPlane)
	{
		aircraft = airPlane;
		stealthIcon = transform.Find("flags/stealth/img").gameObject;
		nameText = transform.Find("WS_Group/text").gameObject;
		// Reading .material gives this renderer its own material, so the shader and colour changes
		// below touch only this title.
		nameMaterial = nameText.GetComponent<MeshRenderer>().material;
		nameMaterial.shader = Shader.Find("NORVOFEN/UI_TextMesh3D_RedAndBlue_ZBias");
		var textMesh = nameText.GetComponent<TextMesh>();
		textMesh.text = airPlane.Name;
		emojiIcon = transform.Find("flags/emojiIcon").gameObject;
		emojiMaterial = emojiIcon.GetComponent<MeshRenderer>().material;
		depthMask = transform.Find("flags/depthMask/img").gameObject;
		depthMask.SetActive(false);
		depthMaskMaterial = depthMask.GetComponent<MeshRenderer>().material;
		var style = new GUIStyle();
		style.font = textMesh.font;
		style.fontSize = textMesh.fontSize;
		style.fontStyle = textMesh.fontStyle;
		var nameSize = style.CalcSize(new GUIContent(name));
		var frame = nameText.transform.Find("frame");
		// Sizes the frame to the measured text width; a width of 60 gives an x scale of 60 / 10 +
		// 0.4 = 6.4.
		frame.localScale = new Vector3(nameSize.x / 10 + 0.4f, 1.2f, 1f);
		killCount = 0;
		killerIds = new List<long>();
		ring = transform.Find("ring/ring").gameObject;
		Material material = AssetManager.Load<Material>("Material/UI_TEXTMESH3D_ZBiaS");
		ringRenderer = ring.GetComponent<MeshRenderer>();
		Material oldMaterial = ringRenderer.material;
		ringRenderer.material = material;
		// The old instance is destroyed by hand because replacing the renderer's material does not
		// free it.
		Destroy(oldMaterial);
		Mesh mesh = ring.GetComponent<MeshFilter>().mesh;
		ringUVs = mesh.uv;
		if (aircraft.IsSelfPlayer())
		{
			ring.transform.localPosition = Vector3.zero;
		}
		ring.SetActive(false);

		// Six empty slots by default, so AI players and any unmatched net player end up with no
		// fireworks.
		var emojis = new string[6];
		if (!aircraft.IsAIPlayer())
		{
			if (aircraft.IsNetPlayer())
			{
				var players = SingletonTemplate<MySceneManager>.Instance.playerList.GetEnumerator();
				try
				{
					while (players.MoveNext())
					{
						var player = players.Current;
						if (player.name == aircraft.name)
						{
							// The firework string holds emoji ids separated by '|'; slot t is read
							// as EmojiType t.
							emojis = player.firework.Split('|');
							break;
						}
					}
				}
				finally
				{
					players.Dispose();
				}
			}
			else if (aircraft.IsSelfPlayer())
			{
				emojis = Singleton<PlayerManager>.Instance.EmojiUsing.Split('|');
			}
		}

		for (int t = 0; t < emojis.Length; t++)
		{
			if (!string.IsNullOrEmpty(emojis[t]))
				fireworks.Add((EmojiType)t, emojis[t]);
		}
		LoadFireworkSprites();
	}

	private void Start()
	{
		// Runs after Init has set aircraft and the materials, which this method reads.
		if (aircraft.IsSelfPlayer())
			baseColor = Color.white;
		else if (aircraft.IsMyEnemy())
			baseColor = Utility.UIColor(Palette.lightRad_Battle);
		else
			baseColor = Utility.UIColor(Palette.Lightblue_Battle);

		nameMaterial.color = baseColor;
		emojiMaterial.color = baseColor;
		aircraft.onStateChanged.AddListener(OnStateChanged);
		aircraft.onBuferStateChanged.AddListener(OnBufferStateChanged);
	}

	private void OnBufferStateChanged(BufferState state, bool active)
	{
		if (state != BufferState.Stealth)
			return;
		// The icon is shown while the stealth buffer is off and hidden while it is on.
		if (!active)
			stealthIcon.SetActive(true);
		else
			stealthIcon.SetActive(false);
	}

	private void OnStateChanged(Aircraft plane, BattleState oldState, BattleState newState)
	{
		if (oldState == BattleState.Die)
		{
			ring.SetActive(false);
		}
		if (newState == BattleState.EndFormation)
		{
			stealthIcon.SetActive(false);
		}
		// Other players' titles are hidden on death and shown again on any other state; the self
		// title stays and only resets its kill streak.
		if (!plane.IsSelfPlayer())
		{
			if (newState == BattleState.Die)
				transform.gameObject.SetActive(false);
			else
				transform.gameObject.SetActive(true);
		}
		else if (newState == BattleState.Die)
		{
			killCount = 0;
		}
	}

	private void LateUpdate()
	{
		UpdateTitle();
	}

	private void UpdateTitle()
	{
		if (aircraft == null)
		{
			return;
		}
		if (GameInfo.Recoding)
		{
			return;
		}
		if (GameInfo.PreviewMode)
		{
			return;
		}

		if (aircraft.IsSelfPlayer())
		{
			if (aircraft.State == BattleState.PreStart)
				nameText.SetActive(true);
			else
				nameText.SetActive(false);
		}
		else if (GameInfo.StrafeMode)
		{
			gameObject.SetActive(false);
		}

		// States outside 1 to 4, or an active stealth buffer, skip all placement and fading for
		// this frame.
		if ((int)aircraft.State < 1 || (int)aircraft.State > 4 || aircraft.HasState(BufferState.Stealth))
		{
			stealthIcon.SetActive(false);
		}
		else
		{
			float distanceScale = 40f;
			float distance = (aircraft.transform.position - Camera.main.transform.position).magnitude;
			float maxDistance = 300f;
			// Fades in between 20 and 25 units from the camera and out between 300 and 320; at
			// 22.5 units alpha is 0.5 x 1 = 0.5, at 310 it is 1 x 0.5 = 0.5.
			float alpha = Mathf.InverseLerp(20f, 25f, distance) * Mathf.InverseLerp(20f + maxDistance, maxDistance, distance);
			Color color = nameMaterial.color;
			float power = 0.3f;
			float duration = 0.1f;
			Entity target = null;
			if (aircraft.IsMyEnemy())
			{
				// A gun target counts unless the local player has locked some other target, which
				// sets target back to null.
				if (Aircraft.Self.GunTarget == aircraft)
				{
					target = aircraft;
				}
				if (Aircraft.Self.Target == aircraft)
				{
					target = aircraft;
				}
				else if (Aircraft.Self.Target != null)
				{
					target = null;
				}

				if (target == aircraft)
				{
					// On the frame the highlight starts, the current colour and time are stored so
					// the blend runs from there over 0.1 s; both Lerps clamp, so it holds at the
					// end value.
					if (target != lastTarget)
					{
						lastChangeTime = Time.time;
						fromColor = nameMaterial.color;
					}
					color = Color.Lerp(fromColor, new Color(1f, 0.5f, 0.5f, 1f), (Time.time - lastChangeTime) / duration);
					power = Mathf.Lerp(0.3f, 0.8f, (Time.time - lastChangeTime) / duration);
				}
				else
				{
					// Only an aircraft that was just highlighted restarts the timer; otherwise the
					// clamped blend stays at baseColor and power 0.3.
					if (target != lastTarget && lastTarget == aircraft)
					{
						lastChangeTime = Time.time;
						fromColor = nameMaterial.color;
					}
					color = Color.Lerp(fromColor, baseColor, (Time.time - lastChangeTime) / duration);
					power = Mathf.Lerp(0.8f, 0.3f, (Time.time - lastChangeTime) / duration);
				}
			}
			nameMaterial.color = color;
			emojiMaterial.color = color;
			lastTarget = target;

			// Grows with distance but never below 1; at 160 units power 0.3 gives 4^0.3 ≈ 1.52 and
			// power 0.8 gives 4^0.8 ≈ 3.03, so a targeted enemy stands out.
			float scale = Mathf.Max(1f, Mathf.Pow(distance / distanceScale, power));
			float height = 1f;
			if (aircraft.IsSelfPlayer() && aircraft.IsFlying())
			{
				height = 5f;
			}
			// Divides out the aircraft's lossy scale so only the distance scale sets the title's
			// size.
			transform.localScale = scale * new Vector3(1 / aircraft.transform.lossyScale.x, 1 / aircraft.transform.lossyScale.y, 1 / aircraft.transform.lossyScale.z);
			// Lifts the title higher as it grows, and 5 units higher for the local player in
			// flight.
			transform.position = aircraft.transform.position + Vector3.up * (height + scale * 2f);
			// Copying the camera rotation keeps the title facing the screen.
			transform.rotation = Camera.main.transform.rotation;

			if (GameInfo.subMode != GameSubMode.Machine_Duel)
			{
				Color textColor = nameMaterial.color;
				textColor.a = alpha;
				nameMaterial.color = textColor;
				if (!aircraft.IsSelfPlayer())
				{
					Color ringColor = ringRenderer.material.color;
					ringColor.a = alpha;
					ringRenderer.material.color = ringColor;
					depthMaskMaterial.color = ringColor;
				}
			}

			float hpRate = aircraft.HP / aircraft.MaxHP;
			// The emoji shows only on a damaged, living aircraft hit within the last 8 seconds.
			if (!GameInfo.StrafeMode && hpRate > 0f && hpRate < 1f && Time.time - aircraft.BeHitTime < 8f)
			{
				emojiIcon.SetActive(true);
				emojiMaterial.SetFloat("_ZOffsetFactor", aircraft.HP / aircraft.MaxHP);
				if (aircraft.State != BattleState.PreStart && GameInfo.subMode != GameSubMode.Machine_Duel)
				{
					Color emojiColor = emojiMaterial.color;
					emojiColor.a = alpha;
					emojiMaterial.color = emojiColor;
				}
			}
			else
			{
				emojiIcon.SetActive(false);
			}
			// Ties the stealth icon to the same distance fade as the name.
			stealthIcon.SetActive(alpha > 0f);
		}

		if (ringHiding)
		{
			// When the countdown passes zero it resets to 4, turns the ring 90 degrees over 0.5 s
			// and then hides it in OnRingRotated.
			fadeTimer -= Time.smoothDeltaTime;
			if (fadeTimer < 0f)
			{
				fadeTimer = 4f;
				ringHiding = false;
				ring.transform.DOLocalRotate(new Vector3(0f, 90f, 0f), 0.5f).OnComplete(OnRingRotated);
			}
		}
	}

	public void WinFirework(Image image)
	{
		if (fireworks.ContainsKey(EmojiType.Win))
		{
			PlayFirework(fireworks[EmojiType.Win], image);
		}
	}

	public void KillFirewaork(long killedId, Image image)
	{
		// Counts kills since this aircraft last died; DieFirewaork resets it.
		killCount++;
		// Only one firework plays per kill, by priority: first blood, then four or more kills,
		// then revenge on a recorded killer, then a plain kill. A missing higher entry does not
		// fall through to a lower one.
		if (GlobalData.instance.firstBlood)
		{
			if (fireworks.ContainsKey(EmojiType.FirstBlood))
			{
				PlayFirework(fireworks[EmojiType.FirstBlood], image);
			}
		}
		else if (killCount >= 4)
		{
			if (fireworks.ContainsKey(EmojiType.QuadraKill))
			{
				PlayFirework(fireworks[EmojiType.QuadraKill], image);
			}
		}
		else if (killerIds.Contains(killedId))
		{
			if (fireworks.ContainsKey(EmojiType.Revenge))
			{
				PlayFirework(fireworks[EmojiType.Revenge], image);
			}
		}
		else if (fireworks.ContainsKey(EmojiType.Kill))
		{
			PlayFirework(fireworks[EmojiType.Kill], image);
		}
		// Taking revenge clears that killer, so the same id gives revenge at most once per
		// recorded death.
		if (killerIds.Contains(killedId))
		{
			killerIds.Remove(killedId);
		}
	}

	/// <summary>
	/// The default of -1 means no killer, so nothing plays and nothing is recorded.
	/// </summary>
	public void DieFirewaork(Image image, long killerId = -1)
	{
		killCount = 0;
		if (killerId != -1)
		{
			if (fireworks.ContainsKey(EmojiType.Killed))
			{
				PlayFirework(fireworks[EmojiType.Killed], image);
			}
			if (!killerIds.Contains(killerId))
			{
				killerIds.Add(killerId);
			}
		}
	}

	public void PlayFirework(string fireworkId, Image image)
	{
		if (GameInfo.subMode == GameSubMode.Random)
		{
			return;
		}
		if (string.IsNullOrEmpty(fireworkId))
		{
			Debug.LogWarning("error get wrong emojiconfig");
			return;
		}
		if (aircraft.State == BattleState.EndFormation)
		{
			return;
		}
		var config = ConfigManager.GetEmojiConfig(fireworkId);
		if (config == null)
		{
			Debug.LogWarning("error wrong key : " + fireworkId);
			return;
		}
		// The sprite must already be cached by LoadFireworkSprites under this id.
		var play = fireworkSprites[fireworkId];
		image.sprite = play;
	}

	private void LoadFireworkSprites()
	{
		foreach (var item in fireworks)
		{
			var emoji = ConfigManager.GetEmojiConfig(item.Value);
			if (emoji == null)
				continue;
			Sprite sprite = AtlasManager.LoadSprite(emoji.Icon);
			// Several event types can share one emoji id; its sprite is loaded once and the first
			// copy is kept.
			if (!fireworkSprites.ContainsKey(item.Value))
			{
				fireworkSprites.Add(item.Value, sprite);
			}
		}
	}

	private void OnDestroy()
	{
		depthMaskMaterial = null;
		emojiMaterial = null;
		nameMaterial = null;
	}

	private void OnRingRotated()
	{
		ring.SetActive(false);
	}

	private Aircraft aircraft;

	private GameObject stealthIcon;

	private GameObject emojiIcon;

	private GameObject nameText;

	private Material nameMaterial;

	private Material emojiMaterial;

	private GameObject depthMask;

	private Material depthMaskMaterial;

	private GameObject ring;

	private int killCount;

	/// <summary>
	/// Ids of aircraft that killed this one, used to detect revenge kills.
	/// </summary>
	private List<long> killerIds;

	/// <summary>
	/// Emoji config id for each event type this player set.
	/// </summary>
	private Dictionary<EmojiType, string> fireworks = new Dictionary<EmojiType, string>();

	private Dictionary<string, Sprite> fireworkSprites = new Dictionary<string, Sprite>();

	private Renderer ringRenderer;

	private Vector2[] ringUVs;

	/// <summary>
	/// Seconds left before the ring turns away while ringHiding is set.
	/// </summary>
	private float fadeTimer;
	private bool ringHiding;

	/// <summary>
	/// Start time and start colour of the current highlight blend.
	/// </summary>
	private float lastChangeTime;

	private Color baseColor;

	private Color fromColor;

	/// <summary>
	/// Target from the previous frame, compared to spot the frame a highlight starts or ends.
	/// </summary>
	private Entity lastTarget;
}
