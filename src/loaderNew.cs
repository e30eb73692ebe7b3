using UnityEngine;

public class loaderNew : MonoBehaviour {
    private GUITexture loadTexture;
	// Use this for initialization
	void Start () {
        // Fetches the "loadingBg" texture and fits it to the screen.
        loadTexture = GUIUtils.FindAndFit("loadingBg");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
