/*
 * Serves test pictures over local HTTP so the scene's downloads hit real files. PictureServer
 * starts the server once for the whole test class and waits until its port accepts connections.
 * The tests then trigger downloads through click commands and compare the texture bytes with the
 * files on disk. Each test also checks that a download the test expects to fail still lifts the
 * cover and keeps the view usable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The picture server's stand-in, Python's own http.server on 127.0.0.1:8081, serving
/// stubs/pictures for the tests of one class.
/// </summary>
public sealed class PictureServer : IDisposable
{
    public readonly string pictures;
    readonly Process server;

    public PictureServer()
    {
        string folder = AppContext.BaseDirectory;
        // Climbs parent folders from the test binaries until one holds stubs/pictures; past the
        // root GetDirectoryName gives null and Path.Combine throws.
        while (!Directory.Exists(Path.Combine(folder, "stubs", "pictures")))
        {
            folder = Path.GetDirectoryName(folder);
        }
        pictures = Path.Combine(folder, "stubs", "pictures");
        ProcessStartInfo start = new ProcessStartInfo("python3") { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (string argument in new[] { "-m", "http.server", "8081", "--bind", "127.0.0.1", "--directory", pictures })
        {
            start.ArgumentList.Add(argument);
        }
        server = Process.Start(start);
        // The empty handlers and the two Begin…ReadLine calls keep reading the server's redirected
        // output, so its logging stays out of the test console.
        server.OutputDataReceived += delegate { };
        server.ErrorDataReceived += delegate { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        // Polls up to 100 times, 100 ms apart (about 10 s), for the port to accept a connection;
        // if it never does, the constructor still returns and the tests fail later.
        for (int i = 0; i < 100; i++)
        {
            try
            {
                new TcpClient("127.0.0.1", 8081).Dispose();
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    public void Dispose()
    {
        // Ends the server after the class's last test.
        server.Kill();
    }
}

/// <summary>
/// IClassFixture gives all tests in this class one shared PictureServer, passed in through the
/// constructor.
/// </summary>
public class PictureTests : SceneTest, IClassFixture<PictureServer>
{
    readonly PictureServer server;

    public PictureTests(PictureServer server)
    {
        this.server = server;
    }

    [Fact]
    public void Picture360LoadsOntoTheSphereAndAFailedDownloadKeepsItAndFreesTheView()
    {
        Transform sphere = Find("Sphere");
        Run("click Sphere Load360Pictures TJEye", "wait 0.1");
        Texture2D texture = sphere.GetComponent<Renderer>().material.mainTexture;
        Assert.Equal(File.ReadAllBytes(Path.Combine(server.pictures, "view", "天津之眼.jpg")), texture.data);
        Assert.False(sphere.Find("Cover").gameObject.activeSelf);
        Assert.True(RaycastShot.instance.isRayShot);
        // Cleared so that the next assertion shows the failed load sets it again.
        RaycastShot.instance.isRayShot = false;
        Run("click Sphere Load360Pictures WaterPark", "wait 0.1");
        Assert.False(sphere.Find("Cover").gameObject.activeSelf);
        Assert.True(RaycastShot.instance.isRayShot);
        // The failed download must leave the earlier texture on the sphere.
        Assert.Same(texture, sphere.GetComponent<Renderer>().material.mainTexture);
    }

    [Fact]
    public void PictureButtonLoadsThePictureOntoThePlaneAndTurnsTheScreenAndAFailedOneLiftsTheCover()
    {
        Transform plane = Find("PicturePlane");
        Run("click PicturePlane OnButtonClick", "wait 0.1");
        Assert.Equal(File.ReadAllBytes(Path.Combine(server.pictures, "12312886551451.jpg")), plane.GetComponent<Renderer>().material.mainTexture.data);
        Assert.False(plane.Find("Cover").gameObject.activeSelf);
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        // Appending view/ to picUrl makes the next download one the test expects to fail; the
        // cover must still be lifted.
        plane.GetComponent<LoadPictures>().picUrl += "view/";
        Run("click PicturePlane OnButtonClick", "wait 0.1");
        Assert.False(plane.Find("Cover").gameObject.activeSelf);
    }
}
