/*
 * Two seconds after start, tweens the bin gesture toward 200 units left of the bin parent at
 * height 164, then shows it.
 */
using UnityEngine;

public class Bathroom : MonoBehaviour {
    public GameObject binItemgesture;
    public GameObject binParent;
    // Use this for initialization
    void Start () {
        // Invoke looks the method up by its name string, so renaming ActiveGesture stops it
        // running.
        Invoke("ActiveGesture", 2);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void ActiveGesture() {
        binItemgesture.gameObject.GetComponent<TweenPosition>().to.x = binParent.transform.localPosition.x-200;
        binItemgesture.gameObject.GetComponent<TweenPosition>().to.y = 164;
        binItemgesture.gameObject.GetComponent<TweenPosition>().PlayForward();
        binItemgesture.gameObject.SetActive(true);
    }
}
