/*
 * Draggable room item. Pressing it raises its draw depth, hides every gesture hint and marks it as
 * held. If it touches a collider with the same tag while held, it turns off its own dragging and
 * collision, tweens onto the target, plays its rotation tween and hides the target. Half a second
 * later it removes itself from GameManager's roomItems, moves the particle transform to itself,
 * emits particles and asks a parent to activate the next item.
 */
using UnityEngine;

public class RoomITem : MonoBehaviour {

	bool pressed;
	public GameObject [] guesture;
	public Transform roomParticle;

	void Start () {
	
	}
	

	void OnPress(bool isPressed)
	{
		gameObject.GetComponent<UITexture>().depth = 6;
				if (isPressed) 
				{
			for(int i =0;i<guesture.Length;i++)
					guesture [i].gameObject.SetActive (false);
			pressed = true;
				}
				else
				{
						pressed = false;
				}
	}
	
	void OnTriggerEnter(Collider other){
		
		// Requiring both a matching tag and pressed means only an item being held can snap into
		// its matching slot.
		if (other.gameObject.tag == gameObject.tag && pressed== true) {
						gameObject.GetComponent<ToolController> ().enabled = false;
						gameObject.GetComponent<BoxCollider> ().enabled = false;
						gameObject.GetComponent<UIDragObject> ().enabled = false;
						var itemPos = new Vector3 (other.transform.position.x, other.transform.position.y, 0);
						TweenPosition.Begin (gameObject, 0.5f, itemPos, true);
						gameObject.GetComponent<TweenRotation> ().PlayForward ();
						other.gameObject.SetActive (false);
						// The delay equals the 0.5 s move tween, so the follow-up runs once the
						// item has arrived.
						Invoke ("ActiveNext", 0.5f);
				}
	}
	void ActiveNext(){
		Singleton<GameManager>.Instance.roomItems.Remove(gameObject);
		roomParticle.transform.position=transform.position;
		EmitRoomItemParticle.Instance.EmitTheParticles();
		SendMessageUpwards ("ActiveNextRoomItem");
		}
}
