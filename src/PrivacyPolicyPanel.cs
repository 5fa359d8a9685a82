/*
 * Privacy policy panel whose only action, the OK button, plays a click sound and pops the panel
 * off the navigation stack.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{

	private void Start()
	{
	}

	public void OnOkButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
