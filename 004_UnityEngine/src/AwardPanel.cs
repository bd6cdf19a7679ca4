/*
 * Award dialog controller: Create finds the confirm button under BG/Imgs and makes it close this
 * panel through UIManager, and Show and Hide defer to the base class.
 */
using UnityEngine.UI;
using Google.Protobuf.Collections;
using Protocols;

public class AwardPanel : UIControllerBase
{
	public AwardPanel()
	{
	}

	Button m_btnConfirm;
	public override void Create()
	{
		base.Create();
		m_btnConfirm = transform.Find("BG/Imgs/BtnConfirm").GetComponent<Button>();
		m_btnConfirm.onClick.AddListener(()=>{
			UIManager.CloseUI(panelInfo, null);
		});
	}
	public override void Show()
	{
		base.Show();
	}
	public override void Hide()
	{
		base.Hide();
	}

	public void SetPanel(RepeatedField<AwardItem> ltAwardItem)
	{
	}
}
