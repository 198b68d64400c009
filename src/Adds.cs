/*
 * Plays Unity Ads videos and reacts to how each rewarded video ends. ShowRewardedAd and
 * ShowRewardedAdrent run two separate rewarded flows, each with its own three panels for shown,
 * pending and not ready. The first flow adds 1200 money to a vehicles or GAMEMODS component on the
 * same object and saves it under "plmoney". The second flow marks the current car as rented and
 * saves the time and a per-car flag. Start must call Initialize before any Show call can find a
 * ready ad.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Adds : MonoBehaviour
{
    /// <summary>
    /// Passed with enableTestMode to Advertisement.Initialize in Start.
    /// </summary>
    public string gameId;
    public bool enableTestMode = false;

    /// <summary>
    /// The unsuffixed panels belong to the money flow, and the "r" panels belong to the rent flow.
    /// </summary>
    public GameObject aeshown;
    public GameObject aeshownr;

    public GameObject aempt;
    public GameObject aemptr;

    public GameObject aenorm;
    public GameObject aenormr;
    public GameObject rentendnotif;

    public GameObject thisob;
    public bool renadds;

    void Start()
    {
        Advertisement.Initialize(gameId, enableTestMode);
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The money is only granted from the callback, so an ad that is still playing or was
            // closed early gives nothing.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            // The pending panel stays visible until HandleShowResult hides it on Finished or keeps
            // it on Skipped.
            aenorm.gameObject.SetActive(true);
            Debug.Log("Ready");
        }
        else
        {
            // No ad can be shown, so this panel is activated and no callback will run.
            aempt.gameObject.SetActive(true);
            Debug.Log("NotReady");
        }
    }
    public void ShowRewardedAdrent()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Same as ShowRewardedAd, but the result goes to HandleShowResultr, which unlocks a
            // rental instead of granting money.
            var options = new ShowOptions { resultCallback = HandleShowResultr };
            Advertisement.Show("rewardedVideo", options);
            aenormr.gameObject.SetActive(true);
        }
        else
        {
            aemptr.gameObject.SetActive(true);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // A vehicles component takes priority and GAMEMODS is the fallback. For example,
                // 500 money becomes 1700, and that value is saved.
                if(GetComponent<vehicles>() != null) {
                    aeshown.gameObject.SetActive(true);
                    aenorm.gameObject.SetActive(false);
                    aempt.gameObject.SetActive(false);
                    GetComponent<vehicles>().playermoneycount = GetComponent<vehicles>().playermoneycount + 1200;
                    PlayerPrefs.SetInt("plmoney", GetComponent<vehicles>().playermoneycount);
                }else{
                    aeshown.gameObject.SetActive(true);
                    aenorm.gameObject.SetActive(false);
                    aempt.gameObject.SetActive(false);
                    GetComponent<GAMEMODS>().playermoney = GetComponent<GAMEMODS>().playermoney + 1200;
                    // PlayerPrefs only stores int, so the GAMEMODS money is cast before saving.
                    PlayerPrefs.SetInt("plmoney", (int)GetComponent<GAMEMODS>().playermoney);
                    GetComponent<GAMEMODS>().adshown = true;
                }
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                aenorm.gameObject.SetActive(true);
                aempt.gameObject.SetActive(false);
                aeshown.gameObject.SetActive(false);
                break;

            // Nothing besides the log changes here, so the pending panel stays as it was.
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private void HandleShowResultr(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                aeshownr.gameObject.SetActive(true);
                aenormr.gameObject.SetActive(false);
                aemptr.gameObject.SetActive(false);
                // The rental flag goes on the carstatistica of the vehicle currently spawned by
                // vehicles.
                GetComponent<vehicles>().newVehicle.GetComponent<carstatistica>().rentnow = true;
                // Stores the local time in the general "G" format under "hhr".
                PlayerPrefs.SetString("hhr", DateTime.Now.ToString("G"));
                // The key is built per car, so currentcar 3 gives "rentnow3".
                PlayerPrefsX.SetBool("rentnow"+GetComponent<vehicles>().currentcar, true);
                break;

            case ShowResult.Skipped:
                aenormr.gameObject.SetActive(true);
                aemptr.gameObject.SetActive(false);
                aeshownr.gameObject.SetActive(false);
                break;

            case ShowResult.Failed:
                break;
        }
    }
}
