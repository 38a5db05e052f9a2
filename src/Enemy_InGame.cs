/*
 * Runs an enemy's health. GetDamage lowers HP and flashes the sprites red; at zero or below it
 * spawns gold pickups and a death effect, then destroys the object. Each frame the main bar scales
 * to HP/MAX_HP, while a second bar eases toward it at a fixed rate. The collider stays off for the
 * first half second after spawning, so the enemy cannot be hit then.
 */
using UnityEngine;
using System.Collections;

public class Enemy_InGame : MonoBehaviour {
	
	public Collider2D ThisCollider;
	
	
	public int HP;
	int MAX_HP;
	
	public bool Alive = true;
	
	public Animator AniThis;
   
    public SpriteRenderer[] Sprite_This;


    public GameObject Hp_Bar, Hp_Bar_Slow, HPBAR_ACTIVE;

    float Hp_Slow, X_SIZE, X_SIZE_SLOW;

    float Bar_Speed;

    int Gold;

    public GameObject FX_DIE;

    void Start () {
        Crate_This();
        StartCoroutine("Visible");
	}

	
	IEnumerator Visible()
	{
		ThisCollider.enabled = false;
		yield return new WaitForSeconds(0.5f);
		ThisCollider.enabled = true; 
	}

     void Crate_This()
    {
        MAX_HP = HP;
        Hp_Slow = HP;
        // The slow bar moves a fifth of the maximum HP per second, so it catches up within about
        // five seconds; for example, 500 HP gives 100 per second.
        Bar_Speed = HP * 0.2f;

        // This is integer division, so 250 HP gives 2 gold and anything under 100 gives none.
        Gold = HP / 100;
        
        }

    

    

    void Death_This()
    {
        Alive = false;

        int GOLD_DROP_NUM = Random.Range(1, 6);
        // The gold is split over 1 to 5 pickups, because the integer max is exclusive. Any
        // remainder is dropped: 7 gold over 3 pickups gives 2 each.
        int GOLD_PER_DROP = Gold / GOLD_DROP_NUM;

        for (int i = 0; i < GOLD_DROP_NUM; i++)
        {
            GameObject Gold_create_ = (GameObject)Instantiate(ItemManager.instance.Item[0], transform.position, transform.rotation);
            Gold_create_.gameObject.SendMessage("Set_Gold", GOLD_PER_DROP, SendMessageOptions.DontRequireReceiver);
        }

        

        Instantiate(FX_DIE, transform.position, transform.rotation );

        Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
        SetHpBar();
    }
	
	public void GetDamage ( int Damge_Get_  ) {
		
		if ( Alive ){
            AniThis.SetTrigger("hit");
			HP -= Damge_Get_;
			
			if ( HP <= 0 ){
				Death_This();
			} else {
                StartCoroutine("Sprite_Alpha");
			}
		}
	}


    void SetHpBar ()
    {
        if ( Hp_Slow < HP )
        {
            Hp_Slow = Hp_Slow + (Time.deltaTime * Bar_Speed);
        } else if ( Hp_Slow > HP) {
            Hp_Slow = Hp_Slow - (Time.deltaTime * Bar_Speed);
        }

        X_SIZE = (float)HP / MAX_HP;
        X_SIZE_SLOW = Hp_Slow / MAX_HP;
        Hp_Bar.transform.localScale = new Vector3(X_SIZE, 1, 1);
        Hp_Bar_Slow.transform.localScale = new Vector3(X_SIZE_SLOW, 1, 1);
    }

    IEnumerator Sprite_Alpha()
    {
       

        for (int i = 0;i < Sprite_This.Length; i++)
        {
            Sprite_This[i].color = Color.red;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < Sprite_This.Length; i++)
        {
            Sprite_This[i].color = Color.white;
        }
    }
}
