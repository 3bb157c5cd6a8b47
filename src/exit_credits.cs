/*
 * Returns to scene 0 once the public exit flag is set; the flag is checked every frame.
 */
using UnityEngine;

public class exit_credits : MonoBehaviour {
	public bool exit;

	void Update () {
		if(exit){
			Application.LoadLevel(0);
		}
	}
}
