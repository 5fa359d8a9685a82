/*
 * Two seconds after start, tweens the bin gesture to the bin parent's x at height 164, then shows
 * it.
 */
using UnityEngine;

public class BedRoom : MonoBehaviour {
    public GameObject binItemgesture;
    public GameObject binParent;
    // Use this for initialization
    void Start () {
        Invoke("ActiveGesture", 2);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void ActiveGesture() {
        // Only x follows the bin parent, with no offset; y stays fixed at 164 whatever the
        // parent's height.
        binItemgesture.gameObject.GetComponent<TweenPosition>().to.x = binParent.transform.localPosition.x;
        binItemgesture.gameObject.GetComponent<TweenPosition>().to.y = 164;
        binItemgesture.gameObject.GetComponent<TweenPosition>().PlayForward();
        binItemgesture.gameObject.SetActive(true);
    }
}
