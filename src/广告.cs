/*
 * Shows a rewarded video ad. Only a fully watched ad adds 10 lives to the shared 按鈕.NUM2 count and
 * saves it under key "A", which 生命 reads back.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class 广告 : MonoBehaviour {
    // Use this for initialization
    void Start()
    {

    }
    public void ads()
    {
        ShowRewardedAd();
    }
        public void ShowRewardedAd()
    { if (Advertisement.IsReady("rewardedVideo"))
        {
            // The result arrives later through HandleShowResult, not from Show.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
               
                按鈕.NUM2 += 10;
                PlayerPrefs.SetInt("A", 按鈕.NUM2);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }


    }
}
