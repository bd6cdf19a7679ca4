using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Google.Protobuf.Collections;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using VcTi7a2zy7oRaQljq3F;

public partial class ShopPanel : UIControllerBase
{
    /// <summary>
    /// Registers each tab toggle and popup button handler; calling this more than once would attach
    /// every handler again, since AddListener does not check for duplicates.
    /// </summary>
    private void InitializeButtonEvents()
    {
        // initialize button event
        normalTabToggle.onValueChanged.AddListener(OnNormalTabChanged);
        wingmanTabToggle.onValueChanged.AddListener(OnWingmanTabChanged);
        diyTabToggle.onValueChanged.AddListener(OnDIYTabChanged);
        currencyTabToggle.onValueChanged.AddListener(OnCurrencyTabChanged);

        emojiPackPopup.GetComponent<Button>().onClick.AddListener(OnRewardCloseClick);
        emojiPackOkButton.onClick.AddListener(OnRewardOkClick);
        hideItemDetailsButton.onClick.AddListener(HideItemDetails);
        closeBoxPreviewButton.onClick.AddListener(CloseBoxPreview);
        openBoxButton.onClick.AddListener(OnOpenBoxClick);
        closeListButton.onClick.AddListener(CloseListPanel);
        closePreviewButton.onClick.AddListener(ClosePreviewPanel);
    }

    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(titleText, panelAnimY, true);

        // The new-box badge shows only when the stored flag is exactly "1"; any other value hides
        // it.
        if (PlayerPrefData.NewBox == "1")
            newBoxMark.gameObject.SetActive(true);
        else
            newBoxMark.gameObject.SetActive(false);

        // Owned items are refreshed before the tab toggles are flipped below, so this runs ahead
        // of the tab handlers that those flips fire.
        RefreshOwnedItems();

        if (GlobalData.instance.shopTog == null)
        {
            // Setting isOn to false and then true makes onValueChanged fire even when the toggle
            // was already on, so the tab's page is rebuilt on every Show; with no remembered
            // toggle, the normal tab is used.
            normalTabToggle.GetComponent<Toggle>().isOn = false;
            normalTabToggle.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            GlobalData.instance.shopTog.GetComponent<Toggle>().isOn = false;
            GlobalData.instance.shopTog.GetComponent<Toggle>().isOn = true;
        }

