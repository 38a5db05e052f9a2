using System.Collections.Generic;
using Xunit;

// The draws' rule, on the tables the scene builder loads: what is drawn has the rarity, element,
// star, type and grade it was drawn for (the runes with the stars of each dragon stage).
public class DataBaseScriptTests : LobbyTest
{
    public DataBaseScriptTests() : base("dbtest")
    {
    }

    [Fact]
    public void DrawsStayInsideTheirTables()
    {
        DataBaseScript db = DataBaseScript.instance;
        DataTableManager t = DataTableManager.Instance;
        foreach (KeyValuePair<int, RefAdv_2> stage in t.refAdv_2)
        {
            int rare = db.Draw_Rare_Normal(), ele = db.Draw_Elemental_Mutant();
            RefMergemon mon = t.refMergemon[db.Get_Index_Draw_Mergemon_With_Type(rare, ele)];
            Assert.Equal((rare, ele), (mon.MM_RARE, mon.MM_ELEMENTAL));

            int star = db.Get_Star_Draw_Skin_Rare();
            Assert.Equal(star, t.refSkin[db.Get_Index_Skin_By_Star(star)].S_STAR);

            int rstar = db.Get_Rune_Star_By_min_max(stage.Value.STAGE_RUNE_MIN, stage.Value.STAGE_RUNE_MAX), type = stage.Key % 4 + 1, grade = db.Get_Rune_Grade(rstar);
            RefRune rune = t.refRune[db.Get_Rune_Index_By_Star_Type_Grade(rstar, type, grade)];
            Assert.Equal((rstar, type, grade), (rune.R_STAR, rune.R_TYPE, rune.R_GRADE));
        }
    }
}
