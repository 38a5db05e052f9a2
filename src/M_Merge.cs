/*
 * Controls one draggable monster in the merge lobby. A message to SetPos_Vec3 gives it a
 * destination; Update then flies it there with a trail, and on arrival it plays an effect, turns
 * its collider back on and records its resting spot in the lobby's Pos_MM_Normal at Index. While
 * the lobby reports a click on a tier, every monster of that tier shows the SAME marker. When
 * Check_Merge runs after a drop, it finds the nearest other DRAG-tagged monster of equal tier
 * within 2.5 units, removes both from the lobby's records, asks the lobby for a Tier + 1 monster
 * and destroys both objects.
 */
using UnityEngine;
using System.Collections;

public class M_Merge : MonoBehaviour {
  public Collider2D ColliderThis;
  public int Index;
  public int Tier;
  public GameObject TriggerOb;
  public GameObject[] TriggerOb_All;
  public float[] TriggerOb_All_Distance;
  public int[] TriggerOb_All_Tier;
  bool Active_This;
  bool Can_Merge;
  int Can_Merge_Numb;
  float Distance_Best;
  public GameObject UI_OB_SAME;
  public GameObject UI_OB_TRAIL;
  public GameObject UI_OB_PASSIVE_MIX;
  public GameObject UI_OB_PASSIVE_EGG;
  Vector3 Move_Pos;
  public bool Moving;
  /// <summary>
  /// World units per second used by MoveTowards.
  /// </summary>
  float MoveSpeed = 100.0f;

  void Awake () {
  }

  // Use this for initialization
  void Start () {
  }

  // Update is called once per frame
  void Update () {
    Move ();
    Check_SAME_UI ();
  }

  void Check_SAME_UI () {
    if (GameScript_Lobby_RENVATEC.instance.isClick && GameScript_Lobby_RENVATEC.instance.isSelected_Tier == Tier) {
      UI_OB_SAME.SetActive (true);
    } else {
      UI_OB_SAME.SetActive (false);
    }
  }

  void Move () {
    if (Moving) {
      UI_OB_TRAIL.SetActive (true);
      // Vector2.MoveTowards drops z, so the assigned position always ends with z = 0.
      transform.position = Vector2.MoveTowards (transform.position, Move_Pos, MoveSpeed * Time.deltaTime);
      // Arrival counts at 1 unit or less, so the object can stop up to 1 unit short of Move_Pos.
      if (Vector3.Distance (transform.position, Move_Pos) <= 1.0f) {
        Moving = false;
        Instantiate (EffectManager_Game.instance.Effect_1 [0], transform.position, transform.rotation);
        ColliderThis.enabled = true;
        UI_OB_TRAIL.SetActive (false);
        // Index must be set through Set_Index before arrival, because it selects the lobby slot
        // that is written here.
        GameScript_Lobby_RENVATEC.instance.Pos_MM_Normal [Index] = transform.position;
      }
    }
  }

  void Set_Index (int index_get) {
    Index = index_get;
  }

  void SetPos_Vec3 (Vector3 posgo) {
    // Destinations below y = -6 are kept; any other goes to (0, -13, 0). For example, (2, -8, 0)
    // is kept, while (2, -3, 0) becomes (0, -13, 0).
    if (posgo.y < -6.0f) {
      Move_Pos = posgo;
      Moving = true;
    } else {
      Move_Pos = new Vector3 (0, -13.0f, 0);
      Moving = true;
    }
  }

  void Set_P_Mix () {
    StartCoroutine ("Wait_Deactive_P_Mix");
  }
  void Set_P_Egg () {
    StartCoroutine ("Wait_Deactive_P_Egg");
  }

  /// <summary>
  /// Shows the overlay for 1.2 seconds and then hides it.
  /// </summary>
  IEnumerator Wait_Deactive_P_Mix () {
    UI_OB_PASSIVE_MIX.SetActive (true);
    yield return new WaitForSeconds (1.2f);
    UI_OB_PASSIVE_MIX.SetActive (false);
  }
  IEnumerator Wait_Deactive_P_Egg () {
    UI_OB_PASSIVE_EGG.SetActive (true);
    yield return new WaitForSeconds (1.2f);
    UI_OB_PASSIVE_EGG.SetActive (false);
  }

  void ToSelected () {
    Active_This = true;
    TriggerOb = null;
  }


  void Check_Merge () {
    // The drop position is reported to the lobby before the merge test, so it is stored even when
    // no merge follows.
    GameScript_Lobby_RENVATEC.instance.Set_Pos_Mergemon (Index, this.transform.position);
    TriggerOb_All = null;
    TriggerOb_All_Tier = null;
    TriggerOb_All_Distance = null;
    // The tag search also returns this object; it is skipped below, and its slots in the tier and
    // distance arrays stay 0.
    TriggerOb_All = GameObject.FindGameObjectsWithTag ("DRAG");
    TriggerOb_All_Tier = new int[TriggerOb_All.Length];
    TriggerOb_All_Distance = new float[TriggerOb_All.Length];
    Can_Merge = false;
    for (int o = 0; o < TriggerOb_All.Length; o++) {
      if (TriggerOb_All [o] != this.gameObject) {
        // Every DRAG-tagged object is expected to carry an M_Merge component.
        TriggerOb_All_Tier [o] = TriggerOb_All [o].GetComponent<M_Merge> ().Tier;
        TriggerOb_All_Distance [o] = Vector3.Distance (TriggerOb_All [o].transform.position,
          this.transform.position);

        // The first match within 2.5 units is taken, and a later one replaces it only if strictly
        // closer. With same-tier partners at 2.0 and 1.5, the one at 1.5 wins; one at 3.0 is never
        // considered.
        if (TriggerOb_All_Tier [o] == Tier && TriggerOb_All_Distance [o] <= 2.5f) {
          if (!Can_Merge) {
            Can_Merge = true;
            Can_Merge_Numb = o;
            TriggerOb = TriggerOb_All [Can_Merge_Numb];
            Distance_Best = TriggerOb_All_Distance [o];
          } else {
            if (Distance_Best > TriggerOb_All_Distance [o]) {
              Can_Merge_Numb = o;
              TriggerOb = TriggerOb_All [Can_Merge_Numb];
              Distance_Best = TriggerOb_All_Distance [o];
            }
          }
        }
      }
    }
    if (Can_Merge) {
      Vector3 GetPos_Vec = this.transform.position;

      Instantiate (EffectManager_Game.instance.Effect_1 [1], this.transform.position, this.transform.rotation);

      // Both indexes are read before the Destroy calls, and the new Tier + 1 monster is requested
      // at this object's position.
      GameScript_Lobby_RENVATEC.instance.Des_Mergemon (Index);
      GameScript_Lobby_RENVATEC.instance.Des_Mergemon (TriggerOb.GetComponent<M_Merge> ().Index);
      GameScript_Lobby_RENVATEC.instance.Make_Merge_In (Tier + 1, this.transform.position, GetPos_Vec);


      Destroy (TriggerOb);
      Destroy (this.gameObject);
    }
    // Reached whether or not a merge happened, so the selected flag is always cleared.
    Active_This = false;
  }
}
