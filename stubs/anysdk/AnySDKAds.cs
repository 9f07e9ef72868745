// Stand-in for the AnySDK ad plug-in: fullscreen ads are supported, and showing one prints it.
// Not the plug-in; only what src/ calls.
using System;

namespace anysdk {

public enum AdsType { AD_TYPE_FULLSCREEN }

public class AnySDKAds {
	static AnySDKAds sInstance = new AnySDKAds();

	public static AnySDKAds getInstance() {
		return sInstance;
	}

	public bool isAdTypeSupported( AdsType type ) {
		return type == AdsType.AD_TYPE_FULLSCREEN;
	}

	public void showAds( AdsType type, int index ) {
		Console.WriteLine( $"ad {type} {index}" );
	}
}
}
