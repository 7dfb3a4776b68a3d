/*
 * Plays its animation once. When the animation stops, the player's copy calls
 * Lanrefen_LVLManager.Lose_LVL and hides itself, while any other copy is destroyed.
 */
using UnityEngine;

public class Lanrefen_EffectDestroy : MonoBehaviour
{
	public bool F_ImPlayer;
	public Animation Anim;
	//----------------------------------
	void Start ()
	{
		Anim.Play ();
	}
	//----------------------------------
	void Update ()
	{
		if (!Anim.isPlaying) {
			if (F_ImPlayer) {
				Lanrefen_LVLManager.Lose_LVL ();
				this.gameObject.SetActive (false);
			}
			else
			Destroy (this.gameObject);
		}
	}
	//----------------------------------
}
