using UnityEngine;


public class falseBigMap : MonoBehaviour {
	public GameObject BigMapPanel;
	public GameObject BigMapPanel2;
	public GameObject MapPlayer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		// Any left mouse release while the first panel is shown hides both map panels.
		if (BigMapPanel.activeSelf) {
			if (Input.GetKeyUp(KeyCode.Mouse0)){
				BigMapPanel.SetActive(false);
				BigMapPanel2.SetActive(false);

			}
		}


	}
}
