/*
 * Holds inspector-assigned arrays of path, trigger and other objects plus text labels, and exposes
 * the instance through the static mee once Start runs.
 */
using UnityEngine;

public class AllPaths : MonoBehaviour {
	public GameObject[] AllPaths_go;
	public GameObject[] PathTriggers_go;
	public GameObject[] P_go;
	public static AllPaths mee;

	public GUIText oboxx, oboxx2;

	public GUIText sppedtext;
	void Start () {
		mee = this;
		foreach (GameObject path in AllPaths_go) {
			if(path.transform.name != "Turn0" ){
			}
		}
	}
}
