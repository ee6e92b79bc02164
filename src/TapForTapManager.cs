using UnityEngine;

/// <summary>
/// Publisher key and ad caching are set once at scene start so interstitials are ready before they
/// are requested.
/// </summary>
public class TapForTapManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
