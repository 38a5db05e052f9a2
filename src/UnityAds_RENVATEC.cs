/*
 * Shows Unity rewarded video ads and grants a reward in a callback only when the result is
 * Finished. Skipped or failed ads grant nothing, and nothing happens at all when no ad is ready.
 * Several methods first check INAPP[4], and when it is above zero they grant the reward at once
 * without showing an ad. Most rewards increment the shared Infor_ViewVideo counter, and some also
 * notify the quest, shop or adventure scripts.
 */
using UnityEngine;
using Prime31;
using IgaworksUnityAOS;
using UnityEngine.Advertisements;

public class UnityAds_RENVATEC : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start. Other scripts reach the ad methods through this field.
	/// </summary>
	public static UnityAds_RENVATEC instance;
	public string AD_ID;
    public string AD_ID_IOS;

    void Start()
    {
		instance = this;
        // Initialised with AD_ID only; AD_ID_IOS is never read. The false argument turns test mode
        // off.
        Advertisement.Initialize(AD_ID, false);
    }

    public void ViewViedeo_1()
    {
		// The INAPP[4] branch grants the reward synchronously and shows no ad. INAPP must hold at
		// least five entries, or this line throws.
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
		}
		else{		
			if (Advertisement.IsReady())
			{
				var options = new ShowOptions {
					resultCallback = result => {
						// The string comparison matches the ShowResult.Finished name, so Skipped
						// and Failed results fall through with no reward.
						if(result.ToString() == "Finished"){
							Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
						}
					}
				};
				// Null selects the default placement. The callback runs after the ad closes, so
				// the reward is not yet applied when this method returns.
				Advertisement.Show(null, options);
			}
		}
    }

    /// <summary>
    /// Identical to ViewViedeo_1 and ViewViedeo_3, so a change to one usually has to be copied to
    /// the other two.
    /// </summary>
    public void ViewViedeo_2()
    {
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
		}
		else{		
			if (Advertisement.IsReady())
			{
				var options = new ShowOptions {
					resultCallback = result => {
						if(result.ToString() == "Finished"){
							Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
						}
					}
				};
				Advertisement.Show(null, options);
			}
		}
    }

    public void ViewViedeo_3()
    {
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
		}
		else{		
			if (Advertisement.IsReady())
			{
				var options = new ShowOptions {
					resultCallback = result => {
						if(result.ToString() == "Finished"){
							Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
						}
					}
				};
				Advertisement.Show(null, options);
			}
		}
    }

    /// <summary>
    /// There is no INAPP[4] skip here, so paying players still see the ad. On Finished it only
    /// plays sound 1 and logs an Adbrix first-time event; no currency or counter changes here.
    /// </summary>
    public void ViewViedeo_gold()
    {
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result.ToString() == "Finished") {
						EffectManager.instance.AudioPlay(1);
						SocialManager.instance.IGAWORKS_First("UNITYADS_GOLD");
					}
                }
            };
            Advertisement.Show(null, options);
        }	
        	
    }

    /// <summary>
    /// Like the buff2 and quest variants, this has no paid-player skip, and the only reward is the
    /// counter increment.
    /// </summary>
    public void ViewViedeo_buff1()
    {        
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result.ToString() == "Finished")
                    {
                        Singleton<DataManager>.Instance.gameData.Infor_ViewVideo++;
                    }
                }
            };
            Advertisement.Show(null, options);
        }
    }

    public void ViewViedeo_buff2()
    {
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result.ToString() == "Finished")
                    {
                        Singleton<DataManager>.Instance.gameData.Infor_ViewVideo++;
                    }
                }
            };
            Advertisement.Show(null, options);
        }
    }

    /// <summary>
    /// The lambda captures q_nuber, so the quest number passed in is the one reported when the ad
    /// finishes.
    /// </summary>
    public void ViewViedeo_Quest(int q_nuber)
    {                
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result.ToString() == "Finished")
                    {
                        Singleton<DataManager>.Instance.gameData.Infor_ViewVideo++;
                        // The counter is raised before the quest script is told, so
                        // Quest_End_VideoView already sees the new count.
                        Quest_Script.instance.Quest_End_VideoView(q_nuber);
                    }
                }
            };
            Advertisement.Show(null, options);
        }
    }

    public void ViewViedeo_Quest_Normal(int q_nuber)
    {                
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result.ToString() == "Finished")
                    {
                        Singleton<DataManager>.Instance.gameData.Infor_ViewVideo++;
                        Quest_Script.instance.Quest_End_Normal_VideoView(q_nuber);
                    }
                }
            };
            Advertisement.Show(null, options);
        }
    }

    public void ViewViedeo_Quest_Normal_Gem(int q_nuber)
    {                
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result.ToString() == "Finished")
                    {
                        Singleton<DataManager>.Instance.gameData.Infor_ViewVideo++;
                        Quest_Script.instance.Quest_End_Normal_VideoView_Gem(q_nuber);

                    }
                }
            };
            Advertisement.Show(null, options);
        }
    }

    /// <summary>
    /// Both branches run the same two steps, counter and then shop callback. Keep them matching
    /// when editing.
    /// </summary>
    public void ViewViedeo_Skin_Video()
    {
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
			Shop_Script.instance.tobuy_skin_video_end();
		}
		else{		
			if (Advertisement.IsReady())
			{
				var options = new ShowOptions {
					resultCallback = result =>
					{
						if(result.ToString() == "Finished"){
							Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
							Shop_Script.instance.tobuy_skin_video_end();
						}
					}
				};
				Advertisement.Show(null, options);
			}
		}
    }

	/// <summary>
	/// numb_ reaches tofree_end unchanged in both branches.
	/// </summary>
	public void ViewViedeo_Free_Video(int numb_)
	{		
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
			Shop_Script.instance.tofree_end(numb_);
		}
		else{		
			if (Advertisement.IsReady())
			{
				var options = new ShowOptions {
					resultCallback = result =>
					{
						if(result.ToString() == "Finished"){
							Singleton<DataManager>.Instance.gameData.Infor_ViewVideo ++;
							Shop_Script.instance.tofree_end(numb_);
						}
					}
				};
				Advertisement.Show(null, options);
			}
		}
	}

    /// <summary>
    /// Unlike the other skip branches, neither this branch nor the ad callback increments
    /// Infor_ViewVideo.
    /// </summary>
    public void ViewViedeo_Taming_Plus()
    {
		if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0){
			GameScript_Adv_RENVATEC.instance.End_Video_Taming_Plus();
		}
		else{
			if (Advertisement.IsReady())
			{
				var options = new ShowOptions {
					resultCallback = result =>
					{
						if(result.ToString() == "Finished"){
							GameScript_Adv_RENVATEC.instance.End_Video_Taming_Plus();
						}
					}
				};
				Advertisement.Show(null, options);
			}
		}
    }
}
