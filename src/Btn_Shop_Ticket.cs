/*
 * Shows one ticket purchase entry: the gem price, the current and maximum count for the ticket
 * kind chosen by Numb, and a buy sprite that dims when gems run short. Unity calls OnEnable before
 * Start, so on first activation with StartBool false, Start builds the entry and sets the flag.
 * Later enables rebuild through OnEnable. Update rebuilds the whole entry about once a second.
 */
using UnityEngine;

public class Btn_Shop_Ticket : MonoBehaviour {
    public int Numb;
    public bool StartBool;
    public UILabel Label_BuyPrice;
    public UILabel Label_NowTicket;
    float Stream_Time = 0f;
    float Time_Repeat = 1.0f;

    public UISprite Sprite_Buy;

    public GameObject Btn_Buy;
    public GameObject Btn_Max;
    public GameObject Btn_Locked;
    double Value_Need_Price;
    double Value_Now_Price;

    int now_ticket;
    int max_ticket;
    void Start() {
        // If StartBool is already ticked in the inspector, OnEnable builds the entry and this call
        // skips, so the entry is never built twice.
        if (StartBool == false) {
            SetUI(); StartBool = true;
        }
    }
    void OnEnable() {
        if (StartBool) {
            SetUI();
        }
    }
    void SetUI() {
        Value_Now_Price = GameScript_Lobby_RENVATEC.instance.GEM;
        Value_Need_Price = DataBaseScript.instance.Get_Price_Ticket(Numb);
        // Numb 1 to 4 read Ticket[0] to Ticket[3], and 5 reads Ticket_Tower. Any other value
        // leaves now_ticket and max_ticket at their previous values, or 0 on first use.
        switch (Numb) {
            case 1: max_ticket = DataBaseScript.instance.MAX_TICKET_1();
                now_ticket = Singleton<DataManager>.Instance.gameData.Ticket[0];
                break;
            case 2: max_ticket = DataBaseScript.instance.MAX_TICKET_2();
                now_ticket = Singleton<DataManager>.Instance.gameData.Ticket[1];
                break;
            case 3: max_ticket = DataBaseScript.instance.MAX_TICKET_3();
                now_ticket = Singleton<DataManager>.Instance.gameData.Ticket[2];
                break;
            case 4: max_ticket = DataBaseScript.instance.MAX_TICKET_4();
                now_ticket = Singleton<DataManager>.Instance.gameData.Ticket[3];
                break;
            case 5:
                max_ticket = DataBaseScript.instance.MAX_TICKET_TOWER();
                now_ticket = Singleton<DataManager>.Instance.gameData.Ticket_Tower;
                break;
        }
        Label_BuyPrice.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Value_Need_Price);
        Label_NowTicket.text = "" + now_ticket + " / " + max_ticket;
        // The max and locked objects are always hidden here. Only the buy button's look changes,
        // through CheckBtn.
        Btn_Buy.SetActive(true);
        Btn_Buy.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
        Btn_Max.SetActive(false);
        Btn_Locked.SetActive(false);
        CheckBtn();
    }
    void Update() {
        if (Time_Repeat < Stream_Time) {
            SetUI();
            Stream_Time = 0;
        } else { Stream_Time += Time.deltaTime; }
    }
    void CheckBtn() {
        // A price equal to the gems held counts as affordable, for example 500 against 500 gives
        // full alpha. Only alpha changes; the button stays active.
        if (Value_Need_Price <= Value_Now_Price) { Sprite_Buy.alpha = 1f; } else { Sprite_Buy.alpha = 0.4f; }
    }
}
