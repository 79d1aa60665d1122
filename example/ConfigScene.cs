// The first scene: an object with the LoadXML that reads the game's remote config.
using UnityEngine;

public static class ConfigScene
{
    // runs frames until a level loads, then tells what LoadXML kept
    public static string Load(string url)
    {
        new GameObject("LoadXML").AddComponent<LoadXML>().url = url;
        while (Application.loadedLevelName == "") Engine.Frame();
        return $"menu {string.Join(" ", LoadXML.MENUfs)}\ningame {string.Join(" ", LoadXML.INGAMEfs)}\n" +
            $"levelcomplete {string.Join(" ", LoadXML.LEVELCOMPLETEfs)}\nlevelfail {string.Join(" ", LoadXML.LEVELFAILfs)}\n" +
            $"ADMOB_ID {LoadXML.ADMOB_ID} CHARTBOOST_ID {LoadXML.CHARTBOOST_ID} CHARTBOOST_ID2 {LoadXML.CHARTBOOST_ID2}\n" +
            $"AdmobTimer {LoadXML.AdmobTimer} AdmobMaxReq {LoadXML.AdmobMaxReq} promoRequire {LoadXML.promoRequire}\n" +
            $"newgamename {LoadXML.newgamename} exitGame {LoadXML.exitGame}\n" +
            $"promoImage {(LoadXML.promoImage == null ? "none" : "came")} level {Application.loadedLevelName}";
    }
}
