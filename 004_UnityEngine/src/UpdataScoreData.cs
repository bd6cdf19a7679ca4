/*
 * Forwards hover and press on a UI element to the nearest BrokenLinePopup ancestor, passing a
 * score parsed from the element's own name; pressing also plays a sound.
 */
using Protocols;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UpdataScoreData : MonoBehaviour, IPointerEnterHandler, IPointerDownHandler
{
	private BrokenLinePopup m_BrokenLinePopup;

	private void Awake()
	{
		m_BrokenLinePopup = Utility.FindInParents<BrokenLinePopup>(gameObject);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Everything after the first four characters of the name must parse as an int, e.g.
		// "abcd12" gives 12; otherwise int.Parse throws.
		int score = int.Parse(base.transform.name.Substring(4));
		if (m_BrokenLinePopup == null)
		{
			m_BrokenLinePopup = Utility.FindInParents<BrokenLinePopup>(gameObject);
		}
		m_BrokenLinePopup.UpdataScoreAndRank(score);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		GameMain.PlaySound(GlobalVar.AudioId.Inside);
		int score = int.Parse(base.transform.name.Substring(4));
		if (m_BrokenLinePopup == null)
		{
			m_BrokenLinePopup = Utility.FindInParents<BrokenLinePopup>(gameObject);
		}
		m_BrokenLinePopup.UpdataScoreAndRank(score);
	}
}
