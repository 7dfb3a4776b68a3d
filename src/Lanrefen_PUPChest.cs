/*
 * A breakable chest. Once its health drops below zero it spawns a random pickup, plays its break
 * animation, hides the chest model and disables its collider. Update destroys it after the
 * animation passes 0.8 seconds.
 */
using UnityEngine;

public class Lanrefen_PUPChest: MonoBehaviour
{
	public Animation Anim_Destroy;
	private bool F_Destroy;
	public int Health = 10;
	public Collider MY_Colid;
	public GameObject Chest;
	private int Percent;
	void Start ()
	{
		F_Destroy = false;

		
	}
	
	void Update ()
	{

		if (F_Destroy && Anim_Destroy ["@Anim_shekasteh_Koozeh"].time > 0.8f) {
			Destroy (this.gameObject);
		}
	}
	
	public void Dec_Health (int Damage)
	{
		Health -= Damage;
		if (Health < 0) {
			// Random.Range with integer arguments yields 1 to 99. The bomb threshold is
			// cumulative: with thresholds 30 and 60, rolls 1–29 give health, 30–59 give a bomb and
			// 60–99 give coins.
			Percent=Random.Range(1,100);
			if(Percent<Lanrefen_PowerUPManager.S_Chest_PercentHealth){
				Instantiate(Lanrefen_PowerUPManager.S_Health,transform.position,Quaternion.identity);

			}else if(Percent<Lanrefen_PowerUPManager.S_Chest_PercentBomb){
				Instantiate(Lanrefen_PowerUPManager.S_Bomb,transform.position,Quaternion.identity);

			}else {
				Instantiate(Lanrefen_PowerUPManager.S_CionBox,transform.position,Quaternion.identity);

			}
			Manager_Sound.play_Sound(4);
			Anim_Destroy.gameObject.SetActive (true);
			Anim_Destroy.Play ();
			F_Destroy = true;
			MY_Colid.enabled = false;
			Chest.SetActive(false);
		}
	}
}
