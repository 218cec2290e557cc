using UnityEngine;

public class rotate_to_player  : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Searches for the Player tag every frame; if no object has that tag, this throws.
		transform.LookAt (GameObject.FindGameObjectWithTag ("Player").transform.position);
		// The extra 90 degrees about Y turns the object's side toward the player instead of its
		// forward axis.
		transform.rotation = transform.rotation * Quaternion.Euler (0f, 90f, 0f);
	
	}
}
