/*
 * Holds prefab arrays filled in the inspector for monsters, bosses, trainer skills, items and
 * eggs, reached through the static instance set in Awake; Player_Mergemon spawns its gold drop
 * from Item[0].
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager instance;

    public GameObject[] OB_Merge_Mon;
    public GameObject[] OB_PLAYER_MERGEMON;
    public GameObject[] OB_ENEMY_MERGEMON;
    public GameObject[] OB_BOSS_ENEMY_MERGEMON;
    public GameObject[] OB_BOSS_ENEMY_GOLEM;
    public GameObject[] OB_BOSS_ENEMY_GOLEM_Small;
    public GameObject[] OB_BOSS_ENEMY_ANCIENT;
    public GameObject[] OB_BOSS_ENEMY_ANCIENT_Small;
    public GameObject[] OB_TRAINER_SKILL;
    public GameObject[] Item;
    public GameObject[] Item_Eggs;

    void Awake()
    {
        instance = this;
    }
}
