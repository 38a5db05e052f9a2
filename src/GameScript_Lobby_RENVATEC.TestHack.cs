/*
 * Lobby helpers that edit the player's saved data directly. One pair fuses skins:
 * to_into_skinmix_44x collects 44 owned copies of the chosen star into Index_Skin_Mix_44x_Array
 * and sets Can_Mix_Skin_44x. tomix_skin_44x reads both, so it must run after that call for the
 * same star. The other helpers add gold, gems, crystals, mileage, monsters, skins, runes or
 * experience, wipe all data, or set the stage and quit. Some of them save with PlayerData_Save and
 * some do not. The last methods grey out a team slot and pass a one-time "monster changed" flag
 * through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/*
 * 게임 스크립트
 */
public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
  //테스트핵===================
  private void to_into_skinmix_44x()
  {
    // The star tab index is zero-based, so tab 0 matches skins whose S_STAR is 1.
    int st_ = State_UI_SKIN_2_star + 1;

    // Clear earlier picks first, because the completeness check below treats a slot value of 0 as
    // empty.
    for (int i = 0; i < Index_Skin_Mix_44x_Array.Length; i++)
    {
      Index_Skin_Mix_44x_Array[i] = 0;
    }

    Can_Mix_Skin_44x = true;

    int k = 0;
    // Starts at skin index 1, so index 0 is never picked and stays free to mean an empty slot.
    for (int i = 1; i < Singleton<DataManager>.Instance.gameData.Trainer_Have.Length; i++)
    {
      if (Singleton<DataManager>.Instance.gameData.Trainer_Have[i] > 0)
      {
        // Each owned copy is counted separately: a skin held 3 times fills 3 slots.
        for (int a = 0; a < Singleton<DataManager>.Instance.gameData.Trainer_Have[i]; ++a)
        {
          int s_star_ = DataTableManager.Instance.refSkin[i].S_STAR;
          if (st_ == s_star_)
          {
            // Only the first 44 matching copies are taken, and any further copies are ignored.
            if (k < 44)
            {
              Index_Skin_Mix_44x_Array[k] = i;
              k++;
            }
          }
        }
      }
    }

    // Fusion is allowed only when every one of the 44 slots got a skin. With 43 matching copies,
    // the last slot stays 0 and the flag turns false.
    for (int i = 0; i < 44; i++)
    {
      if (Index_Skin_Mix_44x_Array[i] == 0)
      {
        Can_Mix_Skin_44x = false;
      }
    }

    SetUI_Skin_Mix();

    //버튼사운드 재생
    EffectManager_Click.instance.AudioPlay_Click(0);
  }

  void tomix_skin_44x()
  {
    // Reads the flag and slots left by to_into_skinmix_44x, so that method must have run first for
    // the current star.
    if (Can_Mix_Skin_44x == true)
    {
      int st_ = State_UI_SKIN_2_star + 1;
      int[] index_ = new int[11];
      int[] star_ = new int[11];

      //보유스킨 지우기
      for (int i = 0; i < 44; i++)
      {
        // One copy is removed per slot, so a skin picked three times loses three copies.
        Singleton<DataManager>.Instance.gameData.Trainer_Have[Index_Skin_Mix_44x_Array[i]]--;
      }

      //보유스킨 추가
      for (int i = 0; i < 11; i++)
      {
        // Each of the 11 results gets a star bonus from Get_Skin_Mix_Success. The bonus is added
        // to the base star, and a skin of that star is then looked up by index.
        int star_append_ = DataBaseScript.instance.Get_Skin_Mix_Success(st_);
        int index_t_ = DataBaseScript.instance.Get_Index_Skin_By_Star(st_ + star_append_);

        // A skin not yet unlocked only gets its unlocked flag on this copy. The owned count rises
        // only for skins that are already unlocked.
        if (Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_t_] == true)
        {
          Singleton<DataManager>.Instance.gameData.Trainer_Have[index_t_]++;
        }
        else
        {
          Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_t_] = true;
        }

        // The index and star bonus of each result are kept so the result message can show all 11.
        index_[i] = index_t_;
        star_[i] = star_append_;
      }

      // The data is saved before the UI closes, the message shows and toreset_skin_mix runs.
      PlayerData_Save();
      CloseUI();

      EffectManager.instance.SystemMessage_Skin_11x_Mix(index_, star_);
      toreset_skin_mix();

      //버튼사운드 재생
      EffectManager_Click.instance.AudioPlay_Click(0);
    }
  }


  void GoStage_100()
  {
    // The stage value is saved before the application quits.
    NOW_STAGE = 100;
    PlayerData_Save();
    Application.Quit();
  }

  void totest_lvup()
  {
    GetExp(100000);
  }

  void totest_monster()
  {
    // Unlocks indices 1 through MAX_MERGEMON_INDEX inclusive at grade 1, without saving.
    for (int i = 1; i < DataBaseScript.instance.MAX_MERGEMON_INDEX+1; i++)
    {
      Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i] = true;
      Singleton<DataManager>.Instance.gameData.MergeMon_Grade[i] = 1;
    }
  }
  void totest_skin()
  {
    // Skins 1 to 49 are unlocked and each gains one copy; nothing is saved here.
    for (int i = 1; i < 50; i++)
    {
      Singleton<DataManager>.Instance.gameData.Trainer_Bool[i] = true;
      Singleton<DataManager>.Instance.gameData.Trainer_Have[i]++;
    }
  }

  void totest_reset_all_data()
  {
    Singleton<DataManager>.Instance.DeleteAllData_Exit();
  }


  void totest_gold()
  {
    GOLD += 1000000;
    PlayerData_Save();
  }
  
  void tocristal()
  {
    // Only crystal slots 2 to 5 are raised; slots 0 and 1 are left unchanged.
    Cristacl[2] += 1000;
    Cristacl[3] += 1000;
    Cristacl[4] += 1000;
    Cristacl[5] += 1000;
  }

  void tomileage()
  {
    MILEAGE += 10000;
  }


  void totest_gem()
  {

    GEM += 10000;
    RUBY += 100000;

    //원소석
    Elemental_Stone[1] += 1000;
    Elemental_Stone[2] += 1000;
    Elemental_Stone[3] += 1000;
    Elemental_Stone[4] += 1000;
    Elemental_Stone[5] += 1000;

    //For Test 가챠석
    for (int i = 12; i < 100; i++)
    {
      // Monsters 12 to 99 each gain one stored copy.
      Singleton<DataManager>.Instance.gameData.MergeMon_Have[i]++;
    }
    SOULSTONE += 1000;
    PlayerData_Save();
  }

  void totest_rune()
  {
      // Overwrites slots 1 to 5 of the first three rune types, and slots 1 to 7 of the fourth,
      // with fixed rune indices.
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[1] = 1;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[2] = 2;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[3] = 3;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[4] = 4;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[5] = 5;

      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[1] = 31;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[2] = 32;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[3] = 33;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[4] = 34;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[5] = 35;

      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[1] = 61;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[2] = 62;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[3] = 63;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[4] = 64;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[5] = 65;

      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[1] = 91;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[2] = 92;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[3] = 93;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[4] = 94;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[5] = 95;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[6] = 140;
      Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[7] = 145;

      PlayerData_Save();
  }
  //==========================
  public void togray_screen_Monster(int egg_numb_)
  {
    // Enables the closed-monster sprite of the slot and tints it and both frame sprites gray.
    TEAM_SPRITE_MERGEMON_CLOSE[egg_numb_].enabled = true;

    TEAM_SPRITE_MERGEMON_CLOSE[egg_numb_].color = Color.gray;
    TEAM_SPRITE_FLAME_CLOSE[egg_numb_].color = Color.gray;
    TEAM_SPRITE_FLAME_ROUND_CLOSE[egg_numb_].color = Color.gray;
    
  }

  public void Check_Changed_Monster()
  {
    // Unity's PlayerPrefs.GetInt returns 0 for a key never set, so the message shows only after
    // Changed_Monster has stored 1.
    if(PlayerPrefs.GetInt("change_mon") == 1)
    {
        //메세지 출력
        UIEF_W_Script.instance.TextUP(DataTableManager.Instance.GetLanguageData(570),Color.green);
        // Resetting to 0 makes the message appear once per change.
        PlayerPrefs.SetInt("change_mon", 0);
    }
  }

  public void Changed_Monster()
  {
    // Only records the change; Check_Changed_Monster later shows the message and clears the flag.
    PlayerPrefs.SetInt("change_mon", 1);
  }

}
