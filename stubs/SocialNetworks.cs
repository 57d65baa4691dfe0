// Stand-in for the phone's share sheet: prints what was shared.
using UnityEngine;

public static class SocialNetworks {
	public static void ShareURL(string title, string url) {
		Engine.log("[share] " + title + " " + url);
	}
}
