/*
 * Popup that clears GameManager's onUnlockCharacterClicked flag on start and offers an
 * unlock-everything purchase or an OK button that just closes it; both paths pop the panel.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel
{
	private void Start()
	{
		if( Singleton<GameManager>.Instance.onUnlockCharacterClicked )
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		
	}

	public void OnUnlockEverythingClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu();
	}

	public void OnOKButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
	}

}
