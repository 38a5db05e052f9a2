using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MMR_T_Success_Move : MonoBehaviour
{

    float timer = 0;

    public bool magnet;  //스티커에 닿을시 자석 여부

    GameObject playerob;    //플레이어 오브젝트 (자석 기능 떄문에 연결)

    public GameObject EF_HIT; //히트 했을시 나오는 이펙트

    Vector3 pos = new Vector3(0, 0, 0); //이펙트 위치

    void Start()
    {
        playerob = GameObject.Find("Hand_player");  //플레이어 오브젝트 연결
        StartCoroutine("WaitGetItme");  //아이템 획득대기 코루틴 실행
    }

    IEnumerator WaitGetItme()   //코루틴 
    {
        Vector2 ForceVec = new Vector2(Random.Range(-100, -150), Random.Range(200, 250));   //스티커 랜덤 움직임 설정
        GetComponent<Rigidbody2D>().AddForce(ForceVec); //스티커 첫 움직임
        yield return new WaitForSeconds(0.5f); //0.5초 대기

        if (magnet == false) //자석 아이템이 없었으면 
        {
            MagActive(); //자석 아이템 실행
        }
    }

    void Update()
    {
        if (magnet == true) //자석아이템이 실행중일떄
        {
            pos = playerob.transform.position; //위치를 플레이어의 위치로 가져옴
            timer += Time.deltaTime; //타음타임 증가

            transform.position = Vector3.Lerp(gameObject.transform.position, pos, 0.25f); //플레이어 위치로 날아오기
        }
    }

    //스티커가 플레이어와 부딧혔을때
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "HandCollider") //충돌한 오브젝트가 플레이어면
        {
            Instantiate(EF_HIT, transform.position, transform.rotation); //스티커 이펙트

            GameScript_Adv_RENVATEC.instance.Catch_Mergemon(); //캐쳐 함수 실행
            GameScript_Adv_RENVATEC.instance.State_UI = 9;    //UI생성 반복 방지 룰 돌려놓기
            BGM_MANAGER.instance.Bgm_Off();    //바텀블 bgm off

            Destroy(gameObject); //스티커 삭제
        }
    }

    //자석 아이템 효과
    public void MagActive()
    {
        GetComponent<Rigidbody2D>().isKinematic = true; //스티커 중력 제거
        magnet = true; //스티커 magnet bool true
    }
}
