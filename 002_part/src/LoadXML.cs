/*
 * Downloads an XML config from a URL at scene start and copies its promote, chartbooster, admob,
 * rating and newgame attributes into static fields that later scenes can read. Each "showin"
 * attribute is an underscore-separated list of screen keys, and checkpages appends the section's
 * action name to the matching per-screen list. When promotion is enabled, the promo image is
 * downloaded before moving on. Each branch, including a download or parse failure, ends by loading
 * the GameConfig scene.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class LoadXML : MonoBehaviour 
{
	
	
	/// <summary>
	/// The lists are static and never cleared here, so running Start again appends the same actions
	/// a second time.
	/// </summary>
	public static List<string> MENUfs = new List<string>();
	public static List<string> INGAMEfs = new List<string>();
	public static List<string> LEVELCOMPLETEfs = new List<string>();
	public static List<string> LEVELFAILfs = new List<string>();
	
	public static string MENU_page="menupage";
	public static string INGAME_page="ingamepage";
	public static string LEVELCOMPLETE_page="levelcompletpage";
	public static string LEVELFAIL_page="levelfailpage";
	
	public static string imgPath;
	public static string ADMOB_ID=string.Empty;
	public static string imgLinkTo;
	public static string CHARTBOOST_ID=string.Empty;
	public static string CHARTBOOST_ID2=string.Empty;
	
	
	public static string ACTION_Admob="Actionadmob";
	public static string ACTION_Chart="Actionchartboost";
	public static string ACTION_Rate="Actionrate";
	public static string ACTION_Promo="Actionpromo";
	public static string needChartBoost;
	/// <summary>
	/// These defaults stay in effect if the download fails or parsing throws before the admob
	/// section.
	/// </summary>
	public static int AdmobTimer=60;
	public static int AdmobMaxReq=5;
	
	public static bool promoRequire=false;
	
	
	public static Texture2D promoImage;
	
	public static string newgamename=string.Empty;
	
	public static string exitGame=string.Empty;
	
	int k;
	
	public string url = " https://games.example/mg/aeroplaneparking3d.xml";
	
	IEnumerator Start ()
	{
		
		WWW www = new WWW(url);
		yield return www;
		
		
		// The try/catch is the whole body of this if, so the else below pairs with the error
		// check.
		if (www.error == null)
		try
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With a null resolver, LoadXml does not fetch external DTDs or entities referenced by
			// the document.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			
			//load promo panel
			XmlNode rootNode = xmlDoc.SelectNodes("gameconfigs/promote")[0];
			// A missing node or attribute gives null here, and the .Value access throws into the
			// catch, which skips every later section.
			imgPath = rootNode.Attributes.GetNamedItem("gameswf").Value;
			imgLinkTo = rootNode.Attributes.GetNamedItem("linkto").Value; 
			string keyPara = rootNode.Attributes.GetNamedItem("showin").Value;
			// An empty or one-character value registers nothing; "menuary_levelfailary" splits
			// into two keys, adding the promo action to MENUfs and LEVELFAILfs.
			if (keyPara.Length > 1) 
			{
				
				string[] valuesArray = keyPara.Split ('_');
				checkpages (valuesArray, ACTION_Promo);
				
				promoRequire=true;
				
			}
			
			//load chart booster
			XmlNode rootNode2 = xmlDoc.SelectNodes("gameconfigs/chartbooster")[0];
			string keyPara2 = rootNode2.Attributes.GetNamedItem("showin").Value;
			CHARTBOOST_ID=rootNode2.Attributes.GetNamedItem("appid").Value;
			CHARTBOOST_ID2=rootNode2.Attributes.GetNamedItem("skey").Value;
			
			
			
			
			if (keyPara2.Length > 1) 
			{
				
				string[] valuesArray = keyPara2.Split ('_');
				checkpages (valuesArray, ACTION_Chart);
			}
			
			//load admob
			XmlNode rootNode3 = xmlDoc.SelectNodes("gameconfigs/admob")[0];
			string keyPara3 = rootNode3.Attributes.GetNamedItem("showin").Value;
			// A non-numeric value makes int.Parse throw into the catch, but fields assigned before
			// this line keep their new values.
			AdmobTimer=int.Parse(rootNode3.Attributes.GetNamedItem("timegamesecs").Value);
			AdmobMaxReq=int.Parse(rootNode3.Attributes.GetNamedItem("howmany").Value);
			ADMOB_ID=rootNode3.Attributes.GetNamedItem("appid").Value;
			
			
			
			
			if (keyPara3.Length > 1) 
			{
				
				string[] valuesArray = keyPara3.Split ('_');
				checkpages (valuesArray, ACTION_Admob);
				
			}
			
			//load rating
			XmlNode rootNode4 = xmlDoc.SelectNodes("gameconfigs/rating")[0];
			string keyPara4 = rootNode4.Attributes.GetNamedItem("showin").Value;
			
			
			
			if (keyPara4.Length > 1) 
			{
				
				string[] valuesArray = keyPara4.Split ('_');
				checkpages (valuesArray, ACTION_Rate);
				
			}
			
			
			//load new game
			XmlNode rootNode5 = xmlDoc.SelectNodes("gameconfigs/newgame")[0];
			newgamename=rootNode5.Attributes.GetNamedItem("name").Value;
			
			exitGame=rootNode5.Attributes.GetNamedItem("exitgamelink").Value;
			
			
			
			
			if(promoRequire)
			{
				
				StartCoroutine ("LoadImage");
			}
			else
			{
				Application.LoadLevel ("GameConfig");
			}
			
		
		}
		catch (System.Exception e) // a config that doesn't parse still goes on to GameConfig
		{
			Debug.Log ("Unity XMl ERROR: " + e.Message);
			Application.LoadLevel ("GameConfig");
		}
		else
		{
			Debug.Log ("Unity XMl ERROR: " + www.error);
			Application.LoadLevel ("GameConfig");
		}
		
	}
	
	IEnumerator LoadImage()
	{
		
		WWW www2 = new WWW (imgPath);
		yield return www2;  
		
		
		if (www2.error == null)
			
		{	
			
			// When "noadsdata" is "true", promoImage stays unset even though the download
			// succeeded.
			if(PlayerPrefs.GetString("noadsdata")!="true")
			{
				print ("Unity*** Got Image From URL");  
				promoImage = www2.texture;
				
				Application.LoadLevel ("GameConfig");
			}
			else
			{
				Application.LoadLevel ("GameConfig");
			}
		}
		
		else
		{
			Application.LoadLevel ("GameConfig");
			print ("Unity**** There is an error while loading image");
			
			
		}
		
		
	}
	
	
	public void checkpages(string[] keys,string action)
	{
		// Keys other than the four names are ignored, and a repeated key adds the action twice.
		for(k=0;k<keys.Length;k++)
		{
			if(keys[k]=="menuary")
			{
				MENUfs.Add(action);
				
			}
			else if(keys[k]=="ingameary")
			{
				INGAMEfs.Add(action);
				
			}
			else if(keys[k]=="levelcompleteary")
			{
				LEVELCOMPLETEfs.Add(action);
				
			}
			else if(keys[k]=="levelfailary")
			{
				LEVELFAILfs.Add(action);
				
			}
		}
		
		
	}
}
