/*
 * Activates one of three car objects by the saved PlayerID and points the camera and minimap at
 * it. All three cars start with their Z position frozen; ReleaseSpeed lifts all constraints.
 */
using UnityEngine;

public class PlayerActivation : MonoBehaviour {


	public GameObject Player1, Player2, Player3;

	void Awake()
	{
		Player1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
		Player2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
		Player3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;

		// An ID outside 1 to 3 matches no case, so car activation and the camera and minimap
		// targets are left unchanged.
		switch (Preferences.Instance.PlayerID) {
		case 1:
			Player1.SetActive (true);
			Player2.SetActive (false);
			Player3.SetActive (false);


			// These objects are found by name, so the scene must contain objects with exactly
			// these names.
			GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = Player1.transform;
			GameObject.Find ("MiniMap").GetComponent<bl_MiniMap> ().m_Target = Player1;
			break;
		
		case 2:
			Player1.SetActive (false);
			Player2.SetActive (true);
			Player3.SetActive (false);

			GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = Player2.transform;
			GameObject.Find ("MiniMap").GetComponent<bl_MiniMap> ().m_Target = Player2;
			break;

		case 3:
			Player1.SetActive (false);
			Player2.SetActive (false);
			Player3.SetActive (true);

			GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = Player3.transform;
			GameObject.Find ("MiniMap").GetComponent<bl_MiniMap> ().m_Target = Player3;

			break;

		}
	}



	/// <summary>
	/// Setting the constraints to None also clears any rotation freezes, not just the Z lock.
	/// </summary>
	public void ReleaseSpeed()
	{
		Player1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		Player2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		Player3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}
}
