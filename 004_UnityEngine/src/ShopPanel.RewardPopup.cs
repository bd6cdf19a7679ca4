/*
 * Builds and reveals the reward popup for a shop award, run as a coroutine through StartCoroutine.
 * CoShow scans the award list for an avatar entry and a shop item, then fills either the emoji
 * panel or the item panel, where the item panel has an aircraft or a paint variant. It binds each
 * button to the configs it found. The chosen panel is filled while it is invisible and cannot be
 * clicked. After timed waits it hides the effects and loading mask and shows the panel.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngineExt;

public partial class ShopPanel : UIControllerBase
{
	/// <summary>
	/// These values are compared with ShopConfig.Type to choose which panel and which branch CoShow
	/// fills.
	/// </summary>
	private const long ShopTypeAircraft = 2;
	private const long ShopTypePaint = 3;
	private const long ShopTypeEmoji = 4;

	/// <summary>
	/// A diamond or gold amount above zero swaps the action button for price text.
	/// dictionaryVehicle is only consulted in the aircraft branch.
	/// </summary>
	private IEnumerator CoShow(List<AwardItem> awardItemList, int diamond, int gold, Dictionary<string, VehicleData> dictionaryVehicle)
	{
		// The effect coroutine starts first and runs alongside the timed steps below.
		StartCoroutine(CoPlayEffect());
		ResetDisplay();
		rewardRoot.SetActive(true);
		bool isEmoji = false;
		int avatarIndex = -1;
		var avatarIds = ConfigManager.GetAvatarIds();
		var avatarList = new List<string>(avatarIds);
		ShopConfig shopConfig = null;
		ShopConfig emojiShopConfig = null;
		AvatarConfig avatarConfig = null;
		AwardItem awardItem = null;
		// After the loop, avatarIndex is the last avatar entry and awardItem is the last entry
		// with a shop config. shopConfig is the lookup for the last non-avatar, non-empty entry,
		// so it can be null. For example, [avatar, aircraft, unknown id] gives avatarIndex 0,
		// awardItem set to the aircraft entry, and shopConfig null.
		for (var i = 0; i < awardItemList.Count; i++)
		{
			// Avatar ids are tested before the empty check and never reach the shop config lookup.
			if (avatarList.Contains(awardItemList[i].item_id))
			{
				avatarIndex = i;
				continue;
			}
			if (string.IsNullOrEmpty(awardItemList[i].item_id))
			{
				continue;
			}
			shopConfig = ConfigManager.GetShopConfig(awardItemList[i].item_id);
			if (shopConfig == null)
			{
				continue;
			}
			awardItem = awardItemList[i];
			if (shopConfig.Type != ShopTypeEmoji)
			{
				continue;
			}
			// Any emoji entry forces the emoji panel, and emojiShopConfig keeps the last one seen.
			isEmoji = true;
			emojiShopConfig = shopConfig;
		}

		if (isEmoji)
		{
			// A later non-emoji entry may have overwritten shopConfig in the loop, so the emoji
			// config is restored here.
			shopConfig = emojiShopConfig;
			// The panel is made active but transparent and click-through so it can be filled
			// during the effect. It is revealed at the end of the coroutine.
			emojiPanel.GetComponent<CanvasGroup>().alpha = 0;
			emojiPanel.GetComponent<CanvasGroup>().blocksRaycasts = false;
			emojiPanel.gameObject.SetActive(true);
			itemPanel.gameObject.SetActive(false);
			emojiGetBtn.gameObject.SetActive(true);
			// Without an avatar award, the avatar holder and button are hidden. avatarConfig stays
			// null, and that null is what the listener receives.
			if (avatarIndex == -1)
			{
				Debug.Log("ShopPanel: no avatar award");
				emojiAvatarIcon.transform.parent.gameObject.SetActive(false);
				emojiGetBtn.gameObject.SetActive(false);
			}
			else
			{
				emojiAvatarIcon.transform.parent.gameObject.SetActive(true);
				avatarConfig = ConfigManager.GetAvatarConfig(awardItemList[avatarIndex].item_id);
				emojiAvatarIcon.overrideSprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
			}
			// Clearing the listeners first keeps repeated popups from stacking click handlers.
			emojiGetBtn.onClick.RemoveAllListeners();
			emojiGetBtn.onClick.AddListener(() => OnEmojiGetClicked(avatarConfig));

			int emojiCount = 0;
			var emojis = ConfigManager.GetEmojiIds();
			// The count covers emoji ids whose text before the last underscore equals the pack
			// ItemID. For example, "p_1" and "p_2" under pack "p" give a count of 2. Each id needs
			// an underscore, or Substring gets a length of -1 and throws.
			for (int j = 0; j < emojis.Length; j++)
			{
				var str = emojis[j].Substring(0, emojis[j].LastIndexOf('_'));
				if (shopConfig.ItemID == str)
				{
					emojiCount++;
				}
			}
			emojiIcon.overrideSprite = AtlasManager.LoadSprite(shopConfig.Icon);
			emojiNameText.text = shopConfig.Name + string.Format(StringManager.GetString("T_GJHDBDHDZS"), emojiCount);
			var emojiConfig = ConfigManager.GetEmojiPackConfig(shopConfig.ItemID);
			emojiDescText.text = emojiConfig.Desc;
			emojiPriceText.gameObject.SetActive(false);
			if (diamond > 0)
			{
				emojiGetBtn.gameObject.SetActive(false);
				emojiPriceText.gameObject.SetActive(true);
				emojiPriceText.text = string.Format(StringManager.GetString("T_MJ2B"), Utility.ColorText(Palette.Yellow_Common, diamond.ToString()));
			}
			// Gold is checked after diamond, so if both are above zero the gold text is the one
			// shown.
			if (gold > 0)
			{
				emojiGetBtn.gameObject.SetActive(false);
				emojiPriceText.gameObject.SetActive(true);
				emojiPriceText.text = string.Format(StringManager.GetString("T_JB2B"), Utility.ColorText(Palette.Yellow_Common, gold.ToString()));
			}
		}
		else
		{
			itemPanel.GetComponent<CanvasGroup>().alpha = 0;
			itemPanel.GetComponent<CanvasGroup>().blocksRaycasts = false;
			itemPanel.gameObject.SetActive(true);
			emojiPanel.gameObject.SetActive(false);
			itemConfirmBtn.gameObject.SetActive(true);
			if (avatarIndex == -1)
			{
				Debug.Log("ShopPanel: no avatar award");
				itemAvatarIcon.transform.parent.gameObject.SetActive(false);
				itemConfirmBtn.gameObject.SetActive(false);
			}
			else
			{
				itemAvatarIcon.transform.parent.gameObject.SetActive(true);
				avatarConfig = ConfigManager.GetAvatarConfig(awardItemList[avatarIndex].item_id);
				itemAvatarIcon.overrideSprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
			}
			// The use button starts visible, and the branches below hide it when it does not
			// apply.
			itemUseBtn.gameObject.SetActive(true);

			// When every entry was an avatar or had no shop config, shopConfig is null here and
			// no type-specific branch runs. Types other than aircraft and paint fill no type-specific
			// fields.
			if (shopConfig != null && shopConfig.Type == ShopTypeAircraft)
			{
				aircraftNameText.gameObject.SetActive(true);
				paintAircraftText.gameObject.SetActive(false);
				AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(shopConfig.ItemID);
				aircraftNameText.text = shopConfig.Name;
				paintInfo.transform.parent.gameObject.SetActive(false);
				aircraftPreview.Load(aircraftConfig.ID, 0, false, true);
				aircraftPreview.GetAircraftItems().SetPaint(aircraftConfig.ID, string.Empty, string.Empty);
				// A non-empty trialTime adds the remaining trial duration to the aircraft popup.
				if (!string.IsNullOrEmpty(awardItem.trialTime))
				{
					trialTimeText.gameObject.SetActive(true);
					trialTimeText.text = string.Format(StringManager.GetString("T_SYGMBH"), Utility.GetTimeStr(Utility.GetTrailTime(awardItem.trialTime)));
				}
				itemUseBtn.onClick.RemoveAllListeners();
				itemUseBtn.onClick.AddListener(() => OnAircraftUseClicked(aircraftConfig));
				itemPriceText.gameObject.SetActive(false);
				if (diamond > 0)
				{
					itemUseBtn.gameObject.SetActive(false);
					itemPriceText.gameObject.SetActive(true);
					itemPriceText.text = string.Format(StringManager.GetString("T_MJ2BMSC"), Utility.ColorText(Palette.Yellow_Common, diamond.ToString()));
				}
				if (gold > 0)
				{
					itemUseBtn.gameObject.SetActive(false);
					itemPriceText.gameObject.SetActive(true);
					itemPriceText.text = string.Format(StringManager.GetString("T_JB2BMSC"), Utility.ColorText(Palette.Yellow_Common, gold.ToString()));
				}
				// A free award marks both new-item flags when the aircraft is missing from
				// dictionaryVehicle or not usable.
				if (diamond == 0 && gold == 0)
				{
					if (!dictionaryVehicle.ContainsKey(aircraftConfig.ID) || !dictionaryVehicle[aircraftConfig.ID].usable)
					{
						PlayerPrefData.NewPaintOrAircraft1 = "1";
						PlayerPrefData.NewPaintOrAircraft2 = "1";
					}
				}
			}
			else if (shopConfig != null && shopConfig.Type == ShopTypePaint)
			{
				aircraftNameText.gameObject.SetActive(false);
				paintAircraftText.gameObject.SetActive(true);
				if (string.IsNullOrEmpty(awardItem.trialTime))
				{
					trialTimeText.gameObject.SetActive(false);
				}
				var paintId = shopConfig.ItemID;
				// The aircraft id is the paint id up to its last underscore. For example, paint
				// "a_3" belongs to aircraft "a".
				var aircraftId = paintId.Substring(0, paintId.LastIndexOf('_'));
				AircraftConfig paintAircraftConfig = ConfigManager.GetAircraftConfig(aircraftId);
				paintAircraftText.text = string.Concat("您已获取<color=#FFD700>", paintAircraftConfig.ShowName, "</color>");
				paintNameText.text = shopConfig.Name;
				aircraftPreview.Load(paintAircraftConfig.ID, 0, false, true);
				AircraftSkin skin = aircraftPreview.GetAircraftItems();
				skin.SetPaint(paintAircraftConfig.ID, paintId, string.Empty);
				// Use is offered only when the player owns the aircraft and it is usable. vindex
				// is its index into VehicleDataList and is passed to the handler.
				if (Singleton<PlayerManager>.Instance.DictionaryVehicle.ContainsKey(aircraftId))
				{
					var vindex = Singleton<PlayerManager>.Instance.DictionaryVehicle[aircraftId];
					VehicleData userVehicle = Singleton<PlayerManager>.Instance.VehicleDataList[vindex];
					if (userVehicle.usable)
					{
						itemUseBtn.onClick.RemoveAllListeners();
						itemUseBtn.onClick.AddListener(() => OnPaintUseClicked(aircraftId, paintId, vindex));
					}
					else
					{
						itemUseBtn.gameObject.SetActive(false);
					}
				}
				else
				{
					itemUseBtn.gameObject.SetActive(false);
				}
				itemPriceText.gameObject.SetActive(false);
				if (diamond > 0)
				{
					itemUseBtn.gameObject.SetActive(false);
					itemPriceText.gameObject.SetActive(true);
					itemPriceText.text = string.Format(StringManager.GetString("T_DHSZ"), Utility.ColorText(Palette.Yellow_Common, diamond.ToString()));
				}
				if (gold > 0)
				{
					itemUseBtn.gameObject.SetActive(false);
					itemPriceText.gameObject.SetActive(true);
					itemPriceText.text = string.Format(StringManager.GetString("T_DHJB"), Utility.ColorText(Palette.Yellow_Common, gold.ToString()));
				}
				if (diamond == 0 && gold == 0)
				{
					// This check reads PlayerManager's dictionary, not the dictionaryVehicle
					// parameter.
					if (!Singleton<PlayerManager>.Instance.DictionaryVehicle.ContainsKey(paintAircraftConfig.ID)
						|| !Singleton<PlayerManager>.Instance.VehicleDataList[Singleton<PlayerManager>.Instance.DictionaryVehicle[paintAircraftConfig.ID]].usable)
					{
						PlayerPrefData.NewPaintOrAircraft1 = "1";
						PlayerPrefData.NewPaintOrAircraft2 = "1";
					}
				}
			}

			// The confirm button is rebound on every path through the item panel, including when
			// shopConfig is null.
			itemConfirmBtn.onClick.RemoveAllListeners();
			itemConfirmBtn.onClick.AddListener(() => OnItemConfirmClicked(avatarConfig));
		}

		// The panel stays hidden for 1.5 s plus 2 s, which is 3.5 s in total after content setup.
		yield return new WaitForSeconds(1.5f);

		SetInteractable(false);
		yield return new WaitForSeconds(2f);

		// Unity's object test skips the call when the mask is unassigned or destroyed.
		if (loadingMask)
		{
			loadingMask.SetActive(false);
		}
		effectNode.gameObject.SetActive(false);
		// Only the panel that was filled is made visible and clickable. The other one was
		// deactivated earlier.
		if (isEmoji)
		{
			emojiPanel.GetComponent<CanvasGroup>().alpha = 1;
			emojiPanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
		}
		else
		{
			itemPanel.GetComponent<CanvasGroup>().alpha = 1;
			itemPanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
		}
		// The coin sound plays only for gold prices, not for diamond prices.
		if (gold > 0)
		{
			GameMain.PlaySound(GlobalVar.AudioId.Coin, false);
		}
		coinEffect.gameObject.SetActive(false);
		lightEffect.gameObject.SetActive(false);
	}
}
