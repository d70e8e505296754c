/*
 * Drives the scene with host commands through SceneTest.Run and then checks, by object name, which
 * buttons are active and where a card's model lands. The commands used are load, found, wait,
 * lost, click and unload. A card's content comes from the bundle file that Bundle writes into the
 * test's data folder, and InfoManager.instance is the registry the tests inspect between commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTests : SceneTest
{
    /// <summary>
    /// GameObject.Find returns only active objects, as SceneTest.Find notes, so a hidden button
    /// counts as not shown.
    /// </summary>
    static bool Shown(string button)
    {
        return GameObject.Find(button) != null;
    }

    [Fact]
    public void FoundCardGetsItsBundleModelHalfASecondLaterAtTheCardPoseAndScale()
    {
        // Bundle writes one line per asset, prefixed with the uid, so the placed model is looked
        // up as Model + "model".
        Bundle(Model, "model", "audio");
        Run("load " + Model + " 250");
        Assert.True(Shown("UILoading2"));
        // The waits bracket the placement delay: no model after 0.4 s, a model after 0.6 s in all.
        Run("found " + Model, "wait 0.4");
        Assert.Null(Find(Model + "model"));
        Run("wait 0.2");
        Transform model = Find(Model + "model");
        Assert.Same(Find("ImageTarget " + Model), model.parent);
        Assert.Equal(new Vector3(0, 0.25f, 0), model.localPosition);
        Assert.Equal(new Vector3(-103, 0, 179), model.localEulerAngles);
        Assert.Equal(Vector3.one * 0.5f, model.localScale);
        Assert.NotNull(model.GetComponent<OtherModel>());
        Assert.True(Shown("audioBtn"));
        Assert.False(Shown("VideoBtn"));
    }

    [Fact]
    public void FlaggedCardGetsTheGuideAtZeroScaleAndItsOwnButtonsWhenAnotherCardFollows()
    {
        Bundle(Guide, "model");
        Bundle(Model, "model", "audio");
        Run("load " + Guide + " 500", "load " + Model + " 500", "found " + Guide, "wait 0.1", "found " + Model);
        // Steps at most 50 frames until JXW appears, so a missing guide fails at the next
        // assertion instead of looping forever.
        for (int i = 0; i < 50 && Find("JXW") == null; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(Vector3.zero, Find("JXW").localScale);
        Assert.Equal(new Vector3(-90, 180, 0), Find("JXW").localEulerAngles);
        Assert.Null(Find(Guide + "model"));
        Assert.True(Shown("VideoBtn"));
        Assert.False(Shown("audioBtn"));
    }

    [Fact]
    public void CardFoundBeforeItsBundleLoadsItWhenItAppearsThenPlacesAndSnapsBack()
    {
        // No bundle file exists yet, so this found registers nothing in ABInfo.
        Run("load " + Model + " 500", "found " + Model, "wait 1");
        Assert.Empty(InfoManager.instance.ABInfo);
        Bundle(Model, "model");
        // Once the file is written, the next found loads the bundle but does not yet place a
        // model; the found after that does.
        Run("found " + Model, "wait 1");
        Assert.True(InfoManager.instance.ABInfo.ContainsKey(Model));
        Assert.Null(Find(Model + "model"));
        Run("found " + Model, "wait 1");
        Transform model = Find(Model + "model");
        // Moving the model away and finding the card again must bring it back to the origin
        // without adding a second child.
        model.localPosition = new Vector3(1, 2, 3);
        Run("found " + Model, "wait 1");
        Assert.Equal(Vector3.zero, model.localPosition);
        Assert.Equal(1, Find("ImageTarget " + Model).childCount);
        Assert.False(Shown("audioBtn"));
    }

    [Fact]
    public void LostCardHidesBothButtonsEvenWithinTheDelayAndStopsTheCanvasAudioAndUnloadIsLogged()
    {
        Place(Guide, "model", "audio");
        Run("click Canvas Play");
        Assert.True(Shown("VideoBtn") && Shown("audioBtn"));
        Run("lost " + Guide);
        Assert.False(Shown("VideoBtn") || Shown("audioBtn"));
        Assert.False(GameObject.Find("Canvas").GetComponent<AudioSource>().isPlaying);
        // Found and then lost within 0.2 s; the 0.5 s wait covers the placement delay, which must
        // not bring the buttons back.
        Run("found " + Guide, "wait 0.2", "lost " + Guide, "wait 0.5");
        Assert.False(Shown("VideoBtn") || Shown("audioBtn"));
        // Run returns all output so far, so EndsWith checks only the line that unload printed
        // last.
        Assert.EndsWith("Unload target (True): 1 (" + Guide + ")  -> ImageTracker (EasyAR.ImageTrackerBaseBehaviour)\n", Run("unload " + Guide));
    }

    [Fact]
    public void RegistryKeepsOneInstanceAndAnswersNullForAnUnknownUid()
    {
        InfoManager first = InfoManager.instance;
        Bundle(Model, "model", "audio");
        Run("load " + Model + " 500");
        // A second InfoManager must leave instance pointing at the first, with exactly one root
        // object of that name.
        new GameObject("InfoManager").AddComponent<InfoManager>();
        Assert.Same(first, InfoManager.instance);
        Assert.Single(Engine.Roots, g => g.name == "InfoManager");
        Assert.Equal(Model + "model", first.GetModel(Model).name);
        Assert.Equal(Model + "audio", first.GetAudio(Model).name);
        // Guide was never loaded in this test, so every lookup for it gives null.
        Assert.Null(first.GetModel(Guide));
        Assert.Null(first.GetAudio(Guide));
        Assert.Null(first.GetVideo(Guide));
        Assert.Null(first.UserID);
    }
}
