#if FB_COMPILED

using UnityEngine;
using Facebook;

namespace Facebook
{
  // Just like FBComponentFactory, but for Manually enabling IOSFacebook    
  public class IOSFacebookLoader : FB.CompiledFacebookLoader
  {
    protected override IFacebook fb
    {
      get { return FBComponentFactory.GetComponent<IOSFacebook>(FBComponentFactory.IfNotExist.AddNew); }
    }
  }
}
#endif
