using System;
using UnityEngine;

// The idle timers: egg production, ticket regeneration and shop cooldowns, with the catch-up for
// the time spent away since the last save.
public class DataStreamManager : MonoBehaviour
{
    public static DataStreamManager instance;

    const float TIME_TICKET = 1800f;
    const float TIME_TOWER_TICKET = 3600f;

    public int NowEgg;
    public int MaxEgg;
    public float TimeMakeEgg;
    public float TimeMakeEgg_Stream;

    public int[] Max_Ticket = new int[4];
    public float[] Time_TICKET_T = new float[4];
    public int Max_TOWER_Ticket;
    public float Time_TOWER_TICKET_T;
    public int Max_FASTMOVE_Ticket;
    public float Time_FASTMOVE_TICKET_T;
    public float Time_Max_FASTMOVE_Ticket;

    // 0 free gem, 1 skin video, 2 free skin, 3 video gem, 4 video ruby, 5 gold skin 11x, 10 chest.
    public bool[] BuffBool = new bool[11];
    public int[] TimeBuff = new int[11];
    float Buff_Stream;

    public bool InBattle;

    void Awake()
    {
        instance = this;
        NowEgg = Singleton<DataManager>.Instance.gameData.Now_Egg;
        GetDataStream_Change();
        Load_Time_Data();
    }

    void Update()
    {
        Stream_Data(Time.deltaTime, GameScript_Lobby_RENVATEC.instance);
    }

    public void GetDataStream_Change()
    {
        GameData gd = Singleton<DataManager>.Instance.gameData;

        MaxEgg = (int)DataBaseScript.instance.Get_Data_Lab_Value(0, gd.Lab_Upgrade_Lv[0])[0];
        TimeMakeEgg = DataBaseScript.instance.Get_Data_Lab_Value(1, gd.Lab_Upgrade_Lv[1])[0];

        Max_Ticket[0] = DataBaseScript.instance.MAX_TICKET_1();
        Max_Ticket[1] = DataBaseScript.instance.MAX_TICKET_2();
        Max_Ticket[2] = DataBaseScript.instance.MAX_TICKET_3();
        Max_Ticket[3] = DataBaseScript.instance.MAX_TICKET_4();
        Max_TOWER_Ticket = DataBaseScript.instance.MAX_TICKET_TOWER();
        Max_FASTMOVE_Ticket = DataBaseScript.instance.MAX_FASTMOVE_TICKET();
        Time_Max_FASTMOVE_Ticket = DataBaseScript.instance.MAX_TIME_FASTMOVE();
    }

    // The lobby keeps its own copy of the ticket counts from its Start on and writes it back when it
    // saves; the stage and tower tickets it gets back reach the game data at once, where their enter
    // and shop buttons read them. Before that and in other scenes the counts live in the game data.
    void Stream_Data(float time_, GameScript_Lobby_RENVATEC lobby_)
    {
        if (NowEgg < MaxEgg)
        {
            TimeMakeEgg_Stream += time_;
            while (TimeMakeEgg_Stream >= TimeMakeEgg && NowEgg < MaxEgg)
            {
                TimeMakeEgg_Stream -= TimeMakeEgg;
                NowEgg++;
            }
        }
        if (NowEgg >= MaxEgg)
        {
            TimeMakeEgg_Stream = 0;
        }

        GameData gd = Singleton<DataManager>.Instance.gameData;
        if (lobby_ != null)
        {
            for (int i = 0; i < 4; i++)
            {
                lobby_.Ticket[i] = Stream_Ticket(lobby_.Ticket[i], Max_Ticket[i], ref Time_TICKET_T[i], TIME_TICKET, time_);
                gd.Ticket[i] = lobby_.Ticket[i];
            }
            lobby_.Ticket_Tower = Stream_Ticket(lobby_.Ticket_Tower, Max_TOWER_Ticket, ref Time_TOWER_TICKET_T, TIME_TOWER_TICKET, time_);
            gd.Ticket_Tower = lobby_.Ticket_Tower;
            lobby_.Ticket_FastMove = Stream_Ticket(lobby_.Ticket_FastMove, Max_FASTMOVE_Ticket, ref Time_FASTMOVE_TICKET_T, Time_Max_FASTMOVE_Ticket, time_);
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                gd.Ticket[i] = Stream_Ticket(gd.Ticket[i], Max_Ticket[i], ref Time_TICKET_T[i], TIME_TICKET, time_);
            }
            gd.Ticket_Tower = Stream_Ticket(gd.Ticket_Tower, Max_TOWER_Ticket, ref Time_TOWER_TICKET_T, TIME_TOWER_TICKET, time_);
            gd.Ticket_FastMove = Stream_Ticket(gd.Ticket_FastMove, Max_FASTMOVE_Ticket, ref Time_FASTMOVE_TICKET_T, Time_Max_FASTMOVE_Ticket, time_);
        }

