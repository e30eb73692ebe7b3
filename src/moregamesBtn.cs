/*
 * Marks LoadXML.newgamename as new by appending it to the '_'-separated "newgamename" list when
 * neither that list nor "oldgames" holds it, then picks a badge texture from the list's length.
 * Clicking moves the whole list into "oldgames", resets it, and opens more games through
 * gameConfigs.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour {
	GameObject count;
	GUIText countText;
	GUITexture notification;
	void Start(){
		string newGames = PlayerPrefs.GetString("newgamename");
		// Array.IndexOf compares whole '_'-separated entries, so only a stored entry counts as already
		// seen.
		if (System.Array.IndexOf(PlayerPrefs.GetString("oldgames").Split('_'), LoadXML.newgamename) < 0 && System.Array.IndexOf(newGames.Split('_'), LoadXML.newgamename)<0) {
			PlayerPrefs.SetString("newgamename", newGames +"_" +LoadXML.newgamename);	
		}
		else{
			Debug.Log("Unity no new game..");
		}
		newGames = PlayerPrefs.GetString ("newgamename");
		// The seeded "somegame" gives 1 part and texture "m"; after one append, "somegame_X" gives
		// 2 parts and "m1", and 6 or more parts use "m5".
		string[] newGameParts = newGames.Split('_');
		Debug.Log("Unity all new games"+newGameParts.Length);
		count = GameObject.Find("countTxt");

		if(newGameParts.Length > 1){
			if(newGameParts.Length == 1){
				transform.guiTexture.texture = (Resources.Load("m") as Texture2D);
			}else if(newGameParts.Length == 2){
				transform.guiTexture.texture = (Resources.Load("m1") as Texture2D);
			}else if(newGameParts.Length == 3){
				transform.guiTexture.texture = (Resources.Load("m2") as Texture2D);
			}else if(newGameParts.Length == 4){
				transform.guiTexture.texture = (Resources.Load("m3") as Texture2D);
			}else if(newGameParts.Length == 5){
				transform.guiTexture.texture = (Resources.Load("m4") as Texture2D);
			}else if(newGameParts.Length >= 6){
				transform.guiTexture.texture = (Resources.Load("m5") as Texture2D);
			}
		}else{
			transform.guiTexture.texture = (Resources.Load("m") as Texture2D);
		}
		
	}
	void OnMouseDown(){
		// Every name now in the list becomes old, and the reset value is a single entry, so the
		// next Start shows "m" unless a new name is appended.
		PlayerPrefs.SetString("oldgames",PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
		transform.guiTexture.texture = (Resources.Load("m")as Texture2D);
		PlayerPrefs.SetString("newgamename","newgms");
		print("more games clicked..");
		gameConfigs.moreGames();
	}
}
