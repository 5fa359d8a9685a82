/*
 * Runs a press-and-hold shower bottle. Pressing shows the progress bar, hides every gesture hint,
 * starts the sound and rotation tween, and sets the shared GameManager pressed flag. Releasing
 * reverses this and shows the first hint again. While that flag is set, Update compares the
 * parent's local x with rotationPosition each frame. That picks which particle object plays and
 * whether the parent is mirrored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyShower : MonoBehaviour {

    bool pressed;
    public GameObject showerParticles;
    public GameObject showerParticleright;
    public GameObject[] guesture;
    public UIProgressBar progressBar;
    /// <summary>
    /// Threshold on the parent's local x. Above it, the right-hand particles play and the parent is
    /// flipped.
    /// </summary>
    public float rotationPosition;

	// Use this for initialization
	void Start () {

        Singleton<GameManager>.Instance.waterDropsNumber = 0;

        pressed = false;
        progressBar.transform.parent.gameObject.SetActive(false);
        progressBar.value = 0;

        // Clearing first keeps a repeated Start from adding the hints twice. guesture needs at
        // least one element, or the index 0 access below throws.
        Singleton<GameManager>.Instance.showerBottlegesture.Clear();

        for(int i = 0; i < guesture.Length; i++){  
            Singleton<GameManager>.Instance.showerBottlegesture.Add(guesture[i]);
        }

        Singleton<GameManager>.Instance.showerBottlegesture[0].SetActive(true);
        Singleton<GameManager>.Instance.showerBottlePressed = false;

	}

    public void ParentPress() {
        progressBar.transform.parent.gameObject.SetActive(true);
        Singleton<SoundManager>.Instance.PlayShowerSound();
        for (int i = 0; i < Singleton<GameManager>.Instance.showerBottlegesture.Count; i++) {
            Singleton<GameManager>.Instance.showerBottlegesture[i].SetActive(false);
        }
        pressed = true;
        // Rewinding lets each press restart the rotation from its start.
        transform.GetChild(0).GetComponent<TweenRotation>().ResetToBeginning();
        transform.GetChild(0).GetComponent<TweenRotation>().enabled = true;
        Singleton<GameManager>.Instance.showerBottlePressed = true;

    }

    public void ParentRelease() {
        Singleton<GameManager>.Instance.showerBottlegesture[0].SetActive(true);
        Singleton<SoundManager>.Instance.StopInGameLoop();
        showerParticles.SetActive(false);
        showerParticleright.SetActive(false);
        pressed = false;
        transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        Singleton<GameManager>.Instance.showerBottlePressed = false;
        // Undoes any flip set in Update.
        transform.parent.gameObject.transform.localScale = Vector3.one;
    }

    void Update() {
        if (Singleton<GameManager>.Instance.showerBottlePressed) {
            // With rotationPosition 0 and parent x 50, the right particles show and scale becomes
            // (-1, 1, 1). At x -10, the left particles show at normal scale.
            if (transform.parent.gameObject.transform.localPosition.x > rotationPosition) {
                showerParticles.SetActive(false);
                showerParticleright.SetActive(true);
                transform.parent.gameObject.transform.localScale = new Vector3(-1f, 1, 1);
            }else{
                showerParticles.SetActive(true);
                showerParticleright.SetActive(false);
                transform.parent.gameObject.transform.localScale = Vector3.one;
            }
        }
        else {
            showerParticles.SetActive(false);
            showerParticleright.SetActive(false);
            transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        }
                
    }
}
