/*
 * Shows the assigned details panel while a pointer is held down, and hides it again on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AwardDetailsControl : MonoBehaviour {

	public Transform AwardDetailsPanel;

	public void OnPointerDown()
	{
		AwardDetailsPanel.gameObject.SetActive (true);
	}

	public void OnPointerUp()
	{
		AwardDetailsPanel.gameObject.SetActive (false);
	}
}
