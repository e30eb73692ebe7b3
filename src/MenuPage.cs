using UnityEngine;

public class MenuPage : MonoBehaviour {
	public static int showedtimes = 0;
	// Counts each opening of the menu and runs the menu page's actions.
	void Start () {
		showedtimes++;
		gameConfigs.mee.runActions(LoadXML.MENU_page, 0);
	}
}
