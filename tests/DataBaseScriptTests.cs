using System;
using UnityEngine;
using Xunit;

public class DataBaseScriptTests : IDisposable
{
    readonly GameData oldData;
    readonly DataBaseScript db;
    readonly GameData gd = new GameData();

    // Small tables in the layout of data/: field tiers 1..11, then six rares per element 1..5.
    public DataBaseScriptTests()
    {
        oldData = Singleton<DataManager>.Instance.gameData;
        Singleton<DataManager>.Instance.gameData = gd;
        DataTableManager dtm = new GameObject("DataTableManager").AddComponent<DataTableManager>();
        for (int i = 1; i <= 41; i++)
        {
            int slot = (i - 12) % 6;
            dtm.refMergemon[i] = new RefMergemon {
                MM_RARE = i < 12 ? 1 : slot < 3 ? 3 : slot < 5 ? 4 : 5,
                MM_ELEMENTAL = i < 12 ? 0 : (i - 12) / 6 + 1,
                MM_DAMAGE = 10, MM_HP = 100, MM_DEFENSE = 5 };
        }
        for (int i = 0; i <= 40; i++)
            dtm.refSkin[i] = new RefSkin { S_STAR = i == 0 ? 1 : (i - 1) / 8 + 1 };
        for (int i = 1; i <= 120; i++)
            dtm.refRune[i] = new RefRune { R_TYPE = (i - 1) / 30 + 1, R_STAR = (i - 1) % 30 / 5 + 1, R_GRADE = (i - 1) % 5 + 1 };
        db = new GameObject("DataBaseScript").AddComponent<DataBaseScript>();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        DataBaseScript.instance = null;
        DataTableManager.Instance = null;
        Singleton<DataManager>.Instance.gameData = oldData;
    }

    [Fact]
    public void PricesGrowAndMaximumsStopLevelUps()
    {
        for (int lv = 0; lv < 30; lv++)
        {
            Assert.True(db.Get_Price_Lvup_Mergemon_Rare(lv + 1) > db.Get_Price_Lvup_Mergemon_Rare(lv));
            Assert.True(db.Get_Price_Upgrade_Mergemon_Rare(lv + 1) > db.Get_Price_Upgrade_Mergemon_Rare(lv));
            Assert.True(db.Get_Data_Lab_Value(0, lv + 1)[1] > db.Get_Data_Lab_Value(0, lv)[1]);
            Assert.True(db.Get_Price_Upgrade_Rune(lv + 1, 3) > db.Get_Price_Upgrade_Rune(lv, 3));
        }
        Assert.True(db.MAX_Lv_Mergemon_Rare(2) > db.MAX_Lv_Mergemon_Rare(1));
        Assert.Equal(db.Get_Data_Lab_Value(0, 0)[2], db.Get_Data_Lab_Value(0, 7)[2]);
        Assert.True(db.Get_Need_Price_Evolution(4)[0] <= 4);
        Assert.True(db.Get_Need_Price_Evolution(5)[0] > 1e9);                // no evolution past grade 5
        for (int i = 0; i < 50; i++)
            Assert.InRange(db.GetData_FastMove_PlusStage(3), 0, 3);          // a rush never passes the best stage
    }

