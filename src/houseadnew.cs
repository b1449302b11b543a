/*
 * Runs an NGUI button that shows a downloaded banner. loadbanner splits a text response on "-vg-",
 * keeps the second piece as the click link and loads an image from the third into the UITexture. A
 * press after a link exists runs makeclick, which opens the text returned for that link. If a
 * banner had loaded, it then fetches a new one 5 seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : UIButtonColor
{
	public string bannerid = "YOUR_BANNER_ZONE_ID";
	public int bwidth = 200;
	public int bheight = 166;
	public float bxp = 0.75f;
	public float byp = 0.4f;
	public int timer;
	public bool destroyads;
	Texture2D  bannerimg;
	string bannerurl;
	bool loadedinfo;
	
	float ratioscale;
	float newObjectWidth;
	float newObjectHeight;
	public static UIButton current;
	
	void Start()
	{
		// Requires at least four ancestors, or this throws NullReferenceException.
		gameObject.transform.parent.parent.parent.parent.name = "housead";
		StartCoroutine(loadbanner());
	}
	
	public  override void OnPress (bool isPressed)
	{
		if (isPressed && bannerurl != null)
		{
			print ("click");
			StartCoroutine(makeclick());
		}
	}

	private IEnumerator loadbanner()
	{
		print (" loadhttp://ads.houseads.example/md.request.php?s=" + bannerid + "&o=823152daa9ed71f2&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW("http://ads.houseads.example/md.request.php?s=" + bannerid + "&o=823152daa9ed71f2&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		yield return www;
		string[] arr = www.text.Split(new string[] {"-vg-"}, StringSplitOptions.None);
		// Example: "a-vg-b-vg-c" gives three pieces. On failure bannerurl keeps its old value,
		// which at first is null, so presses are ignored.
		if (www.error != null || arr.Length < 3)
			yield break;
		bannerurl = arr[1];
		www = new WWW(arr[2]);
		if (bannerimg == null)
			bannerimg = new Texture2D(300,250, TextureFormat.DXT1, false);
		yield return www;
		www.LoadImageIntoTexture(bannerimg);
		
		
		print ("start " + Screen.width);
		newObjectWidth = bwidth;
		newObjectHeight = bheight;

		loadedinfo = true;
		print ("loadbanner");
		
		
		gameObject.GetComponent<UITexture>().mainTexture = bannerimg;
	}
	
	
	
	
	private IEnumerator makeclick()
	{
		WWW www = new WWW(bannerurl + "&givelink=1");
		yield return www;
		if (www.error == null)
			Application.OpenURL(www.text);
		
		if (loadedinfo)
			StartCoroutine(loadnewbanner());
		// Cleared so that further clicks before the next successful load queue no extra reloads.
		loadedinfo = false;
	}
	
	
	private IEnumerator loadnewbanner()
	{
		yield return new WaitForSeconds(5);
		StartCoroutine(loadbanner());
	}
}
