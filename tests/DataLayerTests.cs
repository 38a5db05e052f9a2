using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class DataLayerTests : IDisposable
{
    readonly string oldDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
    readonly GameData oldData;

    public DataLayerTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "datatest_" + Guid.NewGuid().ToString("N")));
        EngineHost.ResetPrefsCache();
        oldData = Singleton<DataManager>.Instance.gameData;
        Singleton<DataManager>.Instance.gameData = new GameData();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        DataStreamManager.instance = null;
        DataBaseScript.instance = null;
        DataTableManager.Instance = null;
        Singleton<DataManager>.Instance.gameData = oldData;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDir);
        EngineHost.ResetPrefsCache();
    }

    static string DataDir([CallerFilePath] string here = "") => Path.Combine(Path.GetDirectoryName(here), "..", "data");

    static DataStreamManager NewStream()
    {
        new GameObject("DataBaseScript").AddComponent<DataBaseScript>();
        return new GameObject("DataStreamManager").AddComponent<DataStreamManager>();
    }

    [Fact]
    public void SaveSurvivesRestart()
    {
        DataManager first = new DataManager();
        first.gameData.Gold = 1234;
        first.gameData.MergeMon_Lv[12] = 7;
        first.SaveData();

        EngineHost.ResetPrefsCache();
        DataManager second = new DataManager();
        Assert.Equal(1234, second.gameData.Gold);
        Assert.Equal(7, second.gameData.MergeMon_Lv[12]);
    }

    [Fact]
    public void CsvLoaderSkipsHeaderAndSplitsRows()
    {
        List<string[]> rows = new List<string[]>();
        MADUtils.CSVLoad_Text("ID,EN\r\n1,Blob\r\n2,\r\n", rows.Add);
        Assert.Equal(2, rows.Count);
        Assert.Equal(new[] { "1", "Blob" }, rows[0]);
        Assert.Equal(new[] { "2", "" }, rows[1]);
    }

    [Fact]
    public void TablesLoad()
    {
        EngineHost.BeginLoad();
        DataTableManager dtm = new GameObject("DataTableManager").AddComponent<DataTableManager>();
        string[] files = { "Language", "InforText", "Mergemon", "Skin", "Skin_Collect", "Rune", "Name", "Stage", "Stage_2", "Stage_3", "Stage_4", "Stage_5", "Adv_0", "Adv_1", "Adv_2", "Adv_4" };
        foreach (string f in files)
        {
            typeof(DataTableManager).GetField("csv_" + f).SetValue(dtm, new TextAsset(File.ReadAllText(Path.Combine(DataDir(), f + ".csv"))));
        }
        EngineHost.EndLoad();
        EngineHost.Step(0f);

        Assert.Equal(41, dtm.refMergemon.Count);
        Assert.Equal(3, dtm.refMergemon[12].MM_RARE);
        Assert.Equal(100, dtm.refStage_5.Count);
        Assert.Equal(101, dtm.refAdv_4.Count);
        Assert.Equal(150, dtm.refRune.Count);
        Assert.Equal("Stages", dtm.GetLanguageData(573));
    }

    [Fact]
    public void EggsAndTicketsRegenerateUpToTheirMaximum()
    {
        DataStreamManager dsm = NewStream();
        GameData gd = Singleton<DataManager>.Instance.gameData;
        dsm.MaxEgg = 3;
        dsm.TimeMakeEgg = 10f;
        dsm.NowEgg = 0;
        dsm.Max_Ticket[0] = 2;
        dsm.Time_TICKET_T[0] = 1800f;
        gd.Ticket[0] = 0;

        EngineHost.Step(10f);
        Assert.Equal(1, dsm.NowEgg);
        EngineHost.Step(100f);
        Assert.Equal(3, dsm.NowEgg);

        EngineHost.Step(1700f);
        Assert.Equal(1, gd.Ticket[0]);
        EngineHost.Step(100000f);
        Assert.Equal(2, gd.Ticket[0]);
    }

    [Fact]
    public void TimeAwayIsCaughtUp()
    {
        DataStreamManager dsm = NewStream();
        GameData gd = Singleton<DataManager>.Instance.gameData;
        dsm.NowEgg = 0;
        gd.Ticket[1] = 0;
        dsm.Save_Time_Data();
        PlayerPrefs.SetString("TIME_SAVE", DateTime.UtcNow.AddDays(-30).Ticks.ToString());
        EngineHost.Reset();

        EngineHost.ResetPrefsCache();
        dsm = NewStream();
        Assert.True(dsm.MaxEgg > 0 && dsm.Max_Ticket[1] > 0);
        Assert.Equal(dsm.MaxEgg, dsm.NowEgg);
        Assert.Equal(dsm.Max_Ticket[1], gd.Ticket[1]);
    }
}
