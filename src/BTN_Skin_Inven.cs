/*
 * Shows one trainer-skin cell in the inventory for Skin_Index, and is built like the monster cell.
 * SETUI reads the owned count, the unlock flag and the equipped skin from the save data, and the
 * star rarity from the skin table. From these it sets the portrait, the frame colors, the stars,
 * the lock and the equipped and selected markers. Start runs it first, and OnEnable repeats it on
 * each later enable. Input events that match the chosen Trigger lead to Send, which passes
 * Skin_Index to the target.
 */
using UnityEngine;

[AddComponentMenu ("NGUI/Interaction/Button Message")]
public class BTN_Skin_Inven : MonoBehaviour {
  public enum Trigger {
    OnClick,
    OnMouseOver,
    OnMouseOut,
    OnPress,
    OnRelease,
    OnDoubleClick,
  }

  public int Skin_Index;

  public GameObject StarOb;

  public UISprite Sprite_Skin;
  public UISprite[] Sprite_Flame;

  public UILabel Label_Have;

  public GameObject UIOB_LOCK;

  public GameObject UI_SELECT;
  public GameObject UI_EQUIPED;

  bool ACTIVE_BUTTON;
  bool FirstRun;

  int Skin_Rare = 1;
  int Skin_Have_;


  public GameObject target;
  public string functionName;
  public Trigger trigger;
  public bool includeChildren = false;
  bool mStarted;


  void SETUI () {
    ACTIVE_BUTTON = true;
    Skin_Have_ = Singleton<DataManager>.Instance.gameData.Trainer_Have [Skin_Index];
    // S_STAR sets both the frame color and the number of stars shown.
    Skin_Rare = DataTableManager.Instance.refSkin [Skin_Index].S_STAR;
    Sprite_Skin.spriteName = "c_" + Skin_Index;

    Label_Have.text = "" + Skin_Have_;

    Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_By_Star(Skin_Rare);
    Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_By_Star(Skin_Rare);
    Sprite_Flame[0].alpha = 1.0f;

    // The count label is blanked when fewer than one skin is owned.
    if (Skin_Have_ < 1) {
      Label_Have.text = "";
    }
    StarOb.SetActive (true);
    // Stars show even on locked skins, always through SetStar with the rarity.
    StarOb.SendMessage ("SetStar", Skin_Rare, SendMessageOptions.DontRequireReceiver);

    // A locked skin gets a gray back frame, a front frame at 40% opacity, a black silhouette and
    // the lock overlay.
    if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Skin_Index]) {
      Sprite_Skin.color = Color.white;
      UIOB_LOCK.SetActive (false);
    } else {
      Sprite_Flame[1].color = Color.gray;
      Sprite_Flame[0].alpha = 0.4f;
      Sprite_Skin.color = Color.black;
      UIOB_LOCK.SetActive (true);
    }

    // The equipped marker follows the saved Selected_Trainer, and the selection marker follows the
    // lobby; both can show on one cell.
    if (Singleton<DataManager>.Instance.gameData.Selected_Trainer == Skin_Index) {
      UI_EQUIPED.SetActive (true);
    } else {
      UI_EQUIPED.SetActive (false);
    }

    if (GameScript_Lobby_RENVATEC.instance.State_Skin_T_Select_Numb == Skin_Index) {
      UI_SELECT.SetActive (true);
    } else {
      UI_SELECT.SetActive (false);
    }
  }


  void Start () {
    mStarted = true;
    SETUI ();
    FirstRun = true;
  }

  void OnEnable () {
    // Skipped on the very first enable, because Start will run SETUI right after it.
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
    if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
      OnHover (isSelected);
  }

  void OnClick () {
    // Clicks count only after SETUI has set ACTIVE_BUTTON.
    if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON) {
      Send ();
    } else {

    }
  }

  void OnDoubleClick () {
    if (enabled && trigger == Trigger.OnDoubleClick)
      Send ();
  }

  /// <summary>
  /// With no function name set, nothing is sent.
  /// </summary>
  void Send () {
    if (string.IsNullOrEmpty (functionName))
      return;

    if (target == null)
      target = gameObject;

    if (includeChildren) {
      var transforms = target.GetComponentsInChildren<Transform> ();

      for (int i = 0, imax = transforms.Length; i < imax; ++i) {
        var t = transforms [i];
        // Each active transform under the target, and the target itself, receives Skin_Index.
        t.gameObject.SendMessage (functionName, Skin_Index, SendMessageOptions.DontRequireReceiver);
      }
    } else {
      target.SendMessage (functionName, Skin_Index, SendMessageOptions.DontRequireReceiver);
    }
  }
}
