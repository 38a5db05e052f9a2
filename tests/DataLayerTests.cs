using System;
using UnityEngine;
using Xunit;

// The idle timers over the time away from the game, through the host's scene builders.
public class DataLayerTests : LobbyTest
{
    public DataLayerTests() : base("datatest")
    {
    }

    // 1795 seconds away fill the eggs (one a minute) and bring a ticket of the 1800 seconds each, but
    // for the explore ticket, full until twenty seconds before: it comes back in the lobby and opens its stage.
    [Fact]
    public void TimeAwayRegeneratesEggsAndTicketsUpToTheirMaximum()
    {
        L.Ticket[0] = 5;
        host.Run("wait 20");
        DataStreamManager.instance.NowEgg = 0;
        L.Ticket[0] = 0;
        L.Ticket_Tower = 0;
        host.Run("esc");
        host.Run("send Game_Option toexit");
        PlayerPrefs.SetString("TIME_SAVE", DateTime.UtcNow.AddSeconds(-1795).Ticks.ToString());

        Scenes.Restart();
        host.Run("send Lobby Select_Bot 8");

        Assert.Equal(DataStreamManager.instance.MaxEgg, DataStreamManager.instance.NowEgg);
        Assert.Equal((0, 1, 0), (L.Ticket[0], L.Ticket[1], L.Ticket_Tower));
        host.Run("wait 10");
        Assert.StartsWith("1 / 5 (29:", L.Label_Ticket[0].text);
        host.Run("click Btn_Adv_0_1/BTN_ENTER");
        Assert.NotNull(GameScript_Adv_RENVATEC.instance);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}
