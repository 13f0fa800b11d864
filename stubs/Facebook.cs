// Stand-in for the Facebook SDK and its service, with no network: Init, Login and PublishInstall
// answer at once, and Feed prints the post it was given.
using System;
using System.Collections.Generic;

namespace Facebook {

	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isGameShown);
	public delegate void FacebookDelegate (FBResult result);

	public class FBResult {
		public string Error;
		public string Text = "";
	}

	public static class FB {
		public static bool IsLoggedIn { get; private set; }

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			onInitComplete();
		}

		public static void Login (string scope, FacebookDelegate callback) {
			IsLoggedIn = true;
			callback(new FBResult());
		}

		public static void PublishInstall (FacebookDelegate callback) {
			callback(new FBResult());
		}

		public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback) {
			Console.WriteLine("feed: " + linkName + " | " + linkCaption + " | " + link + " | " + picture);
			callback(new FBResult());
		}
	}
}
