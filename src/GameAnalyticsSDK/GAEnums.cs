using UnityEngine;

namespace GameAnalyticsSDK
{
	// Platform the game is running on
	public enum GAPlatform
	{
	    /// <summary>
	    /// As the first member, None has the value 0 and is the enum's default.
	    /// </summary>
	    None, // Don't use
	    iOS,
	    Android
	};


	// For use when signing up a new user
	public enum GAPlatformSignUp
	{
	    /// <summary>
	    /// There is no None here, so iOS is 0 in this enum but 1 in GAPlatform.
	    /// </summary>
	    iOS,
	    Android
	};
}
