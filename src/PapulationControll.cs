/*
 * Walks a pedestrian forward while GameManager's walking flag is set and makes its collider a
 * trigger, so touching the player hides it.
 */
using UnityEngine;

public class PapulationControll : MonoBehaviour {

	public int speed = 2;
	// Use this for initialization
	void Start () {
		GameManager.Instance.isWalkingStart = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	if (GameManager.Instance.isWalkingStart) {

			gameObject.GetComponent<CapsuleCollider> ().isTrigger = true;

			// Scaling by deltaTime makes speed a distance per second along local Z.
			transform.Translate (0, 0, Time.deltaTime * speed);
			gameObject.GetComponent<Animation> ().Play ("walk");
		} else {
			gameObject.GetComponent<CapsuleCollider> ().isTrigger = false;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			gameObject.SetActive (false);
		}
	}
}
