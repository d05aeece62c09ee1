// Stand-in for the ad service (not the real one): it only records, in the output, that ads were asked to start.
public class AdsManager {
	public static void initAds(){ UnityEngine.Debug.Log("ads asked to start"); }
	public static void initVideoAds(){ UnityEngine.Debug.Log("video ads asked to start"); }
}
