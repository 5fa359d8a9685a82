/*
 * Self-closing popup: 5 s after start it plays its alpha tween, and 1 s after that it pops itself
 * from the navigation stack.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
	private void Start()
	{
		Invoke( "HidePopup", 5.0f );
	}

	private void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke( "PopPanel", 1.0f );

	}

	private void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}
