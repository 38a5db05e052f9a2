/*
 * Exercises the lobby's merge field on a fresh lobby for each test: hatching an egg, dragging two
 * monsters of the same tier into one, tapping a chest for its drop, and quitting and restarting
 * with the figures intact. The helpers find field monsters by their M_Merge component among the
 * host's live objects. Each test ends by checking that the engine error count has not grown since
 * the count taken at setup.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The lobby's merge field, through the host's scene builders and commands.
public class HostTests : LobbyTest
{
    public HostTests() : base("hosttest")
    {
    }

    /// <summary>
    /// Scans the live objects on every call, so the array shows the field as it is at that moment,
    /// in the host's object order; the drag test relies on that order to pick two monsters.
    /// </summary>
    static M_Merge[] Field()
    {
        return EngineHost.Objects.Select(g => g.GetComponent<M_Merge>()).Where(m => m != null).ToArray();
    }

    /// <summary>
    /// Clicks the egg and closes the new-monster popup, then waits 0.3 seconds so the hatched
    /// monster has stopped moving before the caller inspects the field.
    /// </summary>
    void Hatch()
    {
        host.Run("click Ani_Egg");
        host.Run("send UI_Get_Mergemon DesThis");
        host.Run("wait 0.3");
    }

    [Fact]
    public void HatchedEggShowsItsMonsterOnTheField()
    {
        Hatch();

        M_Merge mon = Assert.Single(Field());
        Assert.Equal(1, mon.Tier);
        Assert.False(mon.Moving);
        Assert.Equal(4, DataStreamManager.instance.NowEgg);
        Assert.Contains("field: 0 / 15 -> 1 / 15 (tiers 1)", output.ToString());
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void DraggingOneMonsterOntoAnotherOfItsTierMergesThem()
    {
        Hatch();
        Hatch();
        Vector3 a = Field()[0].transform.position, b = Field()[1].transform.position;

        host.Run(FormattableString.Invariant($"drag {a.x} {a.y} {b.x} {b.y}"));

        M_Merge mon = Assert.Single(Field());
        Assert.Equal(2, mon.Tier);
        Assert.True(Singleton<DataManager>.Instance.gameData.MergeMon_Bool[2]);
        Assert.Contains("UI_Get_Mergemon(Clone)", output.ToString());
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void TappedChestDropsWhatIsCollected()
    {
        GameScript_Lobby_RENVATEC lobby = GameScript_Lobby_RENVATEC.instance;
        Item_Lobby_Chest chest = EngineHost.Objects.Select(g => g.GetComponent<Item_Lobby_Chest>()).Single(c => c != null);
        int[] drop = DataBaseScript.instance.Get_Drop_Chest(chest.Type_This);
        // Picks the currency by the chest's type index (0 gold, 1 gem, 2 ruby, 3 soul stone). It
        // is read lazily so the same figure can be compared before and after the tap.
        Func<double> figure = () => new[] { lobby.GOLD, lobby.GEM, lobby.RUBY, lobby.SOULSTONE }[chest.Type_This];
        double before = figure();
        Vector3 p = chest.transform.position;

        host.Run(FormattableString.Invariant($"tap {p.x} {p.y}"));
        // Counts the dropped items right after the tap, before the 3-second wait by which the test
        // expects them all collected.
        int items = EngineHost.Objects.Count(g => g.GetComponent<Item_Gold>() != null);
        host.Run("wait 3");

        Assert.False(chest.gameObject.activeSelf);
        Assert.True(DataStreamManager.instance.BuffBool[10]);
        Assert.InRange(items, drop[1], drop[2]);
        // Each item is worth drop[0], so, for example, 4 items with drop[0] of 10 must raise the
        // figure by exactly 40.
        Assert.Equal(items * drop[0], figure() - before);
        Assert.DoesNotContain(EngineHost.Objects, g => g.GetComponent<Item_Gold>() != null);
        DataStreamManager.instance.TimeBuff[10] = 1;
        host.Run("wait 1.5");
        Assert.True(chest.gameObject.activeSelf);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }

    [Fact]
    public void QuittingAndStartingAgainKeepsTheFigures()
    {
        Hatch();
        host.Run("esc");
        host.Run("send Game_Option toexit");
        Assert.True(host.Done);
        string[] before = { "" + Field().Single().Tier, "" + DataStreamManager.instance.NowEgg, "" + GameScript_Lobby_RENVATEC.instance.GOLD, "" + GameScript_Lobby_RENVATEC.instance.LV };

        Scenes.Restart();
        host.Frames(2);

        string[] after = { "" + Field().Single().Tier, "" + DataStreamManager.instance.NowEgg, "" + GameScript_Lobby_RENVATEC.instance.GOLD, "" + GameScript_Lobby_RENVATEC.instance.LV };
        Assert.Equal(before, after);
        Assert.Equal(errors, EngineHost.ErrorCount);
    }
}
