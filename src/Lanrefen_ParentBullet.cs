using UnityEngine;

/// <summary>
/// Frees its children into the scene root and removes itself, so a grouped prefab becomes separate
/// objects.
/// </summary>
public class Lanrefen_ParentBullet : MonoBehaviour {

	void Start () {
		 
		transform.DetachChildren();
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
