// Stand-in for the Facebook sign-in (sign-in service): the login request is logged; no sign-in
// happens here.
using UnityEngine;

public class Facebook_Temp {
	public static Facebook_Temp fbTemp = new Facebook_Temp();
	public void CallFBLogin() { Debug.Log("Facebook login requested"); }
}
