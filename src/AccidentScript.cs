using UnityEngine;

public class AccidentScript : MonoBehaviour {

	public GameObject police;

	// A level's story brings the police in.
	public void OnPolice () {
		police.SetActive (true);
	}
}
