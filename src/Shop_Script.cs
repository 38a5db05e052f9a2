/*
 * Runs the lobby shop screen. It keeps the shop buttons, goal-pack buttons, top UI offset and
 * cooldown labels in line with saved player data and with the TimeBuff/BuffBool timer arrays of
 * DataStreamManager. It also grants the rewards for in-app, gem, gold, mileage, crystal, gift and
 * ad-driven purchases. Start stores the static instance, sets up Google Play billing and refreshes
 * each panel; Update then redraws the timer labels and timed buttons every frame. Most purchase
 * paths follow one order: check the balance, spend it, add the item, save through
 * GameScript_Lobby_RENVATEC.PlayerData_Save, close or refresh the UI, then show a message.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

//상점

public class Shop_Script : MonoBehaviour
{

    /// <summary>
    /// Set in Start. The static billing callbacks reach the scene only through this field, so they
    /// act on whichever Shop_Script ran Start last.
    /// </summary>
    public static Shop_Script instance;
    /// <summary>
    /// Indexed like INAPP and the product list. CheckInAppBtn touches only index 4 and up, so slots
    /// 0–3 keep whatever state the scene gives them. BTN_ONEBUY_BUYED must be at least as long as
    /// this array.
    /// </summary>
    public GameObject[] BTN_ONEBUY;
    public GameObject[] BTN_ONEBUY_BUYED;

    /// <summary>
    /// When true, purchase_inapp skips the store and calls BuySuccess directly with the same index.
    /// </summary>
    public bool OfflineMode;

    /// <summary>
    /// Each BTN_BUY_* array is a pair. Element [0] is the usable button and element [1] is the
    /// cooldown view; Check_Time_Btn swaps them from one BuffBool slot, and the matching label
    /// shows the same TimeBuff slot. The slots are 1 for video, 2 for gold, 5 for gold 11x, and 0,
    /// 3 and 4 for the free rewards.
    /// </summary>
    public GameObject[] BTN_BUY_SKIN_VIDEO;
    public UILabel LABEL_TIME_SKIN_VIDEO;

    public GameObject[] BTN_BUY_SKIN_GOLD;
    public UILabel LABEL_TIME_SKIN_GOLD;

    public GameObject[] BTN_BUY_SKIN_GOLD_11X;
    public UILabel LABEL_TIME_SKIN_GOLD_11X;

    public GameObject[] BTN_BUY_FREE_0;
    public UILabel LABEL_TIME_FREE_0;

    public GameObject[] BTN_BUY_FREE_3;
    public UILabel LABEL_TIME_FREE_3;

    public GameObject[] BTN_BUY_FREE_4;
    public UILabel LABEL_TIME_FREE_4;

    /// <summary>
    /// Hidden while BuffBool[10] is set. When the slot clears, the object is shown again and sent
    /// ResetOb once.
    /// </summary>
    public GameObject Free_Chest_Ob;


    /// <summary>
    /// The goal-pack arrays are read for exactly five slots, matched by index with GOAL_LV and
    /// GOALPACK_END.
    /// </summary>
    public GameObject[] BTN_GOALPACK_GET;
    public UISprite[] SPRITE_BTN_GOALPACK_GET;

    public GameObject[] BTN_GOALPACK_GET_END;
    public GameObject[] BTN_GOALPACK_LOCKED;

    /// <summary>
    /// Level thresholds: slot i unlocks once playerLevel &gt;= GOAL_LV[i]. For example, with
    /// GOAL_LV[2] = 30, a level-25 player sees slot 2 locked and a level-30 player can claim it.
    /// </summary>
    public int[] GOAL_LV = new int[5];


    public GameObject BTN_AUTOSKILL;
    public GameObject[] TOP_UI_POS;


    public GameObject TOP_ADS_UIOB;

    /// <summary>
    /// While INAPP[4] is zero, each TOP_UI_POS object is placed at y -105 and the ad bar object is
    /// shown. Otherwise they return to the origin and the bar is hidden. The positions are assigned
    /// outright rather than offset, so calling this repeatedly never stacks the shift.
    /// </summary>
    public void Set_TopUI_Pos()//탑 UI 정리
    {
        if (DataManager.Instance.gameData.INAPP[4] == 0)
        {
            for (int i = 0; i < TOP_UI_POS.Length; i++)
            {
                TOP_UI_POS[i].transform.localPosition = new Vector3(0, -105f, 0);
            }

            TOP_ADS_UIOB.SetActive(true);
        }
        else
        {
            for (int i = 0; i < TOP_UI_POS.Length; i++)
            {
                TOP_UI_POS[i].transform.localPosition = new Vector3(0, 0, 0);
            }

            TOP_ADS_UIOB.SetActive(false);
        }
    }
    /// <summary>
    /// Every slot ends in exactly one of three states: locked when the level is below its
    /// threshold, claimable when reached but not ended, and claimed when GOALPACK_END is set. The
    /// second loop then dims every claim sprite to alpha 0.3 until INAPP[7] is positive, which
    /// mirrors the gate in get_reward_goalpack.
    /// </summary>
    public void Check_GoalPack_UI()//목표 UI 체크
    {
        int currentLv = DataManager.Instance.gameData.playerLevel;

        for (int i = 0; i < 5; i++)
        {

            if(currentLv >= GOAL_LV[i])
            {

                if(!DataManager.Instance.gameData.GOALPACK_END[i])
                {

                    BTN_GOALPACK_GET[i].SetActive(true);
                    BTN_GOALPACK_GET_END[i].SetActive(false);
                }
                else
                {
                    BTN_GOALPACK_GET[i].SetActive(false);
                    BTN_GOALPACK_GET_END[i].SetActive(true);
                }

                BTN_GOALPACK_LOCKED[i].SetActive(false);
            }
            else
            {
                BTN_GOALPACK_GET[i].SetActive(false);
                BTN_GOALPACK_GET_END[i].SetActive(false);
                BTN_GOALPACK_LOCKED[i].SetActive(true);
            }

        }

        for (int i = 0; i < 5; i++)
        {
            if(DataManager.Instance.gameData.INAPP[7] > 0)
            {
                SPRITE_BTN_GOALPACK_GET[i].alpha = 1.0f;
            }else
            {
                SPRITE_BTN_GOALPACK_GET[i].alpha = 0.3f;
            }
        }

    }

    /// <summary>
    /// Grants nothing unless INAPP[7] is positive. Beyond that count, the method reads no level or
    /// claimed flag, so which slots reach it depends on the buttons Check_GoalPack_UI leaves
    /// active.
    /// </summary>
    public void get_reward_goalpack(int numb_)//목표 보상
    {

        if(DataManager.Instance.gameData.INAPP[7] > 0)
        {
            // The slot is flagged as claimed before the rewards are added, and that flag is saved
            // by PlayerData_Save below.
            DataManager.Instance.gameData.GOALPACK_END[numb_] = true;

            switch(numb_)
            {
                // Rewards grow with the slot. Slot 0 gives 200 gems, 10000 gold and one Gift[0];
                // slot 4 gives 1000 gems, 500000 gold and one Rare_Egg[4]. Gold and gems go to the
                // lobby script's counters, and eggs and gifts go straight into gameData.
                case 0: GameScript_Lobby_RENVATEC.instance.GEM += 200; GameScript_Lobby_RENVATEC.instance.GOLD += 10000; DataManager.Instance.gameData.Gift[0]++; break;
                case 1: GameScript_Lobby_RENVATEC.instance.GEM += 300; GameScript_Lobby_RENVATEC.instance.GOLD += 50000; DataManager.Instance.gameData.Rare_Egg[0]++; break;
                case 2: GameScript_Lobby_RENVATEC.instance.GEM += 400; GameScript_Lobby_RENVATEC.instance.GOLD += 100000; DataManager.Instance.gameData.Gift[0] += 3; break;
                case 3: GameScript_Lobby_RENVATEC.instance.GEM += 500; GameScript_Lobby_RENVATEC.instance.GOLD += 200000; DataManager.Instance.gameData.Rare_Egg[0] += 2; break;
                case 4: GameScript_Lobby_RENVATEC.instance.GEM += 1000; GameScript_Lobby_RENVATEC.instance.GOLD += 500000; DataManager.Instance.gameData.Rare_Egg[4]++; break;
            }

            EffectManager.instance.SystemMessage_GET_GOAL_PACK(numb_);
            // Saves before Check_GoalPack_UI redraws, so the slot switches to its claimed button
            // from data that is already persisted.
            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            Check_GoalPack_UI();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
        }

    }
    /// <summary>
    /// Sets up billing, fills the static items list, asks the store for that inventory, and
    /// attaches the success and failure handlers. The order of items is the index space shared by
    /// purchase_inapp and BuySuccess: position i is the product that purchase_inapp buys for i and
    /// that BuySuccess rewards for i.
    /// </summary>
    void Init_Inapp()//인앱 초기화
    {
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init( key );

        // you do not have to use this method as Google Play properly arrives in the game after purchase. However if you need to handle Google Play subscriptions
        // you have to call this method on game start to verify the status any previously purchased subscriptions
        items = new string[]
        {
            "com.cymelix.renvatec.gempack1",
            "com.cymelix.renvatec.gempack2",
            "com.cymelix.renvatec.gempack3",
            "com.cymelix.renvatec.gempack4",
            "com.cymelix.renvatec.pk1",
            "com.cymelix.renvatec.pk2",
            "com.cymelix.renvatec.pk3",
            "com.cymelix.renvatec.pk4",
            "com.cymelix.renvatec.pk5",
            "com.cymelix.renvatec.pk6",
            "com.cymelix.renvatec.pk7",
            "com.cymelix.renvatec.pk8",
            "com.cymelix.renvatec.pk9",
            "com.cymelix.renvatec.pk10",
            "com.cymelix.renvatec.pk11",
            "com.cymelix.renvatec.pk12",
            "com.cymelix.renvatec.pk13"

        };		

        // Asks the store about the same 17 products that purchase_inapp can buy.
        GoogleIAB.queryInventory( items );

        // the store outlives the scene: one listener each, whatever lobby is loaded
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceeded;
        // Without the removal, a second Start, for example after the lobby scene reloads, would
        // add another handler. One purchase would then run BuySuccess twice and grant its reward
        // twice.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailed;
        GoogleIABManager.purchaseFailedEvent += purchaseFailed;
    }

    /// <summary>
    /// Static so the static callbacks can read it. It is filled only by Init_Inapp, so a success
    /// callback needs Init_Inapp to have run first.
    /// </summary>
    static string[] items;

    /// <summary>
    /// Turns the purchased product ID back into its position in items and hands that number to
    /// BuySuccess on the current instance. For example, the fifth listed ID yields 4, the
    /// auto-skill pack case.
    /// </summary>
    static void purchaseSucceeded(GooglePurchase purchase)//구매 성공
    {
        instance.BuySuccess(System.Array.IndexOf(items, purchase.productId));
    }

    /// <summary>
    /// Shows only the store's error text as a system message; nothing is granted, counted or saved.
    /// </summary>
    static void purchaseFailed(string error)//구매 실패
    {
        EffectManager.instance.SystemMessage(error, 1);
    }


    /// <summary>
    /// The instance is assigned first because the refresh calls that follow, and any billing
    /// callback, go through it. The Check_* calls then draw every panel from the saved data and
    /// DataStreamManager's timers.
    /// </summary>
    void Start()
    {
        instance = this;
        Init_Inapp();
        CheckInAppBtn();
        Check_Time_Btn();
        Check_GoalPack_UI();
        Set_TopUI_Pos();
        Check_AutoSkill();
    }

    /// <summary>
    /// Shows the auto-skill button only while INAPP[4] is positive. BuySuccess calls this again so
    /// the button appears right after that pack is bought.
    /// </summary>
    public void Check_AutoSkill()//스킬 자동 체크
    {
        if (DataManager.Instance.gameData.INAPP[4] > 0)
        {
            BTN_AUTOSKILL.SetActive(true);
        }
        else
        {
            BTN_AUTOSKILL.SetActive(false);
        }

    }
    /// <summary>
    /// Redraws the labels and the buttons every frame. A timed button therefore flips back to
    /// usable as soon as its BuffBool slot clears, with no explicit refresh call.
    /// </summary>
    void Update()
    {
        Check_Time_Stream();
        Check_Time_Btn();
    }

    /// <summary>
    /// Starts at index 4, so the gem packs at 0–3 are never switched to a bought marker here. For
    /// any later index, a positive INAPP count hides the buy button and shows its bought marker.
    /// </summary>
    void CheckInAppBtn()//상품 버튼 체크
    {
        for (int i = 4; i < BTN_ONEBUY.Length; i++)
        {
            if (DataManager.Instance.gameData.INAPP[i] > 0)
            {
                BTN_ONEBUY[i].SetActive(false);
                BTN_ONEBUY_BUYED[i].SetActive(true);
            }
            else
            {
                BTN_ONEBUY[i].SetActive(true);
                BTN_ONEBUY_BUYED[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// For each timed offer, a true BuffBool slot means it is cooling down: element [0] is hidden
    /// and element [1] is shown. A false slot reverses this. Because Update calls this every frame,
    /// the SetActive calls repeat each frame.
    /// </summary>
    public void Check_Time_Btn()//타임 버튼 체크
    {
        if (DataStreamManager.instance.BuffBool[1])
        {
            BTN_BUY_SKIN_VIDEO[0].SetActive(false);
            BTN_BUY_SKIN_VIDEO[1].SetActive(true);
        }
        else
        {
            BTN_BUY_SKIN_VIDEO[0].SetActive(true);
            BTN_BUY_SKIN_VIDEO[1].SetActive(false);
        }

        if (DataStreamManager.instance.BuffBool[2])
        {
            BTN_BUY_SKIN_GOLD[0].SetActive(false);
            BTN_BUY_SKIN_GOLD[1].SetActive(true);
        }
        else
        {
            BTN_BUY_SKIN_GOLD[0].SetActive(true);
            BTN_BUY_SKIN_GOLD[1].SetActive(false);
        }

        if (DataStreamManager.instance.BuffBool[5])
        {
            BTN_BUY_SKIN_GOLD_11X[0].SetActive(false);
            BTN_BUY_SKIN_GOLD_11X[1].SetActive(true);
        }
        else
        {
            BTN_BUY_SKIN_GOLD_11X[0].SetActive(true);
            BTN_BUY_SKIN_GOLD_11X[1].SetActive(false);
        }


        if (DataStreamManager.instance.BuffBool[0])
        {
            BTN_BUY_FREE_0[0].SetActive(false);
            BTN_BUY_FREE_0[1].SetActive(true);
        }
        else
        {
            BTN_BUY_FREE_0[0].SetActive(true);
            BTN_BUY_FREE_0[1].SetActive(false);
        }
        if (DataStreamManager.instance.BuffBool[3])
        {
            BTN_BUY_FREE_3[0].SetActive(false);
            BTN_BUY_FREE_3[1].SetActive(true);
        }
        else
        {
            BTN_BUY_FREE_3[0].SetActive(true);
            BTN_BUY_FREE_3[1].SetActive(false);
        }
        if (DataStreamManager.instance.BuffBool[4])
        {
            BTN_BUY_FREE_4[0].SetActive(false);
            BTN_BUY_FREE_4[1].SetActive(true);
        }
        else
        {
            BTN_BUY_FREE_4[0].SetActive(true);
            BTN_BUY_FREE_4[1].SetActive(false);
        }

        //chest
        if (DataStreamManager.instance.BuffBool[10])
        {
            Free_Chest_Ob.SetActive(false);
        }
        else
        {
            // The activeSelf check makes the chest re-show and receive ResetOb once per cooldown
            // end, not on every frame. RequireReceiver makes Unity log an error if nothing on the
            // object handles ResetOb.
            if (!Free_Chest_Ob.activeSelf)
            {
                Free_Chest_Ob.SetActive(true);
                Free_Chest_Ob.SendMessage("ResetOb", SendMessageOptions.RequireReceiver);

            }
        }
    }

    /// <summary>
    /// Formats the TimeBuff slots 1, 2, 5, 0, 3 and 4 with SecondToTime into their labels. These
    /// are the same slots whose BuffBool flags Check_Time_Btn reads.
    /// </summary>
    void Check_Time_Stream()//시간 체크
    {
        LABEL_TIME_SKIN_VIDEO.text = "" + DataBaseScript.instance.SecondToTime(DataStreamManager.instance.TimeBuff[1]);
        LABEL_TIME_SKIN_GOLD.text = "" + DataBaseScript.instance.SecondToTime(DataStreamManager.instance.TimeBuff[2]);
        LABEL_TIME_SKIN_GOLD_11X.text = "" + DataBaseScript.instance.SecondToTime(DataStreamManager.instance.TimeBuff[5]);

        LABEL_TIME_FREE_0.text = "" + DataBaseScript.instance.SecondToTime(DataStreamManager.instance.TimeBuff[0]);
        LABEL_TIME_FREE_3.text = "" + DataBaseScript.instance.SecondToTime(DataStreamManager.instance.TimeBuff[3]);
        LABEL_TIME_FREE_4.text = "" + DataBaseScript.instance.SecondToTime(DataStreamManager.instance.TimeBuff[4]);
    }

    /// <summary>
    /// Sets a cooldown of 120 in TimeBuff[10] and raises BuffBool[10]. It then saves, and calls
    /// Check_Time_Btn so the chest hides at once instead of on the next frame. No reward is granted
    /// here.
    /// </summary>
    public void Clicked_Chest()//가방 클릭
    {
        DataStreamManager.instance.TimeBuff[10] = 120;
        DataStreamManager.instance.BuffBool[10] = true;
        GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
        Check_Time_Btn();
    }

    /// <summary>
    /// Maps i to the same product ID as items[i] and starts a store purchase. The reward arrives
    /// later through purchaseSucceeded. An i outside 0–16 matches no case and starts nothing.
    /// </summary>
    void purchase_inapp(int i)//인앱 구매
    {
        if (!OfflineMode)
        {
            switch (i)
            {
                case 0: GoogleIAB.purchaseProduct("com.cymelix.renvatec.gempack1"); break;
                case 1: GoogleIAB.purchaseProduct("com.cymelix.renvatec.gempack2"); break;
                case 2: GoogleIAB.purchaseProduct("com.cymelix.renvatec.gempack3"); break;
                case 3: GoogleIAB.purchaseProduct("com.cymelix.renvatec.gempack4"); break;
                case 4: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk1"); break;
                case 5: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk2"); break;
                case 6: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk3"); break;
                case 7: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk4"); break;
                case 8: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk5"); break;
                case 9: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk6"); break;
                case 10: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk7"); break;
                case 11: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk8"); break;
                case 12: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk9"); break;
                case 13: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk10"); break;
                case 14: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk11"); break;
                case 15: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk12"); break;
                case 16: GoogleIAB.purchaseProduct("com.cymelix.renvatec.pk13"); break;
            }
          
        }
        else
        {
            // In offline mode the index goes straight to the reward, with no store involved.
            BuySuccess(i);
        }
    }

    void FakeInApp()
    {
        EffectManager.instance.SystemMessage("ERROR 707", 1);
    }

    /// <summary>
    /// The switch picks the item and sets ADD_GEM; the shared tail then adds the gems, counts the
    /// purchase in INAPP and plays the sound. Cases 4 and 7 leave ADD_GEM at 0 and grant no gems.
    /// For example, case 9 gives 2000 gems plus 2000000 gold, and case 16 gives 2000 gems plus 200,
    /// 50 and 30 crystals in Cristacl slots 3, 4 and 5.
    /// </summary>
    public void BuySuccess(int itemnum)
    {

        int ADD_GEM = 0;
        switch (itemnum)
        {
            case 0: ADD_GEM = 220; EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 1); break;
            case 1: ADD_GEM = 600; EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 1); break;
            case 2: ADD_GEM = 2600; EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 1); break;
            case 3: ADD_GEM = 7500; EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 1); break;
            case 4:
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(269) + " " + DataTableManager.Instance.GetLanguageData(268), 3);

                // The preference is set to 1 only when it reads 0, so any other nonzero value
                // already stored is kept.
                if (PlayerPrefs.GetInt("AUTOSKILL") == 0)
                {
                    PlayerPrefs.SetInt("AUTOSKILL", 1);
                }

                break;
            case 5: ADD_GEM = 1000; EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 1); break;
            case 6: ADD_GEM = 6000; EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 1); break;
            case 7:
                // Only shows a message. The purchase's effect comes from the INAPP[7] count raised
                // below, which unlocks goal-pack claims.
                EffectManager.instance.SystemMessage("" + DataTableManager.Instance.GetLanguageData(268), 3);
                break;
            case 8: ADD_GEM = 100; DataManager.Instance.gameData.Rare_Egg[0]++;
                // The first copy of trainer 11 only sets its owned flag; each later copy adds one
                // to Trainer_Have. Case 11 does the same with trainer 38.
                if (!DataManager.Instance.gameData.Trainer_Bool[11])
                {
                    DataManager.Instance.gameData.Trainer_Bool[11] = true;
                }
                else
                {
                    DataManager.Instance.gameData.Trainer_Have[11] += 1;
                }
                EffectManager.instance.SystemMessage_GET_SHOP_PACK(8); break;
            case 9: ADD_GEM = 2000; GameScript_Lobby_RENVATEC.instance.GOLD += 2000000; EffectManager.instance.SystemMessage_GET_SHOP_PACK(9); break;
            case 10: ADD_GEM = 2000; GameScript_Lobby_RENVATEC.instance.RUBY += 1000; EffectManager.instance.SystemMessage_GET_SHOP_PACK(10); break;

            case 11:
                ADD_GEM = 2000;
                DataManager.Instance.gameData.Gift[0] += 10;
                if (!DataManager.Instance.gameData.Trainer_Bool[38])
                {
                    DataManager.Instance.gameData.Trainer_Bool[38] = true;
                }
                else
                {
                    DataManager.Instance.gameData.Trainer_Have[38] += 1;
                }
                EffectManager.instance.SystemMessage_GET_SHOP_PACK(11); break;



            case 12: ADD_GEM = 2000; DataManager.Instance.gameData.Rare_Egg[4] += 2; DataManager.Instance.gameData.Rare_Egg[5] += 2; EffectManager.instance.SystemMessage_GET_SHOP_PACK(12); break;
            case 13: ADD_GEM = 2000; DataManager.Instance.gameData.Rare_Egg[1] += 10; EffectManager.instance.SystemMessage_GET_SHOP_PACK(13); break;
            case 14: ADD_GEM = 2000; DataManager.Instance.gameData.Rare_Egg[2] += 10; EffectManager.instance.SystemMessage_GET_SHOP_PACK(14); break;
            case 15: ADD_GEM = 2000; DataManager.Instance.gameData.Rare_Egg[3] += 10; EffectManager.instance.SystemMessage_GET_SHOP_PACK(15); break;
            case 16: ADD_GEM = 2000; GameScript_Lobby_RENVATEC.instance.Cristacl[3] += 200; GameScript_Lobby_RENVATEC.instance.Cristacl[4] += 50; GameScript_Lobby_RENVATEC.instance.Cristacl[5] += 30; EffectManager.instance.SystemMessage_GET_SHOP_PACK(16); break;
        }

        GameScript_Lobby_RENVATEC.instance.GEM += ADD_GEM;
        // This count is the saved record of the purchase. CheckInAppBtn, Check_GoalPack_UI,
        // Set_TopUI_Pos, Check_AutoSkill and the ad-skip checks in tofree_video and
        // tobuy_skin_video all read it.
        DataManager.Instance.gameData.INAPP[itemnum] ++;
        EffectManager.instance.AudioPlay(1);

        // Once pack 4 is owned, this runs after every later purchase as well, hiding the banner
        // and redrawing the top UI and auto-skill button each time.
        if (DataManager.Instance.gameData.INAPP[4] > 0 )
        {
            FullAD_Ingame.instance.HideBanner();
            Set_TopUI_Pos();
            Check_AutoSkill();
        }
        

        // The save comes before the UI refreshes, so the redrawn buttons reflect data that is
        // already stored.
        GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
        CheckInAppBtn();
        Check_GoalPack_UI();
        GameScript_Lobby_RENVATEC.instance.CloseUI();
    }

    /// <summary>
    /// Grants free reward 0 directly, with no ad step.
    /// </summary>
    void tofree_gem()
    {
        tofree_end(0);
    }

    /// <summary>
    /// Owners of pack 4 (INAPP[4] &gt; 0) get the reward directly. Everyone else is sent to
    /// UnityAds_RENVATEC's ViewViedeo_Free_Video with the same index.
    /// </summary>
    void tofree_video(int numb_)
    {

        if (DataManager.Instance.gameData.INAPP[4] > 0)
        {
            tofree_end(numb_);
        }
        else
        {
            UnityAds_RENVATEC.instance.ViewViedeo_Free_Video(numb_);
        }
    }
    /// <summary>
    /// Handles indexes 0, 3 and 4. Each grants its currency, starts a cooldown in the
    /// TimeBuff/BuffBool slot of the same index, saves and refreshes the lobby UI. Any other index
    /// grants nothing and only redraws the buttons.
    /// </summary>
    public void tofree_end(int index_)
    {
        switch (index_)
        {
            case 0:
                int ADD_GEM = 5;
                // Integer Random.Range excludes its upper bound, so the bonus is 1–999. For
                // example, at LV 12 the gold is 12000 plus 1–999, so 12001–12999.
                int ADD_GOLD = GameScript_Lobby_RENVATEC.instance.LV * 1000 + Random.Range(1, 1000);
                EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM + "", 0);
                EffectManager.instance.SystemMessage_Gold("+" + ADD_GOLD + "", 0);
                GameScript_Lobby_RENVATEC.instance.GEM += ADD_GEM;
                GameScript_Lobby_RENVATEC.instance.GOLD += ADD_GOLD;
                DataStreamManager.instance.TimeBuff[0] = 900;
                DataStreamManager.instance.BuffBool[0] = true;
                GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                GameScript_Lobby_RENVATEC.instance.SetUI();
                break;
            case 3:
                int ADD_GEM_2 = 15;
                EffectManager.instance.SystemMessage_Gem("+" + ADD_GEM_2 + "", 0);
                GameScript_Lobby_RENVATEC.instance.GEM += ADD_GEM_2;
                DataStreamManager.instance.TimeBuff[3] = 600;
                DataStreamManager.instance.BuffBool[3] = true;
                GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                GameScript_Lobby_RENVATEC.instance.SetUI();
                break;
            case 4:
                int ADD_GEM_RUBY = 10;
                EffectManager.instance.SystemMessage_Ruby("+" + ADD_GEM_RUBY + "", 0);
                GameScript_Lobby_RENVATEC.instance.RUBY += ADD_GEM_RUBY;
                DataStreamManager.instance.TimeBuff[4] = 600;
                DataStreamManager.instance.BuffBool[4] = true;
                GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                GameScript_Lobby_RENVATEC.instance.SetUI();
                break;
        }

        // Redraws the timed buttons so the chosen reward shows its cooldown at once.
        Check_Time_Btn();

    }
    /// <summary>
    /// Needs both enough gems for the price from Need_Price_Buy_Mergemon_Mat and a true
    /// Can_Possible_Make. The monster is made before the gems are taken, and the gems spent also
    /// earn mileage. Too few gems does nothing and shows no message.
    /// </summary>
    void buy_mat_mergemon(int mm_index_)
    {
        int NEED_GEM = DataBaseScript.instance.Need_Price_Buy_Mergemon_Mat(mm_index_);

        if (GameScript_Lobby_RENVATEC.instance.GEM >= NEED_GEM)
        {
            if (GameScript_Lobby_RENVATEC.instance.Can_Possible_Make())
            {
                UIEF_W_Script.instance.Make_UI_Effect(0);

                GameScript_Lobby_RENVATEC.instance.Make_Merge_Mon_Direct_Tier(mm_index_);

                GameScript_Lobby_RENVATEC.instance.GEM -= NEED_GEM;

                GameScript_Lobby_RENVATEC.instance.MILEAGE += DataBaseScript.instance.Get_Mileage_by_use_gem(NEED_GEM);

                GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                GameScript_Lobby_RENVATEC.instance.CloseUI();

                // The pickup effect receives a two-element array: the monster index and a count of
                // 1.
                GameObject GET_MERGEMON = Instantiate(EffectManager.instance.OB_GET_Mergemon);
                int[] Plus_Mergemon = new int[2];
                Plus_Mergemon[0] = mm_index_;
                Plus_Mergemon[1] = 1;
                GET_MERGEMON.SendMessage("GetMergemonData", Plus_Mergemon, SendMessageOptions.RequireReceiver);
            }
            else
            {
                GameScript_Lobby_RENVATEC.instance.CloseUI();
                // When no monster can be made, the UI closes and a red notice is built from
                // language entries 214 and 215; nothing is spent.
                string TEXT_UP = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";
                UIEF_W_Script.instance.TextUP(TEXT_UP, Color.red);
            }
        }
        else
        {

        }
    }

    /// <summary>
    /// Same flow as buy_mat_mergemon but paid in MILEAGE, using the same price function. It earns
    /// no mileage back.
    /// </summary>
    void buy_mat_mergemon_mileage(int mm_index_)
    {
        int NEED_MILEAGE = DataBaseScript.instance.Need_Price_Buy_Mergemon_Mat(mm_index_);

        if (GameScript_Lobby_RENVATEC.instance.MILEAGE >= NEED_MILEAGE)
        {

            if (GameScript_Lobby_RENVATEC.instance.Can_Possible_Make())
            {
                UIEF_W_Script.instance.Make_UI_Effect(0);

                GameScript_Lobby_RENVATEC.instance.Make_Merge_Mon_Direct_Tier(mm_index_);

                GameScript_Lobby_RENVATEC.instance.MILEAGE -= NEED_MILEAGE;


                GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                GameScript_Lobby_RENVATEC.instance.CloseUI();

                GameObject GET_MERGEMON = Instantiate(EffectManager.instance.OB_GET_Mergemon);
                int[] Plus_Mergemon = new int[2];
                Plus_Mergemon[0] = mm_index_;
                Plus_Mergemon[1] = 1;
                GET_MERGEMON.SendMessage("GetMergemonData", Plus_Mergemon, SendMessageOptions.RequireReceiver);
            }
            else
            {
                GameScript_Lobby_RENVATEC.instance.CloseUI();
                string TEXT_UP = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";
                UIEF_W_Script.instance.TextUP(TEXT_UP, Color.red);
            }
        }
        else
        {

        }
    }

    /// <summary>
    /// The price comes from the monster's rarity star in refMergemon. There is no Can_Possible_Make
    /// check: the monster goes straight into the collection data, not through
    /// Make_Merge_Mon_Direct_Tier.
    /// </summary>
    void buy_rare_mergemon_mileage(int mm_index_)
    {
        int RARE_STAR = DataTableManager.Instance.refMergemon[mm_index_].MM_RARE;
        int NEED_MILEAGE = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Mileage(RARE_STAR);

        if (GameScript_Lobby_RENVATEC.instance.MILEAGE >= NEED_MILEAGE)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);

            EffectManager.instance.AudioPlay(8);

            // The first copy marks the monster owned at grade 1; each later copy adds one to
            // MergeMon_Have. buy_rare_mergemon applies the same rule.
            if (DataManager.Instance.gameData.MergeMon_Bool[mm_index_])
            {
                DataManager.Instance.gameData.MergeMon_Have[mm_index_]++;
            }
            else
            {
                DataManager.Instance.gameData.MergeMon_Bool[mm_index_] = true;
                DataManager.Instance.gameData.MergeMon_Grade[mm_index_] = 1;
            }

            GameObject GET_MERGEMON = Instantiate(EffectManager.instance.OB_GET_Mergemon);
            int[] Plus_Mergemon = new int[2];
            Plus_Mergemon[0] = mm_index_;
            Plus_Mergemon[1] = 1;
            GET_MERGEMON.SendMessage("GetMergemonData", Plus_Mergemon, SendMessageOptions.RequireReceiver);


            GameScript_Lobby_RENVATEC.instance.MILEAGE -= NEED_MILEAGE;
            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
        }
        else
        {

        }
    }

    /// <summary>
    /// The rarity star sets both the price and which crystal pays it. For example, MM_RARE 4 is
    /// paid from Cristacl[4]. The crystals are taken after the monster is granted, within the same
    /// call, and a shortfall does nothing.
    /// </summary>
    void buy_rare_mergemon(int mm_index_)
    {
        int RARE_STAR = DataTableManager.Instance.refMergemon[mm_index_].MM_RARE;
        int NEED_CRISTAL = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Cristal(RARE_STAR);

        int CRISTAL_WHAT = RARE_STAR;

        if (GameScript_Lobby_RENVATEC.instance.Cristacl[CRISTAL_WHAT] >= NEED_CRISTAL)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);

            EffectManager.instance.AudioPlay(8);

            if (DataManager.Instance.gameData.MergeMon_Bool[mm_index_])
            {
                DataManager.Instance.gameData.MergeMon_Have[mm_index_]++;
            }
            else
            {
                DataManager.Instance.gameData.MergeMon_Bool[mm_index_] = true;
                DataManager.Instance.gameData.MergeMon_Grade[mm_index_] = 1;
            }

            GameObject GET_MERGEMON = Instantiate(EffectManager.instance.OB_GET_Mergemon);
            int[] Plus_Mergemon = new int[2];
            Plus_Mergemon[0] = mm_index_;
            Plus_Mergemon[1] = 1;
            GET_MERGEMON.SendMessage("GetMergemonData", Plus_Mergemon, SendMessageOptions.RequireReceiver);


            GameScript_Lobby_RENVATEC.instance.Cristacl[CRISTAL_WHAT] -= NEED_CRISTAL;
            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
        }
        else
        {

        }
    }

    /// <summary>
    /// Owners of pack 4 skip the ad and get the skin draw directly; everyone else goes through
    /// UnityAds_RENVATEC.
    /// </summary>
    void tobuy_skin_video()
    {

        if (DataManager.Instance.gameData.INAPP[4] > 0)
        {
            tobuy_skin_video_end();
        }
        else
        {
            UnityAds_RENVATEC.instance.ViewViedeo_Skin_Video();
        }

    }

    /// <summary>
    /// Draws a star from the normal table, then a skin of that star. A first copy marks the skin
    /// owned and sets its red icon, while a repeat adds to Trainer_Have. It then starts a 600
    /// cooldown in slot 1, saves and redraws the timed buttons.
    /// </summary>
    public void tobuy_skin_video_end()
    {
        int SKIN_STAR = DataBaseScript.instance.Get_Star_Draw_Skin_Normal();
        int SKIN_INDEX = DataBaseScript.instance.Get_Index_Skin_By_Star(SKIN_STAR);

        if (DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX])
        {
            DataManager.Instance.gameData.Trainer_Have[SKIN_INDEX]++;
        }
        else
        {
            DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX] = true;
            DataBaseScript.instance.Set_RedIcon_Skin(SKIN_STAR, SKIN_INDEX);
           
        }

        DataStreamManager.instance.TimeBuff[1] = 600;
        DataStreamManager.instance.BuffBool[1] = true;

        GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
        GameScript_Lobby_RENVATEC.instance.CloseUI();
        EffectManager.instance.SystemMessage_Skin(SKIN_INDEX);

        Check_Time_Btn();
    }

    /// <summary>
    /// Uses the same normal-table draw as the video skin, paid from gold. It starts its 600
    /// cooldown in slot 2.
    /// </summary>
    void tobuy_skin_gold()
    {
        int NEED_GOLD = 0;

        if (GameScript_Lobby_RENVATEC.instance.GOLD >= NEED_GOLD)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            GameScript_Lobby_RENVATEC.instance.GOLD -= NEED_GOLD;

            int SKIN_STAR = DataBaseScript.instance.Get_Star_Draw_Skin_Normal();
            int SKIN_INDEX = DataBaseScript.instance.Get_Index_Skin_By_Star(SKIN_STAR);

            if (DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX])
            {
                DataManager.Instance.gameData.Trainer_Have[SKIN_INDEX]++;
            }
            else
            {
                DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX] = true;
                DataBaseScript.instance.Set_RedIcon_Skin(SKIN_STAR, SKIN_INDEX);                
            }

            DataStreamManager.instance.TimeBuff[2] = 600;
            DataStreamManager.instance.BuffBool[2] = true;

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
            EffectManager.instance.SystemMessage_Skin(SKIN_INDEX);

            Check_Time_Btn();
        }
    }

    /// <summary>
    /// Spends one Gift[0] for a draw from the rare table. No timer is started.
    /// </summary>
    void tobuy_skin_gift()
    {
        if (DataManager.Instance.gameData.Gift[0] >= 1)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            DataManager.Instance.gameData.Gift[0]--;

            int SKIN_STAR = DataBaseScript.instance.Get_Star_Draw_Skin_Rare();
            int SKIN_INDEX = DataBaseScript.instance.Get_Index_Skin_By_Star(SKIN_STAR);

            if (DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX])
            {
                DataManager.Instance.gameData.Trainer_Have[SKIN_INDEX]++;
            }
            else
            {
                DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX] = true;
                DataBaseScript.instance.Set_RedIcon_Skin(SKIN_STAR, SKIN_INDEX);
            }

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
            EffectManager.instance.SystemMessage_Skin(SKIN_INDEX);

            Check_Time_Btn();
        }
    }

    /// <summary>
    /// Draws from the rare table for gems and earns mileage on the gems spent. No cooldown is
    /// started.
    /// </summary>
    void tobuy_skin_gem()
    {
        int NEED_GEM = DataBaseScript.instance.Get_Price_Skin_1x_gem();

        if (GameScript_Lobby_RENVATEC.instance.GEM >= NEED_GEM)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            GameScript_Lobby_RENVATEC.instance.GEM -= NEED_GEM;
            GameScript_Lobby_RENVATEC.instance.MILEAGE += DataBaseScript.instance.Get_Mileage_by_use_gem(NEED_GEM);
            int SKIN_STAR = DataBaseScript.instance.Get_Star_Draw_Skin_Rare();
            int SKIN_INDEX = DataBaseScript.instance.Get_Index_Skin_By_Star(SKIN_STAR);

            if (DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX])
            {
                DataManager.Instance.gameData.Trainer_Have[SKIN_INDEX]++;
            }
            else
            {
                DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX] = true;
                DataBaseScript.instance.Set_RedIcon_Skin(SKIN_STAR, SKIN_INDEX);
            }

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
            EffectManager.instance.SystemMessage_Skin(SKIN_INDEX);
        }
    }

    /// <summary>
    /// One payment covers 11 independent rare draws. Each draw is applied at once, so a skin drawn
    /// twice in one batch is marked owned by the first copy and counted in Trainer_Have by the
    /// second. SKIN_RESULT keeps the draw order for the result display.
    /// </summary>
    void tobuy_skin_gem_11x()
    {
        int NEED_GEM = DataBaseScript.instance.Get_Price_Skin_11x_gem();

        if (GameScript_Lobby_RENVATEC.instance.GEM >= NEED_GEM)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            GameScript_Lobby_RENVATEC.instance.GEM -= NEED_GEM;
            GameScript_Lobby_RENVATEC.instance.MILEAGE += DataBaseScript.instance.Get_Mileage_by_use_gem(NEED_GEM);

            int[] SKIN_RESULT = new int[11];

            for (int i = 0; i < 11; i++)
            {
                int SKIN_STAR = DataBaseScript.instance.Get_Star_Draw_Skin_Rare();
                int SKIN_INDEX = DataBaseScript.instance.Get_Index_Skin_By_Star(SKIN_STAR);

                SKIN_RESULT[i] = SKIN_INDEX;

                if (DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX])
                {
                    DataManager.Instance.gameData.Trainer_Have[SKIN_INDEX]++;
                }
                else
                {
                    DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX] = true;
                    DataBaseScript.instance.Set_RedIcon_Skin(SKIN_STAR, SKIN_INDEX);
                }
            }

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
            EffectManager.instance.SystemMessage_Skin_11x(SKIN_RESULT);
        }
    }

    /// <summary>
    /// Makes 11 normal-table draws for gold and starts a 7200 cooldown in slot 5, which is shown by
    /// LABEL_TIME_SKIN_GOLD_11X.
    /// </summary>
    void tobuy_skin_gold_11x()
    {
        int NEED_GOLD = DataBaseScript.instance.Get_Price_Skin_11x_gold();

        if (GameScript_Lobby_RENVATEC.instance.GOLD >= NEED_GOLD)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            GameScript_Lobby_RENVATEC.instance.GOLD -= NEED_GOLD;

            int[] SKIN_RESULT = new int[11];

            for (int i = 0; i < 11; i++)
            {
                int SKIN_STAR = DataBaseScript.instance.Get_Star_Draw_Skin_Normal();
                int SKIN_INDEX = DataBaseScript.instance.Get_Index_Skin_By_Star(SKIN_STAR);
                SKIN_RESULT[i] = SKIN_INDEX;

                if (DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX])
                {
                    DataManager.Instance.gameData.Trainer_Have[SKIN_INDEX]++;
                }
                else
                {
                    DataManager.Instance.gameData.Trainer_Bool[SKIN_INDEX] = true;
                    DataBaseScript.instance.Set_RedIcon_Skin(SKIN_STAR, SKIN_INDEX);
                }
            }

            DataStreamManager.instance.TimeBuff[5] = 7200;
            DataStreamManager.instance.BuffBool[5] = true;

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.CloseUI();
            EffectManager.instance.SystemMessage_Skin_11x(SKIN_RESULT);

            Check_Time_Btn();
        }
    }

    /// <summary>
    /// The ticket index is shifted down by one: 1–4 fill Ticket[0]–Ticket[3], and 5 fills
    /// Ticket_Tower. The gem price is looked up with the unshifted index.
    /// </summary>
    void tobuy_ticket(int index_)
    {

        int NEED_GEM = DataBaseScript.instance.Get_Price_Ticket(index_);

        if (GameScript_Lobby_RENVATEC.instance.GEM >= NEED_GEM)
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            GameScript_Lobby_RENVATEC.instance.GEM -= NEED_GEM;
            GameScript_Lobby_RENVATEC.instance.MILEAGE += DataBaseScript.instance.Get_Mileage_by_use_gem(NEED_GEM);

            switch (index_)
            {
                case 1: GameScript_Lobby_RENVATEC.instance.Ticket[0]++; break;
                case 2: GameScript_Lobby_RENVATEC.instance.Ticket[1]++; break;
                case 3: GameScript_Lobby_RENVATEC.instance.Ticket[2]++; break;
                case 4: GameScript_Lobby_RENVATEC.instance.Ticket[3]++; break;
                case 5: GameScript_Lobby_RENVATEC.instance.Ticket_Tower++; break;
            }

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.SetUI();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Trades mileage for one Gift[0], which tobuy_skin_gift can then spend on a rare skin draw.
    /// </summary>
    void tobuy_m_skinbox()
    {
        int NEED_MILEAGE = DataBaseScript.instance.Get_Mileage_Price_Skinbox();

        if (GameScript_Lobby_RENVATEC.instance.MILEAGE >= NEED_MILEAGE)
        {
            GameScript_Lobby_RENVATEC.instance.MILEAGE -= NEED_MILEAGE;
            DataManager.Instance.gameData.Gift[0]++;

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.SetUI();
            UIEF_W_Script.instance.Make_UI_Effect(0);
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Indexes 3–5 add 10 crystals to the Cristacl slot of the same number. The same index selects
    /// the mileage price.
    /// </summary>
    void tobuy_m_cristal(int numb_)
    {
        int NEED_MILEAGE = DataBaseScript.instance.Get_Mileage_Price_Cristal(numb_);

        if (GameScript_Lobby_RENVATEC.instance.MILEAGE >= NEED_MILEAGE)
        {
            GameScript_Lobby_RENVATEC.instance.MILEAGE -= NEED_MILEAGE;

            switch (numb_)
            {
                case 3:
                    GameScript_Lobby_RENVATEC.instance.Cristacl[3] += 10;
                    break;
                case 4:
                    GameScript_Lobby_RENVATEC.instance.Cristacl[4] += 10;
                    break;
                case 5:
                    GameScript_Lobby_RENVATEC.instance.Cristacl[5] += 10;
                    break;
            }

            GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
            GameScript_Lobby_RENVATEC.instance.SetUI();
            UIEF_W_Script.instance.Make_UI_Effect(0);
            EffectManager.instance.AudioPlay_Success(0);
        }
    }
}
