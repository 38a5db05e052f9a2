using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ManagerTests : IDisposable
{
    public void Dispose()
    {
        EngineHost.Reset();
    }

    static UILabel Label(GameObject parent)
    {
        GameObject go = new GameObject("Label");
        go.transform.SetParent(parent.transform);
        return go.AddComponent<UILabel>();
    }

    [Fact]
    public void LevelUpShowsItsPopup()
    {
        new GameObject("Unlock_Lv_Manager").AddComponent<Unlock_Lv_Manager>();
        GameObject popup = new GameObject("UI_LV_Up");
        UI_LV_Up lvup = popup.AddComponent<UI_LV_Up>();
        lvup.Label_value = Label(popup);
        lvup.Label_Map_All_Charge = Label(popup);
        lvup.Label_Unlock_Data = new[] { Label(popup), Label(popup), Label(popup) };
        new GameObject("EffectManager").AddComponent<EffectManager>().OB_LV_Up = EngineHost.MakePrefab(popup);

        EffectManager.instance.SystemMessage_Lvup(7);

        UI_LV_Up shown = EngineHost.Objects.Select(g => g.GetComponent<UI_LV_Up>()).Single(u => u != null);
        Assert.Equal("LV.7 ->  [99ff00]LV.8", shown.Label_value.text);
        Assert.Equal("Battle", shown.Label_Unlock_Data[0].text);
        Assert.True(shown.Label_Map_All_Charge.gameObject.activeSelf);
    }

    class Target : MonoBehaviour
    {
        public int Got = -1;
        void togo_explore(int stage_numb_) { Got = stage_numb_; }
    }

    [Fact]
    public void ClickedIntButtonReachesItsTargetWithItsNumber()
    {
        Target target = new GameObject("Lobby").AddComponent<Target>();
        Btn_Send_Numb btn = new GameObject("BTN_ENTER").AddComponent<Btn_Send_Numb>();
        btn.target = target.gameObject;
        btn.functionName = "togo_explore";

        btn.gameObject.SendMessage("GetNumb_", 5, SendMessageOptions.DontRequireReceiver);
        Assert.Equal(-1, target.Got);
        btn.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Assert.Equal(5, target.Got);
    }
}
