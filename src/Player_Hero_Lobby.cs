/*
 * Drives the lobby hero's attacks and ultimate. On Start it sets fixed stats and draws the bars.
 * Each normal attack starts the animation and, after 0.2 seconds, fires one projectile and
 * sometimes a second, each possibly critical. It then adds one point to the ultimate gauge. Once
 * the gauge reaches ULT_MAX, toskill_ult can fire the ultimate projectile, which empties the
 * gauge. Projectiles get their damage through a SET_DAMAGE message carrying an int array of
 * damage, pass count and critical flag. SetBar scales the gauge and HP bars to the current
 * fractions.
 */
using UnityEngine;
using System.Collections;

public class Player_Hero_Lobby : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it is null for anything that reads it earlier.
    /// </summary>
    public static Player_Hero_Lobby instance;


    public GameObject[] Skill_Ob = new GameObject[4];
    public Animator Player_Animator;
    public GameObject EF_Slash;
    public GameObject EF_Ping;

    public Transform Pos_Skill_Ping;
    public Transform Pos_Slash;
    public GameObject Bim_Ob;
    public GameObject DAMAGETEXT;
    public GameObject DAMAGETEXT_CRI;


    public int HP;
    [HideInInspector]
    public int HP_MAX;
    public int DAMAGE;
    public int CRI_PERSENT;
    public int CRI_DAMAGE;
    public int PASS_NUM;
    public int DOUBLESHOT_PERSENT;
    public float ULT_MAX;
    public float ULT_Stream;
    private int Rand_numb_Cri;
    private int Rand_numb_Double;
    int Send_Damage;
    int Critical_Bool;
    public GameObject ULT_Bar;
    public GameObject HP_Bar;
    float ULT_X_SIZE;
    float HP_X_SIZE;
    // Use this for initialization
    void Start () {
        instance = this;
        SetPlayerData();
    }
    /// <summary>
    /// The stats are fixed constants, not loaded data: 100 HP, 100 damage, 1% critical chance, +50%
    /// critical damage and a 10% double-shot chance.
    /// </summary>
    void SetPlayerData()
    {
        HP = 100;
        DAMAGE = 100;
        CRI_PERSENT = 1;
        CRI_DAMAGE = 50;
        PASS_NUM = 0;
        DOUBLESHOT_PERSENT = 10;
        ULT_MAX = 50f;
        ULT_Stream = 0f;
        // HP_MAX must be set before SetBar, which divides by it.
        HP_MAX = HP;
        SetBar();

    }
    // Update is called once per frame
    void Update () {
	
	}
    /// <summary>
    /// Set by Stream_ULT when the gauge is full and cleared when the ultimate fires.
    /// </summary>
    public bool Ult_On;

    public void toskill_ult()
    {
        // Does nothing unless the gauge is full; with ULT_MAX 50, that takes 50 gauge increments.
        if (ULT_MAX <= ULT_Stream)
        {
            Ult_On = false;
            Player_Animator.SetTrigger("attack");
            ULT_Stream = 0;
            StartCoroutine("WaitSkill");
        }
    }
    /// <summary>
    /// Spawns the ping effect right away, then after 0.2 seconds spawns the first skill object with
    /// a fixed payload of 1000 damage, pass count 5 and no critical.
    /// </summary>
    IEnumerator WaitSkill()
    {
        Instantiate(EF_Ping, Pos_Skill_Ping.position, transform.rotation);
        yield return new WaitForSeconds(0.2f);
        int[] OUTINT_ = new int[3];

        OUTINT_[0] = 1000;
        OUTINT_[1] = 5;
        OUTINT_[2] = 0;


        GameObject Bim_Shot_Ob = Instantiate(Skill_Ob[0], Pos_Slash.position, transform.rotation) as GameObject;
        Bim_Shot_Ob.SendMessage("SET_DAMAGE", OUTINT_, SendMessageOptions.DontRequireReceiver);
        // The gauge was just reset to 0, so this call raises it to 1.
        Stream_ULT();

    }

    void toattack()
    {
        attack_shot();
    }
    void attack_shot()
    {
        Player_Animator.SetTrigger("attack");
        StartCoroutine("WaitSlash");
    }
    /// <summary>
    /// The 0.2 second wait delays the slash until after the attack animation has started.
    /// </summary>
    IEnumerator WaitSlash()
    {
        yield return new WaitForSeconds(0.2f);
        toslash();
        Stream_ULT();
    }
    void Stream_ULT()
    {
        // Adds one point per call until the gauge reaches ULT_MAX. After that it only raises
        // Ult_On.
        if (ULT_MAX > ULT_Stream)
        {
            ULT_Stream++;
        }
        else
        {
            ULT_MAX = ULT_MAX;
            if (Ult_On == false)
            {
                Ult_On = true;
            }
        }
        SetBar();

    }
    void SetBar()
    {
        // The bars scale along x by the filled fraction; for example a gauge of 25 of 50 gives
        // 0.5.
        ULT_X_SIZE = ULT_Stream / ULT_MAX;
        ULT_Bar.transform.localScale = new Vector3(ULT_X_SIZE, 1, 1);

        // The float casts are needed here, because with int division 99 / 100 would be 0 and the
        // bar would disappear.
        HP_X_SIZE = (float)HP / (float)HP_MAX;
        HP_Bar.transform.localScale = new Vector3(HP_X_SIZE, 1, 1);

    }
    void toslash()
    {
        // Random.Range with ints excludes the maximum, so each roll is 0 to 99. A critical chance
        // of 1 therefore hits only on a roll of 0, which is 1%.
        Rand_numb_Cri = Random.Range(0, 100);
        Rand_numb_Double = Random.Range(0, 100);

        Send_Damage = DAMAGE;

        if (CRI_PERSENT > Rand_numb_Cri)
        {
            Critical_Bool = 1;
            // Integer math: 100 + (100 * 50) / 100 = 150. A result that is not whole is truncated.
            Send_Damage = DAMAGE + ((DAMAGE * CRI_DAMAGE) / 100);
        }
        else
        {
            Critical_Bool = 0;
        }

        // The same payload goes to every projectile from this attack: damage, pass count, then 1
        // or 0 for critical.
        int[] OUTINT_ = new int[3];

        OUTINT_[0] = Send_Damage;
        OUTINT_[1] = PASS_NUM;
        OUTINT_[2] = Critical_Bool;



        // The random offset spreads the slashes so repeated hits do not stack exactly.
        Vector3 Pos_Random = new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.4f, 0.4f), 0);
        Instantiate(EF_Slash, Pos_Slash.position + Pos_Random, transform.rotation);
        GameObject Bim_Shot_Ob = Instantiate(Bim_Ob, Pos_Slash.position + Pos_Random, transform.rotation) as GameObject;

        Bim_Shot_Ob.SendMessage("SET_DAMAGE", OUTINT_, SendMessageOptions.DontRequireReceiver);

        if (Critical_Bool == 1)
        {
            Bim_Shot_Ob.transform.localScale = new Vector3(2, 2, 2);
        }
        // This roll is independent of the critical roll. A second projectile with the same payload
        // and its own offset appears when the roll is below 10, which happens 10% of the time.
        if (DOUBLESHOT_PERSENT > Rand_numb_Double)
        {
            Vector3 Pos_Random_2 = new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
            Instantiate(EF_Slash, Pos_Slash.position + Pos_Random_2, transform.rotation);
            GameObject Bim_Shot_Ob2 = Instantiate(Bim_Ob, Pos_Slash.position + Pos_Random_2, transform.rotation) as GameObject;

            Bim_Shot_Ob2.SendMessage("SET_DAMAGE", OUTINT_, SendMessageOptions.DontRequireReceiver);
            if (Critical_Bool == 1)
            {
                Bim_Shot_Ob2.transform.localScale = new Vector3(2, 2, 2);
            }

        }
    }
}
