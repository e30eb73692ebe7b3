/*
 * Runs a loading screen: fades one object out and another in, spins this object each frame, and
 * cycles the label's trailing dots on a repeating timer.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {
	public GameObject timuzlogo;
	public GameObject plystore;
	public TextMesh loadingTxt;
	// Use this for initialization
	void Awake () {
		this.loadingTxt.text="Loading.";
		iTween.FadeTo (this.plystore, iTween.Hash ("a", 0, "time", 1.5, "delay", 0));
		iTween.FadeFrom (this.timuzlogo, iTween.Hash ("a", 0, "time", 2, "delay", 2));
		InvokeRepeating ("loadingprogress", 1f, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (Vector3.back * 3);
	}
	void loadingprogress(){
		this.loadingTxt.text=this.loadingTxt.text+(".");
		// From "Loading." (8 characters), the third tick reaches 11 and resets, so one to three
		// dots show.
		if(this.loadingTxt.text.Length>10){
			this.loadingTxt.text="Loading.";
		}
	}
}
