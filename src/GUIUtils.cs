using UnityEngine;

public class GUIUtils {
	// Finds the named object and fits its GUITexture to the whole screen.
	public static GUITexture FindAndFit(string name) {
		GUITexture texture = GameObject.Find(name).guiTexture;
		texture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		return texture;
	}
}
