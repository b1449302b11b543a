// The start: plays the engine's part.
using UnityEngine;

public static class Program
{
	public static void Ads(int loadtype, int rotation, int orientation)
	{
		AndroidJavaObject.rotation = rotation;
		AndroidJavaObject.orientation = orientation;
		// The load type is set right after AddComponent, which only queues the component, so it is
		// already in place when the next Engine.Frame calls Start.
		new GameObject("ads").AddComponent<advertisement>().loadtype = loadtype;
	}

	public static houseadnew HouseAd(string zone)
	{
		HouseAdServer.Start();
		// Nests the button under c, b, a and root, so following transform.parent four times from
		// the button reaches the root object.
		GameObject button = new GameObject("button", new("c", new("b", new("a", new("root")))));
		button.AddComponent<UITexture>();
		houseadnew house = button.AddComponent<houseadnew>();
		house.bannerid = zone;
		return house;
	}

	public static void Run(float seconds)
	{
		// Advances the virtual clock in 0.1 second frames; Run(0.1f) makes exactly one frame,
		// because after it time equals seconds and the loop stops.
		for (float time = 0; time < seconds; time += 0.1f)
			Engine.Frame(0.1f);
	}

	static void Main(string[] args)
	{
		Ads(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]));
		houseadnew house = HouseAd("zone1");
		Run(10);
		AdmobAd ads = AdmobAd.Instance();
		Console.WriteLine($"banner {ads.banner?.ToString() ?? "none"} {ads.layout}, interstitial {ads.interstitialLoaded}");
		house.OnPress(true);
		Run(6);
		Texture image = house.gameObject.GetComponent<UITexture>().mainTexture;
		Console.WriteLine($"{house.gameObject.transform.parent.parent.parent.parent.name}, image {image.data.Length} bytes, opened {Application.openedURL}");
	}
}
