/*
 * Shows one monster cell in the inventory for Mon_Index. SETUI reads level, grade, unlock state
 * and count from the save data, and rarity from the table, then picks the portrait sprite, tints
 * the frames and switches the lock, star, team and selection markers. Start runs SETUI first, and
 * every later OnEnable runs it again so a reopened list shows current data. The NGUI input
 * handlers pass events that match the chosen Trigger to Send, which messages the target with
 * Mon_Index.
 */
using UnityEngine;

[AddComponentMenu ("NGUI/Interaction/Button Message")]
public class BTN_Mergemon_Inven : MonoBehaviour {
  public enum Trigger {
    OnClick,
    OnMouseOver,
    OnMouseOut,
    OnPress,
    OnRelease,
    OnDoubleClick,
  }

  public int Mon_Index;

  public GameObject StarOb;

  public UISprite Sprite_Mergemon;
  public UISprite[] Sprite_Flame;

  public UILabel Label_Lv;
  public UILabel Label_Plus;

  public GameObject UIOB_LOCK;

  public GameObject UI_SELECT;
  public GameObject UI_EQUIP_TEAM;
  public GameObject UI_EQUIP_OTHER_TEAM;

  bool ACTIVE_BUTTON;
  /// <summary>
  /// Set only after Start's first SETUI. Unity calls OnEnable before Start, so the first enable
  /// doesn't run SETUI twice.
  /// </summary>
  bool FirstRun;

  int Mergemon_Rare = 1;
  int Mergemon_Lv_;
  int Mergemon_Plus_;
  int Mergemon_Star_;
  bool Mergemon_UnLock_;
  int Mergemon_Have_;


  public GameObject target;
  public string functionName;
  public Trigger trigger;
  public bool includeChildren = false;
  bool mStarted;


  void SETUI () {
    ACTIVE_BUTTON = true;
    Mergemon_Lv_ = 0;
    Mergemon_Plus_ = 0;
    Mergemon_Star_ = 0;
    Mergemon_UnLock_ = false;

    Mergemon_Lv_ = Singleton<DataManager>.Instance.gameData.MergeMon_Lv [Mon_Index];
    Mergemon_Plus_ = DataBaseScript.instance.Get_Plus_All (Mon_Index);
    Mergemon_Star_ = Singleton<DataManager>.Instance.gameData.MergeMon_Grade [Mon_Index];
    Mergemon_UnLock_ = Singleton<DataManager>.Instance.gameData.MergeMon_Bool [Mon_Index];
    Mergemon_Have_ = Singleton<DataManager>.Instance.gameData.MergeMon_Have [Mon_Index];
    Mergemon_Rare = DataTableManager.Instance.refMergemon [Mon_Index].MM_RARE;
    string sprite_string = "mm_" + Mon_Index;
    Sprite_Mergemon.spriteName = sprite_string + "";
    // For Mon_Index 7, grade 0 or 1 shows "mm_7", grade 2 shows "mm_7_2", and any grade of 3 or
    // more shows "mm_7_3".
    if (Mergemon_Star_ > 1) {
      Sprite_Mergemon.spriteName = sprite_string + "_" + Mergemon_Star_;
      if (Mergemon_Star_ > 3) {
        Sprite_Mergemon.spriteName = sprite_string + "_3";
      }
    }

    // A locked monster's portrait is tinted black, so only its silhouette shows.
    if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool [Mon_Index]) {
      Sprite_Mergemon.color = Color.white;
    } else {
      Sprite_Mergemon.color = Color.black;
    }

    // The count label stays blank when the count is zero.
    if (Mergemon_Have_ != 0) {
      Label_Plus.text = "" + Mergemon_Have_;
    } else {
      Label_Plus.text = "";
    }
    Label_Lv.text = "Lv." + Mergemon_Lv_;

