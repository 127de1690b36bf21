/*
 * Plays the winding clip at start, then switches to the playing clip and sets the animator's
 * Playing flag once both musicBoxActive and musicBoxPlaying are true. Start also marks the
 * player's PlayerCollision as active.
 */
using UnityEngine;

public class MusicBox : MonoBehaviour {
	
	public bool musicBoxActive;
	public bool musicBoxPlaying;
	
    public PlayerCollision playerCollision;
    public GameObject player;
	public AudioClip musicPlaying;
	public AudioClip musicWinding;
	public Animator animator;
	
	// Use this for initialization
	void Start () {
		playerCollision = (PlayerCollision)player.GetComponent(typeof(PlayerCollision));
		musicBoxActive = true;
		playerCollision.musicBoxActive = true;
		
		GetComponent<AudioSource>().clip = musicWinding;
		AudioPlay();
	}
	
	// Update is called once per frame
	void Update () {
		if(musicBoxActive && musicBoxPlaying)
		{
			Debug.Log ("Active");
			GetComponent<AudioSource>().clip = musicPlaying;
			AudioPlay();
			animator.SetBool("Playing", true);
		}
	}
	
	void AudioPlay() {
		// This check stops Update's per-frame calls from restarting a clip that is already
		// sounding.
		if(!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play();
	} 
}
