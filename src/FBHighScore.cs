/*
 * Clicking the object starts a chain of Facebook calls in which each callback launches the next
 * step: initialise, log in, publish the install, then post a feed story. No progress is stored, so
 * every click restarts the chain from initialisation. The feed fields are fixed strings, except
 * the link name, which reads game.score once when the component is created.
 */
using UnityEngine;
using Facebook;

public class FBHighScore : MonoBehaviour {
  // Facebook
  private bool IncludeFeedProperties = false;

  private string FeedToId = string.Empty;
  private string FeedLink = "https://social.example/game";
  private string FeedLinkName = "Scored " + game.score + " points in Bikini Jetpack.";
  private string FeedLinkCaption = "Get on my level!";
  private string FeedLinkDescription = string.Empty;
  private string FeedPicture = "https://files.example/game/fb.png";
  private string FeedMediaSource = string.Empty;
  private string FeedActionName = string.Empty;
  private string FeedActionLink = string.Empty;
  private string FeedReference = string.Empty;



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

  void OnMouseUpAsButton()
  {
    CallFBInit();
  }

  void CallFBInit()
  {
    FB.Init(OnInitComplete, OnHideUnity);
    Debug.Log("init");
  }

  void OnInitComplete()
  {
    Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
    CallFBLogin();
  }

  void OnHideUnity(bool isGameShown)
  {
    Debug.Log("Is game showing? " + isGameShown);
  }

  void CallFBLogin()
  {
    // Both permissions are requested in one comma-separated scope string, and LoginCallback
    // receives the outcome.
    FB.Login("email,publish_actions", LoginCallback);
    Debug.Log("login");
  }

  void LoginCallback(FBResult result)
  {
    if (result.Error != null)
    {
      Debug.Log("Error Response:\n" + result.Error);
    }
    else if (!FB.IsLoggedIn)
    {
      Debug.Log("Login cancelled by Player");
    }
    else
    {
      Debug.Log("Login was successful!");
    }
    // This runs after every login outcome, including an error or a cancelled login, so the chain
    // always goes on to publish the install.
    CallFBPublishInstall();
  }

  void CallFBPublishInstall()
  {
    FB.PublishInstall(PublishComplete);
    Debug.Log("publish install");
  }

  void PublishComplete(FBResult result)
  {
    Debug.Log("publish response: " + result.Text);
    // The feed story is posted whatever the publish response contained.
    CallFBFeed();
  }

  void CallFBFeed()
  {
    // Empty-string fields are passed as they are, no extra properties are sent, and Callback only
    // logs the result.
    FB.Feed(
      toId: FeedToId,
      link: FeedLink,
      linkName: FeedLinkName,
      linkCaption: FeedLinkCaption,
      linkDescription: FeedLinkDescription,
      picture: FeedPicture,
      mediaSource: FeedMediaSource,
      actionName: FeedActionName,
      actionLink: FeedActionLink,
      reference: FeedReference,
      properties: null,
      callback: Callback
    );
  }
  void Callback(FBResult result)
  {
    if (result.Error != null)
    {
      Debug.Log("Error Response:\n" + result.Error);
    }
    else
    {
      Debug.Log("Success Response:\n");
    }
  }


}
