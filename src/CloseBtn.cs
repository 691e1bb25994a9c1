/*
 * Button handler that deactivates its own GameObject, which hides the panel it sits on.
 */
using UnityEngine;

public class CloseBtn : MonoBehaviour {

	public void CloseClick() {

		gameObject.SetActive (false);
	}

}
