/*
 * Shows a rewarded video through Unity Ads and grants tokens when it is watched to the end.
 * ShowRewardAdvert shows the ad in its zone with VideoResults as the callback, or shows an error
 * object if the zone is not ready. Only a Finished result reaches OnCompleted, which adds tokens,
 * refreshes the counter text and saves.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;

namespace WelbeVel.Adverts.RewardAds
{
    public class RewardAdvert : MonoBehaviour
    {
        public Text _text;
        public GameObject _errorNotification;
        public string zoneID = "rewardedVideoZone";
        public int rewardTokens = 1; //how many tokens user gets per video

        void Start()
        {
            _text.text = Persistance.GetTokens().ToString();
        }

        /// <summary>
        /// The text is read back after adding, so it shows the new total; for example, 4 tokens
        /// plus the default reward of 1 shows 5.
        /// </summary>
        void OnCompleted()
        {
            Debug.Log("Video completed- user rewarded with " + rewardTokens + " tokens.");

            //reward tokens
            Persistance.AddTokens(rewardTokens);

            //text update
            _text.text = Persistance.GetTokens().ToString();

            //save the number of tokens
            Persistance.SaveGame();
        }

        //Show Rewarded video

        void VideoResults(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Failed:
                    Debug.Log("Video Failed");
                    break;
                // A skipped video grants nothing.
                case ShowResult.Skipped:
                    break;
                case ShowResult.Finished:
                    OnCompleted();
                    break;
                default:
                    break;
            }
        }

        public void ShowRewardAdvert()
        {
            if (Advertisement.IsReady(zoneID))
            {
                ShowOptions options = new ShowOptions();
                options.resultCallback = VideoResults;
                Advertisement.Show(zoneID, options);
            }
            else
            {
                _errorNotification.SetActive(true);
            }


        }
    }
}
