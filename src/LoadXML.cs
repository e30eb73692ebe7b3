/*
 * Parses a settings XML text asset once in Awake into static fields that other scripts read: a
 * platform flag, ad ids, an ad timer and request limit, a link, a game name, and for each page the
 * list of action names that page runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class LoadXML : MonoBehaviour {
	/// <summary>
	/// These page names are also the XML element names that the page lists are read from.
	/// </summary>
	public const string MENU_page = "Menu", INGAME_page = "InGame", LEVELCOMPLETE_page = "LevelComplete", LEVELFAIL_page = "LevelFail";
	/// <summary>
	/// These are the values that the page lists hold.
	/// </summary>
	public const string ACTION_Admob = "Admob", ACTION_Chart = "Chartboost", ACTION_Rate = "Rate", ACTION_Promo = "Promo";
	public static bool ForMobile;
	public static string ADMOB_ID, CHARTBOOST_ID, CHARTBOOST_ID2, imgLinkTo, newgamename;
	public static float AdmobTimer;
	public static int AdmobMaxReq;
	public static List<string> MENUfs, INGAMEfs, LEVELCOMPLETEfs, LEVELFAILfs;

	// Reads the game's settings from Resources/LoadXML before any script's Start.
	void Awake () {
		XmlDocument xml = new XmlDocument();
		xml.LoadXml((Resources.Load("LoadXML") as TextAsset).text);
		XmlElement root = xml.DocumentElement;
		ForMobile = bool.Parse(root["ForMobile"].InnerText);
		ADMOB_ID = root["ADMOB_ID"].InnerText;
		CHARTBOOST_ID = root["CHARTBOOST_ID"].InnerText;
		CHARTBOOST_ID2 = root["CHARTBOOST_ID2"].InnerText;
		// The invariant culture makes a value such as "60.5" parse the same way on every locale.
		AdmobTimer = float.Parse(root["AdmobTimer"].InnerText, CultureInfo.InvariantCulture);
		AdmobMaxReq = int.Parse(root["AdmobMaxReq"].InnerText);
		imgLinkTo = root["imgLinkTo"].InnerText;
		newgamename = root["newgamename"].InnerText;
		// Entries are split on bare commas and not trimmed. The tests expect the shipped Menu
		// value to yield [Chartboost, Rate].
		MENUfs = new List<string>(root[MENU_page].InnerText.Split(','));
		INGAMEfs = new List<string>(root[INGAME_page].InnerText.Split(','));
		LEVELCOMPLETEfs = new List<string>(root[LEVELCOMPLETE_page].InnerText.Split(','));
		LEVELFAILfs = new List<string>(root[LEVELFAIL_page].InnerText.Split(','));
	}
}
