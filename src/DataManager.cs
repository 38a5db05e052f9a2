/*
 * Owns the GameData the game reads and changes, kept as JSON in gamedata.json under the persistent
 * data path and, on request, in a named cloud snapshot. The constructor loads the file or starts
 * fresh, and SaveData writes it back. Cloud results come back through plugin events that are
 * forwarded to the options panel, and LoadData_Cloud swaps in the loaded text and saves it
 * locally.
 */
using System.IO;
using System.Text.Json;
using UnityEngine;
using Prime31;

public class DataManager : Singleton<DataManager>
{
    const string SNAPSHOT_NAME = "USERDATA_RENVATEC";

    /// <summary>
    /// IncludeFields is needed because GameData keeps its data in public fields; without it the
    /// serializer writes and reads none of them.
    /// </summary>
    static readonly JsonSerializerOptions Json_Option = new JsonSerializerOptions { IncludeFields = true };

    public GameData gameData;

    // The cloud results come back through the sign-in plugin's events and go on to the options panel.
    static DataManager()
    {
        // A static constructor runs once for the type, so each handler is attached once however
        // many DataManager objects are made.
        PlayGameServices.snapshotSavedEvent += () => Send_Option("saveend", null);
        PlayGameServices.snapshotSaveFailedEvent += error_ => Send_Option("loadend_error", null);
        PlayGameServices.snapshotLoadedEvent += data_ => Send_Option("loadend", data_);
        PlayGameServices.snapshotLoadFailedEvent += error_ => Send_Option("loadend_error", null);
    }

    public DataManager()
    {
        LoadData();
    }

    static void Send_Option(string method_, string data_)
    {
        // With no options panel present the result is dropped, and DontRequireReceiver keeps a
        // missing handler method from raising an error.
        if (Game_Option.instance == null)
        {
            return;
        }
        if (data_ == null)
        {
            Game_Option.instance.gameObject.SendMessage(method_, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Game_Option.instance.gameObject.SendMessage(method_, data_, SendMessageOptions.DontRequireReceiver);
        }
    }

    static string Path_Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        return Path.Combine(Application.persistentDataPath, "gamedata.json");
    }

    void LoadData()
    {
        string path_ = Path_Save();
        if (File.Exists(path_))
        {
            gameData = JsonSerializer.Deserialize<GameData>(File.ReadAllText(path_), Json_Option);
        }
        else
        {
            gameData = new GameData();
        }
    }

    public void SaveData()
    {
        File.WriteAllText(Path_Save(), JsonSerializer.Serialize(gameData, Json_Option));
    }

    public void SaveData_Cloud()
    {
        PlayGameServices.saveSnapshot(SNAPSHOT_NAME, JsonSerializer.Serialize(gameData, Json_Option));
    }

    public void LoadData_Cloud(string data_)
    {
        gameData = JsonSerializer.Deserialize<GameData>(data_, Json_Option);
        SaveData();
    }

    public void DeleteAllData_Debug()
    {
        File.Delete(Path_Save());
        // Clearing PlayerPrefs also removes the TIME_SAVE key, so DataStreamManager next treats
        // the start as a first one.
        PlayerPrefs.DeleteAll();
        gameData = new GameData();
    }

    public void DeleteAllData_Exit()
    {
        DeleteAllData_Debug();
        Application.Quit();
    }
}
