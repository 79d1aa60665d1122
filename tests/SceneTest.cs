using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's and the game's state is static: each test starts on an empty scene, with no prefs and no config.
public abstract class SceneTest
{
    protected SceneTest()
    {
        EmptyScene();
        PlayerPrefs.DeleteAll();
        selectedBikeData.selectedbike = null;
        LoadXML.MENUfs.Clear();
        LoadXML.INGAMEfs.Clear();
        LoadXML.LEVELCOMPLETEfs.Clear();
        LoadXML.LEVELFAILfs.Clear();
        LoadXML.promoImage = null;
        LoadXML.promoRequire = false;
    }

    // Unity loads a level at the end of a frame
    protected static void EmptyScene()
    {
        // An empty name leaves loadedLevelName as "", which tests check for.
        Application.LoadLevel("");
        Engine.Frame();
    }
}