    [Fact]
    public void DrawsStayInsideTheirTables()
    {
        for (int i = 0; i < 200; i++)
        {
            int rare = db.Draw_Rare_Normal();
            int ele = db.Draw_Elemental_Mutant();
            Assert.InRange(rare, 3, 5);
            Assert.InRange(ele, 4, 5);
            int mon = db.Get_Index_Draw_Mergemon_With_Type(rare, ele);
            Assert.Equal(rare, DataTableManager.Instance.refMergemon[mon].MM_RARE);
            Assert.Equal(ele, DataTableManager.Instance.refMergemon[mon].MM_ELEMENTAL);
            Assert.InRange(db.Draw_Elemental_Normal(), 1, 3);

            int star = db.Get_Star_Draw_Skin_Rare();
            Assert.InRange(star, 1, 5);
            int skin = db.Get_Index_Skin_By_Star(star);
            Assert.InRange(skin, 1, db.MAX_SKIN_INDEX);
            Assert.Equal(star, DataTableManager.Instance.refSkin[skin].S_STAR);
            Assert.InRange(star + db.Get_Skin_Mix_Success(star), 1, 5);

            int rstar = db.Get_Rune_Star_By_min_max(2, 4);
            Assert.InRange(rstar, 2, 4);
            int grade = db.Get_Rune_Grade(rstar);
            Assert.InRange(grade, 1, rstar);
            RefRune rune = DataTableManager.Instance.refRune[db.Get_Rune_Index_By_Star_Type_Grade(rstar, 2, grade)];
            Assert.Equal((rstar, 2, grade), (rune.R_STAR, rune.R_TYPE, rune.R_GRADE));

            Assert.InRange(db.Get_Random_Drop(100), 80, 120);
            Assert.InRange(db.Get_Egg_Drop_Type(), 0, gd.Rare_Egg.Length - 1);
            Assert.InRange(db.Egg_To_Elemental_Mergemon(), 1, 11);
        }
    }

    [Fact]
    public void NumbersAndTimesAreFormatted()
    {
        Assert.Equal("999", db.Get_String_Number_Gold(999.7));
        Assert.Equal("1.5K", db.Get_String_Number_Gold(1500));
        Assert.Equal("1.23M", db.Get_String_Number_Gold(1234567));
        Assert.Equal("4.35B", db.Get_String_Number_Gold(4350000000));
        Assert.Equal("02:05", db.SecondToTime(125));
        Assert.Equal("120:00", db.SecondToTime(7200));
        Assert.Equal("01:02:05", db.SecondToTime_3(3725));
    }

    [Fact]
    public void QuestIsCompleteOnlyAtItsTarget()
    {
        int need = db.Quest_Data(3)[0];
        gd.Infor_Kill_Monster = need - 1;
        Assert.False(db.Quest_Bool(3));
        gd.Infor_Kill_Monster = need + 1;
        Assert.True(db.Quest_Bool(3));
        db.Quest_Minus(3);
        Assert.Equal(1, gd.Infor_Kill_Monster);
        Assert.False(db.Quest_Bool(3));

        gd.Max_Stage[2] = db.Quest_Data_Normal(2, 0)[0];
        Assert.True(db.Quest_Bool_Normal(2));
        gd.QuestLv_Normal[2] = 1;
        Assert.False(db.Quest_Bool_Normal(2));                               // next target is higher
        gd.Max_Stage[2] = 1000;
        gd.QuestLv_Normal[2] = db.MAX_QUEST_LV;
        Assert.False(db.Quest_Bool_Normal(2));                               // all levels done
    }

    [Fact]
    public void TeamPowerFollowsLevelStarAndUpgrades()
    {
        Assert.Equal(10 + 100 + 5, db.Check_Now_Team_Power());               // the starter monster 12, Lv.0, one star
        gd.MergeMon_Lv[12] = 10;                                             // +10 % of base per level
        Assert.Equal(20 + 200 + 10, db.Check_Now_Team_Power());
        gd.MergeMon_Grade[12] = 2;                                           // each star multiplies
        Assert.Equal(40 + 400 + 20, db.Check_Now_Team_Power());
        gd.MergeMon_Plus_1[12] = 5;                                          // +2 % damage per upgrade
        gd.MergeMon_Plus_2[12] = 5;
        Assert.Equal(44 + 440 + 20, db.Check_Now_Team_Power());
        gd.Index_MM_Rare[1] = 18;
        gd.MergeMon_Grade[18] = 1;
        Assert.Equal(44 + 440 + 20 + 115, db.Check_Now_Team_Power());
    }
}
