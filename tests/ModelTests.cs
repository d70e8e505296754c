/*
 * Places a card's content, then steps time and checks how the model animates, where it sits on
 * screen and how it follows the mouse. Screen positions come from the camera tagged Player, and
 * time advances through wait commands or single Engine.Frame calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModelTests : SceneTest
{
    static Camera Camera()
    {
        return GameObject.FindWithTag("Player").GetComponent<Camera>();
    }

    [Fact]
    public void GuideGrowsThenIdlesThenSpeaksWhileTheCanvasAudioPlaysPinnedToPixel200()
    {
        Transform guide = Place(Guide, "model");
        Animator animator = guide.GetComponent<Animator>();
        // After 0.75 s the guide is part-way grown, with x scale between 0.2 and 0.3; after 3.75 s
        // in all it has reached 0.5.
        Run("wait 0.75");
        Assert.InRange(guide.localScale.x, 0.2f, 0.3f);
        Run("wait 3");
        Assert.Equal(Vector3.one * 0.5f, guide.localScale);
        Assert.InRange((int)animator.parameterValues["IdleCon"], 1, 3);
        Assert.False((bool)animator.parameterValues["IsSpeak"]);
        Vector3 screen = Camera().WorldToScreenPoint(guide.position);
        // Rounded to whole pixels, the guide's screen point must be (200, 200).
        Assert.Equal((200, 200), ((int)System.Math.Round(screen.x), (int)System.Math.Round(screen.y)));
        Run("click Canvas Play", "wait 0.1");
        Assert.True((bool)animator.parameterValues["IsSpeak"]);
        SkinnedMeshRenderer mouth = guide.Find("Object013").GetComponent<SkinnedMeshRenderer>();
        // Steps ten frames and keeps the mouth material seen after each; more than one distinct
        // material means the mouth moves while the audio plays.
        Assert.True(Enumerable.Range(0, 10).Select(i => { Engine.Frame(); return mouth.material; }).Distinct().Count() > 1);
        // Stopping and playing again must set IsSpeak once more.
        Run("click Canvas Stop", "wait 0.1", "click Canvas Play", "wait 0.1");
        Assert.True((bool)animator.parameterValues["IsSpeak"]);
    }

    [Fact]
    public void DisabledGuideGetsTheClosedMouthAndGrowsAgainWhenEnabled()
    {
        Transform guide = Place(Guide, "model");
        Run("click Canvas Play", "wait 2");
        guide.gameObject.SetActive(false);
        Assert.Equal("zui0", guide.Find("Object013").GetComponent<SkinnedMeshRenderer>().material.name);
        guide.gameObject.SetActive(true);
        Run("wait 0.1");
        // Reactivating the guide must restart its growth from a small scale.
        Assert.True(guide.localScale.x < 0.1f);
    }

    [Fact]
    public void PressedModelFollowsTheMouseUntilReleased()
    {
        Transform model = Place(Model, "model");
        Vector3 start = Camera().WorldToScreenPoint(model.position);
        // The mouse moves from (640, 400) to (700, 450) while the model is pressed, so the model's
        // screen point should shift by 60 and 50 pixels at unchanged depth, within two decimal
        // places.
        Run("mouse 640 400", "press " + Model + "model", "mouse 700 450", "wait 0.1");
        Vector3 moved = Camera().WorldToScreenPoint(model.position);
        Assert.Equal(60, moved.x - start.x, 2);
        Assert.Equal(50, moved.y - start.y, 2);
        Assert.Equal(start.z, moved.z, 2);
        Run("release", "mouse 0 0", "wait 0.1");
        // After release, moving the mouse to (0, 0) must leave the model where it was.
        Assert.Equal(moved, Camera().WorldToScreenPoint(model.position));
    }
}
