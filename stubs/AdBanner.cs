// Stand-in for the ad banner plug-in (not the real one): the component of the "AdManager" prefab
// that myAdController instantiates. It shows an empty banner, so it only says the banner is visible.
using UnityEngine;

public class AdBanner : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.SetInt("_kiAdIsVisible", 1);
    }
}
