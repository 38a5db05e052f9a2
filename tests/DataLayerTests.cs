using System;
using UnityEngine;
using Xunit;

// The idle timers over the time away from the game, through the host's scene builders.
public class DataLayerTests : LobbyTest
{
    public DataLayerTests() : base("datatest")
    {
    }

    // 1900 seconds away fill the eggs (one a minute) and bring one ticket of the 1800 seconds each.
    [Fact]
    public void TimeAwayRegeneratesEggsAndTicketsUpToTheirMaximum()
    {
        DataStreamManager.instance.NowEgg = 0;
        L.Ticket[0] = 0;
        L.Ticket_Tower = 0;
        host.Run("esc");
        host.Run("send Game_Option toexit");
        PlayerPrefs.SetString("TIME_SAVE", DateTime.UtcNow.AddSeconds(-1900).Ticks.ToString());

        Scenes.Restart();
        host.Run("send Lobby Select_Bot 8");

        Assert.Equal(DataStreamManager.instance.MaxEgg, DataStreamManager.instance.NowEgg);
        Assert.Equal((1, 0), (L.Ticket[0], L.Ticket_Tower));
        Assert.StartsWith("1 / 5 (28:", L.Label_Ticket[0].text);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}
