/*
 * Base class for the lobby tests. Each instance points GAME_DATA_DIR at a newly named temp folder,
 * restarts the scenes, closes the tutorial popup, and records the engine error count that
 * subclasses compare against at the end.
 */
using System;
using System.IO;
using UnityEngine;

// A fresh lobby from the host's scene builders, in a data folder of its own, driven by typed commands.
public abstract class LobbyTest : IDisposable
{
    /// <summary>
    /// Read when the object is created, before the constructor changes the variable, so Dispose can
    /// restore the caller's value.
    /// </summary>
    readonly string oldDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;
    protected int errors;

    protected static GameData gd => Singleton<DataManager>.Instance.gameData;
    protected static GameScript_Lobby_RENVATEC L => GameScript_Lobby_RENVATEC.instance;

    protected LobbyTest(string folder)
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), folder + "_" + Guid.NewGuid().ToString("N")));
        Scenes.Restart();
        host = new Host(output);
        host.Run("wait 0.1");
        host.Run("send UI_Tuto_Popup DesThis");
        errors = EngineHost.ErrorCount;
    }

    public virtual void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDir);
        Scenes.Drop_Statics();
    }

    protected static bool Shown(string name) => Host.Matches(name)[0].activeInHierarchy;
    protected static string Label(string name) => Host.Matches(name)[0].GetComponent<UILabel>().text;
}
