/*
 * Holds one cross-promotion entry read from a JSON node. Prob is rescaled later by the controller,
 * and the store URLs are filled in only for the selected entry.
 */
using UnityEngine;
using SimpleJSON;

public class HouseAd
{
    public HouseAd(JSONNode node)
    {
        Prob = node["prob"].AsFloat;
        BundleId = node["bundleId"].Value;
        Description=node["description"].Value;
        AppleID = node["appleId"].Value; 
    }

    public float Prob { get; set; }

    public string BundleId { get; private set; }
    public string Description { get; private set; }
    public string StoreURLExit { get; set; }
    public string StoreURLInt { get; set; }
    public string StoreURLIcon { get; set; }
    public string AppleID { get; set; }
    
}
