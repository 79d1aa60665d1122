/*
 * Runs the config loader against a real HTTP listener on a free loopback port, which serves a
 * config file and its assets from a folder beside the test binaries. The constructor rewrites the
 * config's links to point at that listener. Serve answers the config's path from the config field
 * rather than from disk, so a test can edit that field before ConfigScene.Load to feed the loader
 * changed or broken input. The tests then check the static LoadXML fields and that GameConfig ends
 * up loaded, even when downloads fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// A listener inside the test serves the config server's files, the config pointed at the listener.
public class ConfigTests : SceneTest, IDisposable
{
    readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// The folder's layout mirrors the server's paths, so a request path maps straight onto a file.
    /// </summary>
    readonly string server, folder = Path.Combine(AppContext.BaseDirectory, "games.example");
    /// <summary>
    /// The config field is mutable so that tests can change what the next load receives.
    /// </summary>
    string config;

    public ConfigTests()
    {
        // Port 0 lets the OS pick a free port. The probe is stopped so that HttpListener can bind
        // that same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        server = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        // The file's links name port 8000. Replacing them points the image and exit links at this
        // listener, as exitGame shows in the first test.
        config = File.ReadAllText(Path.Combine(folder, "mg/aeroplaneparking3d.xml")).Replace("http://127.0.0.1:8000/", server);
        listener.Prefixes.Add(server);
        listener.Start();
        // Serve runs on the thread pool for the life of the test and is not awaited.
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            string path = context.Request.Url.AbsolutePath;
            // Any other path is read from the folder. A path with no file behind it gets a 404
            // with no body.
            byte[] body = path == "/mg/aeroplaneparking3d.xml" ? Encoding.UTF8.GetBytes(config) : File.Exists(folder + path) ? File.ReadAllBytes(folder + path) : null;
            if (body == null) context.Response.StatusCode = 404;
            else context.Response.OutputStream.Write(body);
            // Closing the response sends it, so the loader's request completes.
            context.Response.Close();
        }
    }

    /// <summary>
    /// Once the listener is closed it stops listening, which ends the Serve loop.
    /// </summary>
    public void Dispose() => listener.Close();

    [Fact]
    public void ConfigIsReadThroughToGameConfig()
    {
        ConfigScene.Load(server + "mg/aeroplaneparking3d.xml");
        Assert.Equal(new[] { LoadXML.ACTION_Promo, LoadXML.ACTION_Chart }, LoadXML.MENUfs);
        Assert.Equal(new[] { LoadXML.ACTION_Admob }, LoadXML.INGAMEfs);
        Assert.Equal(new[] { LoadXML.ACTION_Promo, LoadXML.ACTION_Admob, LoadXML.ACTION_Rate }, LoadXML.LEVELCOMPLETEfs);
        Assert.Equal(new[] { LoadXML.ACTION_Chart, LoadXML.ACTION_Admob }, LoadXML.LEVELFAILfs);
        Assert.Equal(("admob-app", "chartboost-app", "chartboost-key", 45, 3), (LoadXML.ADMOB_ID, LoadXML.CHARTBOOST_ID, LoadXML.CHARTBOOST_ID2, LoadXML.AdmobTimer, LoadXML.AdmobMaxReq));
        Assert.Equal(("Aeroplane Parking 3D", server + "mg/"), (LoadXML.newgamename, LoadXML.exitGame));
        Assert.NotNull(LoadXML.promoImage);
        Assert.Equal("GameConfig", Application.loadedLevelName);
    }

    [Fact]
    public void NoAdsDataKeepsThePromoImageOut()
    {
        // With this pref set, the promo is marked as required but no image is kept.
        PlayerPrefs.SetString("noadsdata", "true");
        ConfigScene.Load(server + "mg/aeroplaneparking3d.xml");
        Assert.True(LoadXML.promoRequire);
        Assert.Null(LoadXML.promoImage);
        Assert.Equal("GameConfig", Application.loadedLevelName);
    }

    [Fact]
    public void DownloadErrorsStillLoadGameConfig()
    {
        ConfigScene.Load(server + "mg/missing.xml");
        Assert.Empty(LoadXML.MENUfs);
        Assert.Equal("GameConfig", Application.loadedLevelName);

        // EmptyScene between loads resets the loaded level, so each GameConfig check reflects only
        // that load.
        config = config.Replace("promo.png", "missing.png");
        EmptyScene();
        ConfigScene.Load(server + "mg/aeroplaneparking3d.xml");
        Assert.Null(LoadXML.promoImage);
        Assert.Equal("GameConfig", Application.loadedLevelName);

        // The closing tag lacks its '>', so the body is not well-formed XML.
        config = "<html>a page that is no config</html";
        EmptyScene();
        ConfigScene.Load(server + "mg/aeroplaneparking3d.xml");
        Assert.Equal("GameConfig", Application.loadedLevelName);
    }

    [Fact]
    public void ShowinOfOneCharacterAddsNothing()
    {
        // Every showin attribute becomes one character long. None of the four lists gets an entry
        // and the promo is not required, while the other settings are still read.
        config = Regex.Replace(config, "showin=\"[^\"]*\"", "showin=\"_\"");
        ConfigScene.Load(server + "mg/aeroplaneparking3d.xml");
        Assert.Empty(LoadXML.MENUfs.Concat(LoadXML.INGAMEfs).Concat(LoadXML.LEVELCOMPLETEfs).Concat(LoadXML.LEVELFAILfs));
        Assert.False(LoadXML.promoRequire);
        Assert.Equal(45, LoadXML.AdmobTimer); // the rest still read
    }
}
