// The flight selection screen as the game's scene holds it: the GUITextures that selectedBikeData finds by name,
// five flights in three colours (a flight's colours at one spot) in front of the main camera, the two browse arrows,
// and a registered Loading scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SelectScene : IScene
{
    public Dictionary<string, GUITexture> buttons = new Dictionary<string, GUITexture>();
    public List<GameObject> flights = new List<GameObject>();
    public Vector3[] flightPoints = new Vector3[5];

    // levelsUnlocked: the saved LevelsUnlocked; nextLevel: the player came from a level complete and goes on to it
    public SelectScene(int levelsUnlocked, int? nextLevel)
    {
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levelsUnlocked);
        selectedBikeData.cameFromLevelCompeter = nextLevel != null;
        Levelcomplete.nextlevel = nextLevel ?? 0;
        Application.scenes["Loading"] = () => new GameObject("Loading").AddComponent<Loading>();
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        Button("BG", 0f, 0f);
        Button("store", 0.8f, 0.9f);
        Button("fbshare", 0.8f, 0.05f, 160f, 60f);
        Button("f11", 0.05f, 0.05f);
        Button("f12", 0.12f, 0.05f);
        Button("f13", 0.19f, 0.05f);
        Button("flightname", 0.4f, 0.85f);
        Button("flightdetails", 0.72f, 0.55f);
        for (int i = 3; i <= 5; i++) Button("lock" + i, i / 6f - 0.03f, 0.6f);
        for (int i = 3; i <= 9; i += 3) Button("complete" + i, 0.02f, 0.6f + i / 30f);
        new GameObject("flight1btns");
        new GameObject("flight2btns");
        Button("previous", 0.02f, 0.45f, 64f, 64f).gameObject.AddComponent<SelectCar>().step = -1;
        Button("next", 0.93f, 0.45f, 64f, 64f).gameObject.AddComponent<SelectCar>();
        for (int f = 1; f <= 5; f++)
        {
            flightPoints[f - 1] = new Vector3(Screen.width * f / 6f, Screen.height / 2f, 0f);
            Ray ray = camera.ScreenPointToRay(flightPoints[f - 1]);
            for (int c = 1; c <= 3; c++)
            {
                GameObject flight = new GameObject("flight" + f + "." + c), model = new GameObject("flight" + f + c);
                model.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 1.5f);
                model.transform.parent = flight.transform;
                flight.transform.position = ray.origin + ray.direction * 10f;
                flights.Add(flight);
            }
        }
        new GameObject("selectedBikeData").AddComponent<selectedBikeData>();
        Engine.Frame();
    }

    // at a viewport position; selectedBikeData sizes all but the share button and the arrows
    GUITexture Button(string name, float x, float y, float width = 0f, float height = 0f)
    {
        GameObject button = new GameObject(name);
        button.transform.position = new Vector3(x, y, 0f);
        buttons[name] = button.AddComponent<GUITexture>();
        buttons[name].pixelInset = new Rect(0f, 0f, width, height);
        return buttons[name];
    }

    // "X Y" clicks there and runs a frame; "wait S" runs S seconds of frames
    public void Command(string line)
    {
        string[] words = line.Split(' ');
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1]));
            return;
        }
        Input.Press(float.Parse(words[0]), float.Parse(words[1]));
        Engine.Frame();
    }

    public string Layout() =>
        string.Join("\n", buttons.Values.Select(b => $"{b.name} {b.GetScreenRect()}")) + "\n" +
        string.Join("\n", flightPoints.Select((p, i) => $"flight {i + 1} at ({p.x}, {p.y})"));

    public string Show() =>
        "flights " + string.Join(" ", flights.Where(f => f.activeSelf).Select(f => f.name)) + "\n" +
        string.Join(" ", new[] { "f11", "f12", "f13", "flightname", "flightdetails" }.Select(b => $"{b}={buttons[b].texture?.name}")) + "\n" +
        "showing " + string.Join(" ", buttons.Keys.Where(b => (b.StartsWith("lock") || b.StartsWith("complete") || b == "fbshare") && buttons[b].gameObject.activeSelf)) + "\n" +
        $"clickCount {SelectCar.clickCount} selectedbike {selectedBikeData.selectedbike} level {Application.loadedLevelName}";
}
