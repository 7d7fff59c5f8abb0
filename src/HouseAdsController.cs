/*
 * Downloads a platform-specific JSON list of promoted apps, picks one at random by weight, builds
 * its store links and loads its banner and icon. Awake starts the request. Update polls it, and
 * once it is done runs parse, filter, normalize and select in that order, then creates two
 * ImageLoaders. Update then polls the loaders and sets HasHouseAds or HasHouseAdsIcon as each
 * image arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using System.Collections.Generic;

public class HouseAdsController : MonoBehaviour
{
    const string androidHouseAdsJsonUrl="https://www.dravodex.com/promo/and_house_ads_v1.json";
    const string iOSHouseAdsJsonUrl="https://www.dravodex.com/promo/ios_house_ads_v1.json";
    const string houseAdsImagesUrl = "https://www.dravodex.com/promo/Images/";
	const string houseAdsIconsUrl="https://www.dravodex.com/promo/Icons/";
    const string PLAY_STORE_URL = "market://details?id=";
    const string APP_STORE_URL= "itms-apps://itunes.apple.com/us/app/keynote/id";
    const string UTM_SOURCE_EXIT = "DravodexHouseAdsExit";
	const string UTM_SOURCE_ICON="DravodexHouseAdsIcon";
    const string UTM_SOURCE_INT = "DravodexHouseAdsInt";
    const string UTM_MEDIUM = "referral";
    const string PARAMS = "&referrer=utm_source%3DCrossPromoting%26utm_medium%3Dreferral%26utm_content%3D";

    /// <summary>
    /// Set in Awake to the running app's bundle identifier, and used as the campaign in Android
    /// links.
    /// </summary>
    static string UTM_CAMPAIGN = string.Empty;

	List<HouseAd> ads=new List<HouseAd>();
    ImageLoader houseAdImage;
    bool isHouseAdImageNotLoaded;
    public Image houseAdButtonImage;

	ImageLoader houseAdIcon;
	bool isHouseAdIconNotLoaded;
	public Texture houseAdIconTex;

    public bool HasHouseAds
    {
        get;
        private set;
    }

	public bool HasHouseAdsIcon
	{
		get;
		private set;
	}

    bool isLoadingJson;

    WWW jsonwww;

   

	/// <summary>
	/// Stays -1 when nothing is selected; with an empty list SelectHouseAd's fallback also gives
	/// -1, since ads.Count - 1 is -1.
	/// </summary>
	int selectedHouseAd = -1;
	
	public HouseAd HouseAd
	{
		get{
			return (0 <= selectedHouseAd) ? ads[selectedHouseAd] : null;
		}
	}
	// Use this for initialization
	public void Awake ()
	{
        UTM_CAMPAIGN = Application.bundleIdentifier;
        
        isHouseAdImageNotLoaded = true;
        HasHouseAds = false;

		isHouseAdIconNotLoaded=true;
		HasHouseAdsIcon=false;

        isLoadingJson = true;
        jsonwww = new WWW(Application.platform == RuntimePlatform.IPhonePlayer ? iOSHouseAdsJsonUrl : androidHouseAdsJsonUrl);
	}
	
	// Update is called once per frame
	public void Update ()
	{
        if(isLoadingJson)
        {
            if(jsonwww.isDone)
            {
                isLoadingJson = false;
                // A trimmed response of 10 characters or fewer counts as no ads, and since
                // isLoadingJson is already false the controller stays idle from then on.
                if(10<jsonwww.text.Trim().Length)
                {
                    ParseJson(jsonwww.text.Trim());
                    // Filtering must come before RecalculateProb so that the remaining weights sum
                    // to 1, which SelectHouseAd relies on.
                    FilterHouseAds();
                    RecalculateProb();
                    SelectHouseAd();
                    if(0 <= selectedHouseAd)
                    {
                        ads[selectedHouseAd].StoreURLExit = GenerateURLForSelectedAd(UTM_SOURCE_EXIT);
                        ads[selectedHouseAd].StoreURLInt = GenerateURLForSelectedAd(UTM_SOURCE_INT);
						ads[selectedHouseAd].StoreURLIcon = GenerateURLForSelectedAd(UTM_SOURCE_ICON);

                        // The icon has the image's file name, so its cached copy takes a prefix.
                        houseAdImage= new ImageLoader(ads[selectedHouseAd].BundleId + ".jpg", houseAdsImagesUrl);
                        houseAdIcon= new ImageLoader(ads[selectedHouseAd].BundleId + ".jpg", houseAdsIconsUrl, "icon_");
                    }
                }
            }
        }else
        {
            // The NotLoaded flags hand each image over only once. IsImageLoaded also saves
            // finished downloads, so it has to keep being polled.
            if(isHouseAdImageNotLoaded && houseAdImage!=null && houseAdImage.IsImageLoaded())
            {
                isHouseAdImageNotLoaded = false;
                houseAdButtonImage.sprite = houseAdImage.sprite;
                HasHouseAds = true;
            }

			if(isHouseAdIconNotLoaded && houseAdIcon!=null && houseAdIcon.IsImageLoaded())
			{
				isHouseAdIconNotLoaded=false;
				houseAdIconTex=houseAdIcon.sprite.texture;
				HasHouseAdsIcon=true;
			}
        }
	}

    string GenerateURLForSelectedAd(string src)
    {
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return APP_STORE_URL + ads[selectedHouseAd].AppleID;
        }
        // The referrer is URL-encoded (%3D is =, %26 is &) so that utm_source, utm_medium and
        // utm_campaign stay one query value. iOS links ignore src.
        return PLAY_STORE_URL + ads[selectedHouseAd].BundleId + "&referrer=utm_source%3D" + src + "%26utm_medium%3Dreferral%26utm_campaign%3D" + UTM_CAMPAIGN;
    }

    void ParseJson(string json)
    {
        var node = JSON.Parse(json);

        var appsArray = node["apps"].AsArray;
        for (int i = 0; i < appsArray.Count; i++)
        {
            ads.Add(new HouseAd(appsArray[i]));
        }
    }

    void FilterHouseAds()
    {
        for (int i = ads.Count - 1; 0 <= i; i--)
        {
            // Drops entries with zero or negative weight and, off iOS, entries whose app is
            // already installed; walking backwards keeps indices valid while removing.
            if(0 >= ads[i].Prob || (Application.platform != RuntimePlatform.IPhonePlayer && IsAppInstalled(ads[i].BundleId)))
            {
                ads.RemoveAt(i);
            }
        }
    }

    void RecalculateProb()
    {
        float total = 0;
        foreach(var ad in ads)
        {
            total += ad.Prob;
        }

        float fact = 1;
        if(0 < total)
        {
            // Example: weights 2 and 6 give a total of 8, a factor of 0.125 and weights of 0.25
            // and 0.75. For an empty list the factor stays 1.
            fact = 1 / total;
        }

        foreach (var ad in ads)
        {
            ad.Prob *= fact;
        }
    }

    void SelectHouseAd()
    {
        float rnd = UnityEngine.Random.value;
        float prob = 0;

        for (int i = 0; i < ads.Count;i++ )
        {
            prob += ads[i].Prob;
            // Cumulative walk: with weights 0.25 and 0.75, rnd 0.1 picks index 0 and rnd 0.6 picks
            // index 1.
            if(rnd < prob)
            {
                selectedHouseAd = i;
                return;
            }
        }

        selectedHouseAd = ads.Count - 1; //should never be
    }

	bool IsAppInstalled(string bundleID){
		using AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using AndroidJavaClass pm = new AndroidJavaClass("android.content.pm.PackageManager");
		using AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
		using AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		
		bool isInstalled = false;
		// getPackageInfo throws for a package that is not installed, and the catch turns that into
		// false; the returned object is only disposed.
		try{
			packageManager.Call<AndroidJavaObject>("getPackageInfo",
													   bundleID, 
			                                       pm.GetStatic<int>("GET_ACTIVITIES")
			                                       ).Dispose();
			
			isInstalled=true;
		}catch(AndroidJavaException){
			isInstalled=false;
		}

		return isInstalled;
	}
}