        // These listeners are paired with the removals in Hide; if they fall out of step, repeated
        // Show calls would register the handlers more than once.
        Singleton<PlayerManager>.Instance.onEmojiData.AddListener(AddCounponItemStatus);
        Singleton<PlayerManager>.Instance.onWingmanDataEvent.AddListener(OnReceiveItemPriceResponse);
    }

    public override void Hide()
    {
        base.Hide();
        Utility.PanelTitleAnimation(titleText, -32f, false);
        Singleton<PlayerManager>.Instance.onEmojiData.RemoveListener(AddCounponItemStatus);
        Singleton<PlayerManager>.Instance.onWingmanDataEvent.RemoveListener(OnReceiveItemPriceResponse);
    }

    // Switch buttons
    private void RefreshView(bool isOn, bool isOn2, bool isOn3)
    {
        normalPage.gameObject.SetActive(isOn);
        wingmanPage.gameObject.SetActive(isOn2);
        diyPage.gameObject.SetActive(isOn3);
    }

    private void TweenFontSize(Text text, int fontSize)
    {
        int size = text.fontSize;
        // The tween drives a captured local int from the current size to the target over 0.2
        // seconds, and OnUpdate copies it into text.fontSize on each step.
        DOTween.To(() => size, x => size = x, fontSize, 0.2f).OnUpdate(() => text.fontSize = size);
    }

    private void SetChildPanel()
    {
        Transform parent = null;

        // Opening the box list stores a new value in the new-box flag and hides the badge, so the
        // badge stays off on the next Show.
        PlayerPrefData.NewBox = eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(67134);
        newBoxMark.gameObject.SetActive(false);

        // Three or fewer boxes use the few-boxes container and more use the many-boxes one; for
        // example, 4 boxes activate manyBoxesContainer and hide fewBoxesContainer.
        if (Singleton<PlayerManager>.Instance.BoxList.Count <= 3)
        {
            parent = fewBoxesContainer;
            manyBoxesContainer.gameObject.SetActive(false);
            fewBoxesContainer.gameObject.SetActive(true);
        }
        else
        {
            parent = manyBoxesContainer;
            manyBoxesContainer.gameObject.SetActive(true);
            fewBoxesContainer.gameObject.SetActive(false);
        }

        var boxList = Singleton<PlayerManager>.Instance.BoxList;
        VKHns0RSg7W.Clear();

		for (int i = 0; i < boxList.Count; i++)
		{
			// A per-iteration copy of i, so each click closure keeps its own box index instead of
			// sharing the loop variable.
			int index = i;
			RandItemConfig randItemConfig = ConfigManager.GetRandItemConfig(boxList[index]);

			// The pool only grows while it is shorter than the box list: with 5 boxes and 3 pooled
			// objects, new instances are appended during the first two iterations and land at
			// indices 3 and 4.
			if (boxItemPool.Count < boxList.Count)
			{
				GameObject obj = Instantiate(giftPrefab);
				boxItemPool.Add(obj);
			}

			// Passing false keeps the local layout, so reused items fit whichever container was
			// chosen above.
			boxItemPool[index].transform.SetParent(parent, false);
			boxItemPool[index].gameObject.SetActive(true);
            boxItemPool[index].transform.Find("Name").GetComponent<Text>().text = randItemConfig.Name;

			Transform obj1 = boxItemPool[index].transform.Find("ShopItem");
			Transform obj2 = boxItemPool[index].transform.Find("Image/BigBox");
			// The "Dice" entry shows the big box image in place of the shop item graphic.
			if ("Dice" == boxList[index])
			{
				obj1.gameObject.SetActive(false);
				obj2.gameObject.SetActive(true);
			}
			else
			{
				obj1.gameObject.SetActive(true);
				obj2.gameObject.SetActive(false);
			}

			// Pooled buttons are reused across calls, so old handlers are cleared first; otherwise
			// one click would run every handler added earlier.
			boxItemPool[index].GetComponent<Button>().onClick.RemoveAllListeners();
			boxItemPool[index].GetComponent<Button>().onClick.AddListener(() =>
			{
				StartCoroutine(GetRandItemInfo(boxList[index]));
			});
		}

		// Pooled objects beyond the current list length are hidden, not destroyed, so they can be
		// reused later.
		for (int j = boxList.Count; j < boxItemPool.Count; j++)
		{
			boxItemPool[j].gameObject.SetActive(false);
		}

		if (boxList.Count == 0)
		{
			if (noBoxTip == null)
			{
				// The tip is parented only when it is created; with zero boxes the chosen parent
				// is always fewBoxesContainer, since 0 <= 3.
				noBoxTip = Instantiate(noBoxTipPrefab);
				noBoxTip.transform.SetParent(parent, false);
			}
			else
			{
				noBoxTip.gameObject.SetActive(true);
			}

			Text text = noBoxTip.transform.Find("Name").GetComponent<Text>();
			text.text = StringManager.GetString(eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(94496));
		}
		else if (noBoxTip != null)
		{
			noBoxTip.gameObject.SetActive(false);
		}
	}

	private void ShowBoxLockInfo(bool isShow)
	{
		boxLockInfoA.gameObject.SetActive(isShow);
		boxLockInfoB.gameObject.SetActive(isShow);
		boxLockInfoC.gameObject.SetActive(isShow);
	}

	private void HighlightBoxAnimation()
	{
		// Every animator is set to speed 1 and every effect in vfxs is played.
		for (int i = 0; i < anims.Length; i++)
		{
			anims[i].speed = 1f;
		}

		for (int i = 0; i < vfxs.Length; i++)
		{
			vfxs[i].Play();
		}
	}

	// Record the information we've owned
	private void CacheVehicleSheetData()
	{
		RepeatedField<VehicleData> vehicleDataList = Singleton<PlayerManager>.Instance.VehicleDataList;
		// Maps each owned vehicle id to its data, keeping the first entry when ids repeat; the map
		// and this panel travel with the award request for selectedBoxId to its response handler.
		Dictionary<string, VehicleData> dictionaryVehicle = new Dictionary<string, VehicleData>();
		for (int i = 0; i < vehicleDataList.Count; i++)
		{
			if (!dictionaryVehicle.ContainsKey(vehicleDataList[i].id))
				dictionaryVehicle.Add(vehicleDataList[i].id, vehicleDataList[i]);
		}

		ReqGetAward reqGetAward = new ReqGetAward();
		reqGetAward.award_id = selectedBoxId;
		Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqGetAward, AckGetAward>(reqGetAward, new AwardRequest { dictionaryVehicle = dictionaryVehicle, panel = this }.OnAckGetAward, 5f);
	}

	private IEnumerator GetRandItemInfo(string id)
	{
		// This is a real-time wait, unaffected by timeScale; if the id is no longer in the list,
		// IndexOf yields -1 as the selection index.
		yield return new WaitForSecondsRealtime(0.02f);
		var boxList = Singleton<PlayerManager>.Instance.BoxList;
		new BoxSelection { index = boxList.IndexOf(id), randItemConfig = ConfigManager.GetRandItemConfig(id), scope = new BoxListScope { boxList = boxList, panel = this } }.Select();
	}

	private IEnumerator ShowRandItemInfoPanel(RepeatedField<AwardItem> awardItemList, int diamond,
		int gold, Dictionary<string, VehicleData> dictionaryVehicle)
	{
		yield return new WaitForSecondsRealtime(0.1f);
		// The repeated field is copied into a List before being handed to CoShow.
		yield return CoShow(new List<AwardItem>(awardItemList), diamond, gold, dictionaryVehicle);
	}

	// Update the cutdown
	public override void UpdateChild()
	{
		base.UpdateChild();
		// Each running countdown drops by the frame time, and UpdateShopItemStatus runs once per
		// running countdown, so three active timers refresh the status three times per frame; a
		// value that goes below zero is no longer counted.
		for (int i = 0; i < ownedAircraftSecondsLeft.Count; i++)
		{
			if(ownedAircraftSecondsLeft[i] > 0)
			{
				ownedAircraftSecondsLeft[i] -= Time.deltaTime;
				UpdateShopItemStatus();
			}
		}
	}
}
