/*
 * Clicks tour buttons and frame handlers on TourPoints and checks where the Frame object lands,
 * what the arrow labels and the PointName text read, and which arrows are active. Labels gathers
 * the two arrow captions, and Find returns null for an object that is inactive or absent.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TourTests : SceneTest
{
    /// <summary>
    /// Reads the TextMesh on the first child of each arrow as (back, next); this throws if either
    /// arrow is inactive, since Find then returns null.
    /// </summary>
    static (string, string) Labels()
    {
        Transform tour = Find("TourPoints");
        return (tour.Find("LastButton").GetChild(0).GetComponent<TextMesh>().text, tour.Find("NextButton").GetChild(0).GetComponent<TextMesh>().text);
    }

    [Fact]
    public void RouteButtonPutsTheFrameOnItsFirstSightWithBothNeighboursOnTheArrows()
    {
        // A route button moves the Frame onto the route's first sight and labels both arrows with
        // its neighbours.
        Run("click TourPoints OnButtonItalyClick");
        Assert.Equal(new Vector3(0.297f, -0.023f, 1.172f), Find("Frame").position);
        Assert.Equal(Vector3.zero, Find("Frame").eulerAngles);
        Assert.Equal(("意大利兵营", "威尼斯广场"), Labels());
        Assert.Equal("马可波罗广场", Find("PointName").GetComponent<Text>().text);
        Assert.NotNull(Find("LastButton"));
    }

    [Fact]
    public void JumpsWrapAroundAtBothEndsAndStepInside()
    {
        // A jump takes an index; the labels then show the neighbours of the sight it lands on.
        Run("click TourPoints OnAncCultureNextPointJump 4");
        Assert.Equal(("泥人张", "古文化街北门"), Labels());
        Assert.Equal(new Vector3(1.5f, 0.27f, 1.62f), Find("Frame").position);
        Assert.Equal(new Vector3(0, 45, 0), Find("Frame").eulerAngles);
        Run("click TourPoints OnTJSquareLastPointJump 0");
        Assert.Equal(("天津站", "解放桥"), Labels());
        Run("click TourPoints OnFiveAvenueNextPointJump 2");
        Assert.Equal(("民园广场", "睦南公园"), Labels());
        Assert.Equal(new Vector3(0.41f, -0.64f, 1.74f), Find("Frame").position);
    }

    [Fact]
    public void TyneRouteHasNoFrameOnItsFirstSightAndNoBackArrow()
    {
        // On this route the first sight has no Frame and no back arrow, but the next arrow is
        // labelled.
        Run("click TourPoints OnButtonTyneClick");
        Assert.Null(Find("Frame"));
        Assert.Null(Find("LastButton"));
        Assert.Equal("解放北园", Labels().Item2);
        Run("click TourPoints OnTyneNextPointJump 1");
        Assert.Equal(new Vector3(0.353f, 0.802f, -0.08f), Find("Frame").position);
        Assert.Equal("安立甘教堂", Labels().Item2);
    }

    [Fact]
    public void SingleSightButtonsHideTheArrowsAndUseTheirOwnPose()
    {
        // A single-sight button hides the next arrow and sets its own Frame pose and name.
        Run("click TourPoints OnButtonSkyTowerClick");
        Assert.Null(Find("NextButton"));
        Assert.Equal(new Vector3(-0.28f, -0.01f, 2.18f), Find("Frame").position);
        Assert.Equal("天塔", Find("PointName").GetComponent<Text>().text);
        Run("click TourPoints OnButtonNSClick");
        Assert.Null(Find("Frame"));
    }

    [Fact]
    public void FrameClicksReturnTheSightKeysWithOtherSightsNumberedFromSix()
    {
        // Run returns all output, so the expected text is one line per click, with "null" printed
        // for other-sights frame 8.
        Assert.Equal("yzyresidence\njfbpark\ntjeye\nnull\nceleteahouse\n", Run(
            "click TourPoints OnItalyFramesClick 2",
            "click TourPoints OnFrameTyneFramesClick 1",
            "click TourPoints OnOtherPointsFramesClick 6",
            "click TourPoints OnOtherPointsFramesClick 8",
            "click TourPoints OnOtherPointsFramesClick 13"));
    }
}
