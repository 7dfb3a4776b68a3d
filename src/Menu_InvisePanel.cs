/*
 * Hides its GameObject after 150 Updates, counting frames, then rearms for reactivation.
 */
using UnityEngine;

public class Menu_InvisePanel : MonoBehaviour
{
	public int Counter = 150;

	void Update ()
	{
		Counter--;
		if(Counter <= 0)
		{
			Counter = 150;
			this.gameObject.SetActive (false);
		}
	}
}