        Buff_Stream += time_;
        int second_ = (int)Buff_Stream;
        Buff_Stream -= second_;
        for (int i = 0; i < BuffBool.Length; i++)
        {
            if (BuffBool[i])
            {
                TimeBuff[i] -= second_;
                if (TimeBuff[i] <= 0)
                {
                    TimeBuff[i] = 0;
                    BuffBool[i] = false;
                }
            }
        }
    }

    // time_left_ counts down to the next ticket and stays full while the count is at its maximum.
    int Stream_Ticket(int now_, int max_, ref float time_left_, float time_full_, float time_)
    {
        if (now_ < max_)
        {
            time_left_ -= time_;
            while (time_left_ <= 0 && now_ < max_)
            {
                time_left_ += time_full_;
                now_++;
            }
        }
        if (now_ >= max_)
        {
            time_left_ = time_full_;
        }
        return now_;
    }

    public void Save_Time_Data()
    {
        Singleton<DataManager>.Instance.gameData.Now_Egg = NowEgg;

        PlayerPrefs.SetString("TIME_SAVE", DateTime.UtcNow.Ticks.ToString());
        PlayerPrefs.SetFloat("TIME_EGG", TimeMakeEgg_Stream);
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetFloat("TIME_TICKET_" + i, Time_TICKET_T[i]);
        }
        PlayerPrefs.SetFloat("TIME_TOWER_TICKET", Time_TOWER_TICKET_T);
        PlayerPrefs.SetFloat("TIME_FASTMOVE_TICKET", Time_FASTMOVE_TICKET_T);
        for (int i = 0; i < TimeBuff.Length; i++)
        {
            PlayerPrefs.SetInt("TIME_BUFF_" + i, TimeBuff[i]);
        }
    }

    // A first start begins with a full egg maker; later starts run the timers over the time away.
    void Load_Time_Data()
    {
        string time_save_ = PlayerPrefs.GetString("TIME_SAVE");
        if (time_save_ == string.Empty)
        {
            NowEgg = MaxEgg;
            for (int i = 0; i < 4; i++)
            {
                Time_TICKET_T[i] = TIME_TICKET;
            }
            Time_TOWER_TICKET_T = TIME_TOWER_TICKET;
            Time_FASTMOVE_TICKET_T = Time_Max_FASTMOVE_Ticket;
            return;
        }

        TimeMakeEgg_Stream = PlayerPrefs.GetFloat("TIME_EGG");
        for (int i = 0; i < 4; i++)
        {
            Time_TICKET_T[i] = PlayerPrefs.GetFloat("TIME_TICKET_" + i);
        }
        Time_TOWER_TICKET_T = PlayerPrefs.GetFloat("TIME_TOWER_TICKET");
        Time_FASTMOVE_TICKET_T = PlayerPrefs.GetFloat("TIME_FASTMOVE_TICKET");
        for (int i = 0; i < TimeBuff.Length; i++)
        {
            TimeBuff[i] = PlayerPrefs.GetInt("TIME_BUFF_" + i);
            BuffBool[i] = TimeBuff[i] > 0;
        }

        double away_ = (DateTime.UtcNow - new DateTime(long.Parse(time_save_))).TotalSeconds;
        if (away_ > 0)
        {
            Stream_Data((float)away_, null);
        }
    }
}
