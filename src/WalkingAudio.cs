using UnityEngine;

public class WalkingAudio : MonoBehaviour {

    [HideInInspector]
    public AudioSource audioSource; // this is the audio source we'll grab the Audio from

    // Use this for initialization
    void Awake () {
        // Needs an AudioSource on this GameObject, or Start/StopAudio will fail.
        audioSource = GetComponent<AudioSource>();
    }
	
    public void StartAudio() {
        audioSource.Play();
    }

    public void StopAudio() {
        audioSource.Stop();
    }
}