    if (Mergemon_UnLock_) {
      UIOB_LOCK.SetActive (false);
      StarOb.SetActive (true);

      // The star method's name depends on rarity and receives the grade; if StarOb has no such
      // method, nothing happens.
      StarOb.SendMessage (DataBaseScript.instance.Get_String_Star_Send(Mergemon_Rare), Mergemon_Star_, SendMessageOptions.DontRequireReceiver);
    } else {
      // A locked cell hides its stars and clears both labels written above.
      UIOB_LOCK.SetActive (true);
      StarOb.SetActive (false);
      Label_Lv.text = "";
      Label_Plus.text = "";
    }

    int get_rare = DataTableManager.Instance.refMergemon [Mon_Index].MM_RARE;
    Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Mon_Index);
    Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Monster_Index(Mon_Index);
    Sprite_Flame[0].alpha = 1.0f;

    UI_EQUIP_TEAM.SetActive (false);
    UI_EQUIP_OTHER_TEAM.SetActive (false);
    // Six team slots are scanned. A monster found in any slot gets the OTHER_TEAM marker, which
    // changes to TEAM when the slot picked by State_Mergemon_T_Team holds it. With slots [4, 9, …]
    // and team 1, monster 9 shows TEAM and monster 4 shows OTHER_TEAM.
    for (int Loop = 0; Loop < 6; Loop++) {
      if (Singleton<DataManager>.Instance.gameData.Index_MM_Rare [Loop] == Mon_Index) {
        UI_EQUIP_OTHER_TEAM.SetActive (true);
        if (Singleton<DataManager>.Instance.gameData.Index_MM_Rare [GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team] == Mon_Index) {
          UI_EQUIP_TEAM.SetActive (true);
          UI_EQUIP_OTHER_TEAM.SetActive (false);
        }
        
      }
    }
    if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == Mon_Index) {
      UI_SELECT.SetActive (true);
    } else {
      UI_SELECT.SetActive (false);
    }


    if (Mergemon_UnLock_) {
      Sprite_Flame[0].alpha = 1.0f;
    } else {
      // On a locked cell the back frame turns gray and the front frame drops to 40% opacity.
      Sprite_Flame[1].color = Color.gray;
      Sprite_Flame[0].alpha = 0.4f;
    }
  }


  void Start () {
    mStarted = true;
    SETUI ();
    FirstRun = true;
  }

  void OnEnable () {
    if (FirstRun) {
      SETUI ();
    }
    // Start() needs to be called in order for OnHover to properly work when the script is enabled
    if (mStarted) OnHover (UICamera.IsHighlighted (gameObject));
  }

  void OnHover (bool isOver) {
    if (enabled) {
      if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) Send ();
    }
  }

  void OnPress (bool isPressed) {
    if (enabled) {
      if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send ();
    }
  }

  void OnSelect (bool isSelected) {
    // Selection is passed on as hover only when the cell is deselected or the controller scheme is
    // active.
    if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
      OnHover (isSelected);
  }

  void OnClick () {
    // ACTIVE_BUTTON is first set by SETUI, so clicks before the first refresh are ignored.
    if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON) {
      Send ();
    } else {

    }
  }

  void OnDoubleClick () {
    if (enabled && trigger == Trigger.OnDoubleClick)
      Send ();
  }

  void Send () {
    if (string.IsNullOrEmpty (functionName))
      return;

    // A missing target falls back to this object, and that choice is kept for later calls.
    if (target == null)
      target = gameObject;

    // GetComponentsInChildren also returns the target itself, so the target and each of its active
    // children get the message with Mon_Index.
    if (includeChildren) {
      var transforms = target.GetComponentsInChildren<Transform> ();

      for (int i = 0, imax = transforms.Length; i < imax; ++i) {
        var t = transforms [i];
        t.gameObject.SendMessage (functionName, Mon_Index, SendMessageOptions.DontRequireReceiver);
      }
    } else {
      target.SendMessage (functionName, Mon_Index, SendMessageOptions.DontRequireReceiver);
    }
  }
}
