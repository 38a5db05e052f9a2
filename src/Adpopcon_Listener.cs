/*
 * Initializes the IGAWorks SDK on Awake and wires its offerwall callbacks to this object's
 * methods. When a reward arrives, it reports the reward back to the SDK. Only the first time a
 * reward key is seen does it send the amount as a GetGold message to SENDGETGOLDOB. Closing the
 * offerwall asks the SDK for pending reward items. In test mode, the running total of received
 * quantities is drawn on screen.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Adpopcon_Listener : MonoBehaviour
{
    public GameObject SENDGETGOLDOB;

    /// <summary>
    /// This sums every quantity received, including rewards whose key was already paid, so it can
    /// exceed what was actually credited.
    /// </summary>
    int GetGoldTest;
    public bool TestMode;

    void OnGUI()
    {
        if (TestMode)
        {
            GUI.Label(new Rect(100, 200, 100, 100), GetGoldTest.ToString());
        }
    }
    void Awake()
    {
        GetGoldTest = 0;
        Debug.Log(":::::: AWAKE ::::::");

        // IGAW SDK 초기화
        IgaworksUnityPluginAOS.InitPlugin();

        // 디바이스 정보 획득 및 페이스북 광고 식별자 초기화를 위해, 게임의 시작지점에 초기화를 권장합니다.
        IgaworksUnityPluginAOS.Common.startApplication();

        // 광고 참여형 캠페인에서 캠페인 보상 획득시, 결과 값을 수신 받을 수 있도록 리스너를 설정합니다.
        // 광고 참여형 캠페인의 파라미터 상세 설명은 비즈니스 센터의 광고 참여형 캠페인 리스트 > 성과 추적 방법의 매체 지정 변수(캠페인 페이지 파라미터)API 연동 방법을 참고 바랍니다.
        // 캠페인 보상 결과 값 수신 리스너를 설정 합니다.
        IgaworksUnityPluginAOS.Adpopcorn.setClientRewardEventListener();

        // 오퍼월 이벤트에 대한 리스너를 설정합니다.
        // 한 페이지 내에서 오퍼월을 닫고 캠페인 보상의 중복 요청을 막기 위해, 슬롯 이벤트를 사용하는 경우 본 리스너를 사용할 수 없습니다.
        // 오퍼월 이벤트 리스너를 설정 합니다.
        IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();

        // 애드팝콘 오퍼월 Close 이벤트를 받기 위해 Callback 인터페이스 구현체를 전달합니다.
        IgaworksUnityPluginAOS.OnClosedOfferwallPage = mOnClosedOfferwallPage;

        // 캠페인 보상 결과 값 수신 리스너를 설정 합니다. (참여형 캠페인)
        IgaworksUnityPluginAOS.OnGetRewardInfo = mOnGetRewardInfo;

        // 캠페인 보상 결과 값 수신 리스너를 설정 합니다. (참여형 캠페인)
        IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = mOnDidGiveRewardItemRequestResult;
    }

    void mOnGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey)
    {
        Debug.Log(":::::: mOnGetRewardInfo :::::: RewardInfo >>>>> " + campaignname + " // " + quantity);
        // int.Parse throws on a non-numeric quantity, which ends the method before the reward is
        // reported or credited.
        GetGoldTest += int.Parse(quantity);
        int getgold = int.Parse(quantity);
        // 사용자가 캠페인 참여를 통해 포인트를 적립 받은 경우 캠페인 성과 데이터를 전달합니다.
        // 성과 데이터를 전달하여 퍼블리셔 비지니스 센터의 [캠페인 성과 확인 페이지] (http://business.igaworks.com/cpe/completion/list)에서 이력 확인이 가능합니다.
        IgaworksUnityPluginAOS.Adpopcorn.didGiveRewardItem(cv, rewardkey);

        // GetInt returns 0 for an unseen key, and the key is stored as 1 after payment, so a
        // repeated reward key is still reported to the SDK but not credited again.
        if(PlayerPrefs.GetInt(rewardkey) == 0)
        {
            SENDGETGOLDOB.SendMessage("GetGold", getgold);
            PlayerPrefs.SetInt(rewardkey, 1);
        }
    }

    void mOnDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey)
    {
        Debug.Log(":::::: mOnDidGiveRewardItemRequestResult :::::: ");
        Debug.Log(":::::: isSuccess >>>>> " + isSuccess);
        Debug.Log(":::::: rewardkey >>>>> " + rewardkey);
    }

    void mOnClosedOfferwallPage()
    {
        // 오퍼월 페이지가 닫혔을때 PendingReward 체크 추가
        IgaworksUnityPluginAOS.Adpopcorn.getClientPendingRewardItems();
    }
}
