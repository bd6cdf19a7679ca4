/*
 * Shows a rank reward popup: Create finds the labels, icon and claim button, then GetData fills
 * them from the reward config and the player's rating, stores the config id and schedules a coin
 * sound. A click on the root Button sends an NtfGetRankAward request with that id, closes the
 * popup and plays a sound. Create must run before GetData, and GetData before a claim, since the
 * claim sends whatever configId holds, null if GetData never ran.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using System.Text;
using DG.Tweening;
using UnityEngine.EventSystems;
using System;

public class RankAwardPopup : UIControllerBase
{
	private Text _Text_LabelChaPingJian;
	private Text _Text_LabelBaoXiangLeiXing;
	private Text _Text_LabelBaoXiangPinZhi;
	private Text _Text_LabelYingCanShuZhi;
	private Text _Text_LabelJinBi;
	private Image _Image_IconPingJian;
	private Transform _Transform_Rankward;
	private Button _btn_claim;
	/// <summary>
	/// Reward config id from the last GetData call; the claim request sends it.
	/// </summary>
	private string configId;

	public override void Create()
	{
		base.Create();
		
		//自动脚本生成 - 请勿修改

		_Transform_Rankward = this.transform.Find("Canvas/PopupWindow/Rankward");
		_Image_IconPingJian = _Transform_Rankward.Find("IconPingJian").GetComponent<Image> ();
		_Text_LabelBaoXiangPinZhi = _Transform_Rankward.Find("LabelBaoXiangPinZhi").GetComponent<Text> ();
		_Text_LabelChaPingJian = _Transform_Rankward.Find("LabelChaPingJian").GetComponent<Text> ();
		// The claim button is the Button on the popup's own root object, not a child under
		// Rankward.
		_btn_claim = this.transform.GetComponent<Button> ();
		_Text_LabelBaoXiangLeiXing = _Transform_Rankward.Find("LabelBaoXiangLeiXing").GetComponent<Text> ();
		_Text_LabelJinBi = _Transform_Rankward.Find("LabelJinBi").GetComponent<Text> ();
		_Text_LabelYingCanShuZhi = _Transform_Rankward.Find("LabelYingCanShuZhi").GetComponent<Text>();

		RegisterEvents();
	}
	private void RegisterEvents()
	{
		_btn_claim.onClick.AddListener(_btn_claimOnClick);
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// Every id is looked up in the config before the prefix checks; an id matching neither prefix
	/// keeps the previous label texts and icon state, yet still gets its gold and rating set.
	/// </summary>
	public void GetData(string rankAwardId, int rating)
	{
		this.configId = rankAwardId;
		RankAwardConfig rankAwardConfig = ConfigManager.GetRankAwardConfig(rankAwardId);
		if (rankAwardId.StartsWith("98"))
		{
			_Text_LabelBaoXiangLeiXing.text = StringManager.GetString("zhanshijiangli");
			_Text_LabelChaPingJian.text = StringManager.GetString("zhanshijiangli");
			ConstConfig constConfig = ConfigManager.GetConstConfig();
			_Text_LabelBaoXiangPinZhi.text = string.Format(StringManager.GetString("yingcanyinghao"), constConfig.CurrentSeasonNo);
			if (rankAwardId == "1001")
			{
				AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(rankAwardConfig.Avatar);
				_Image_IconPingJian.overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(avatarConfig.IcoPath);
				_Image_IconPingJian.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				_Image_IconPingJian.transform.parent.gameObject.SetActive(false);
			}
			// Sets the world position, not the local one, of the gold label's parent; the two
			// branches differ only in x, -17 here and -5.7 below.
			_Text_LabelJinBi.transform.parent.position = new Vector3(-17f, -4.3f, 0f);
		}
		else if (rankAwardId.StartsWith("RA"))
		{
			_Text_LabelBaoXiangLeiXing.text = StringManager.GetString("dongmanbaoxiang");
			_Text_LabelChaPingJian.text = StringManager.GetString("dongmanbaoxiang");
			_Image_IconPingJian.transform.parent.gameObject.SetActive(false);
			_Text_LabelBaoXiangPinZhi.text = StringManager.GetString("baoxiangpinzhi");
			_Text_LabelJinBi.transform.parent.position = new Vector3(-5.7f, -4.3f, 0f);
		}

		_Text_LabelJinBi.text = rankAwardConfig.Gold.ToString();
		// Colors and fills the rating label from the percent that Utility.GetPercent derives from
		// the rating.
		Utility.SetTOPTextColor(_Text_LabelYingCanShuZhi, Utility.GetPercent(rating), GetPercentString(rating));
		// Each call starts its own delayed sound, so calling GetData twice plays the coin sound
		// twice.
		StartCoroutine(PlayerPrefsLabelSoundEffect());
	}

	IEnumerator PlayerPrefsLabelSoundEffect()
	{
		yield return new WaitForSeconds(0.5f);
		GameMain.PlaySound(GlobalVar.AudioId.Coin, false);
	}

	/// <summary>
	/// Builds the rating text: a negative rating uses the minus format with its magnitude, so -3
	/// gives 3; a percent of exactly 100 gives TOP 1; any other percent is cast to int before
	/// formatting.
	/// </summary>
	string GetPercentString(int a) {
		string str = string.Empty;
		if (a < 0)
		{
			str = string.Format(StringManager.GetString("rankaward_minus"), Mathf.Abs(a).ToString());
		}
		else if (Utility.GetPercent(a) == 100)
		{
			str = "TOP 1";
		}
		else {
			str = string.Format(StringManager.GetString("rankaward_top_percent"), (int)Utility.GetPercent(a));
		}
		return str;
	}
	private void _btn_claimOnClick()
	{
		// The claim is sent before the popup closes, using the id stored by GetData.
		NtfGetRankAward ntf = new NtfGetRankAward ();
		ntf.configID = configId;
		PlayerManager.Instance.RequestMessage (ntf);

		UIManager.CloseUI (UIInfo.RankAwardPopup);

		GameMain.PlaySound (GlobalVar.AudioId.Inside);
	}
}
