/*
 * Spawns ios_plugin_prefab at the origin depending on saved PlayerPrefs flags. In media-player
 * mode it spawns once the stored "_kIsPlayerAndroid" value exists and is not 1. Otherwise Start
 * loads "_kuseiAD" into useiAD, waits a frame, then also requires useiAD and no "AdManager"
 * object.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class myAdController : MonoBehaviour
{
    private bool isAndroid;
    public Transform ios_plugin_prefab;
    public bool isMediaPlayerPrefab;
    private bool useiAD;

    /// <summary>
    /// Unity runs Start as a coroutine, so the yield delays installAd by one frame.
    /// </summary>
    public virtual IEnumerator Start()
    {
        if (isMediaPlayerPrefab)
        {
            installMediaPlayerPrefab();
        }
        else
        {
            // Reset first so a missing "_kuseiAD" key leaves installAd disabled.
            useiAD = false;
            checkToUseiAD();
            yield return null;
            installAd();
        }
    }

    public virtual void installMediaPlayerPrefab()
    {
        // A missing key counts as no spawn, not as non-Android.
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid") && PlayerPrefs.GetInt("_kIsPlayerAndroid") != 1)
        {
            Instantiate(ios_plugin_prefab, Vector3.zero, Quaternion.identity);
        }
    }

    public virtual void checkToUseiAD()
    {
        if (PlayerPrefs.HasKey("_kuseiAD"))
        {
            if (PlayerPrefs.GetInt("_kuseiAD") == 1)
            {
                useiAD = true;
            }
            else
            {
                useiAD = false;
            }
        }
    }

    public virtual void installAd()
    {
        // GameObject.Find only matches active objects, so an inactive "AdManager" does not block
        // spawning.
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid") && PlayerPrefs.GetInt("_kIsPlayerAndroid") != 1 && useiAD && !GameObject.Find("AdManager"))
        {
            Instantiate(ios_plugin_prefab, Vector3.zero, Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }
}
