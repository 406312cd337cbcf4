// Stand-in for the player's account of the sign-in service: there is none here, so sign-in fails.
using System;

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            callback(false);
        }
    }
}
