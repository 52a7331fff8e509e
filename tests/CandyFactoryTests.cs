/*
 * Checks the game's scripts end to end: each test issues Program.Run commands or direct mouse
 * messages and frames, then asserts positions, rotations, parents, scales, components, and sound
 * and particle state. The scene, the frame host and the cursor are static and shared, which is why
 * tests run one at a time; parallel tests would build and step one another's objects. Waits
 * advance in 1/60 s frames, so positions are compared within a tolerance.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs on the example's scene, made anew, driven by its commands: mouse messages and frames.
public class CandyFactoryTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor gives every test its own
    /// scene.
    /// </summary>
    public CandyFactoryTests() => Program.MakeScene();

    private static Transform T(string name) => GameObject.Find(name).transform;

    private static void At(string name, float x, float y, float within = 0.05f)
    {
        Assert.Equal(x, T(name).position.x, within);
        Assert.Equal(y, T(name).position.y, within);
    }

    [Fact]
    public void Scene2_IngredientsPourIntoThePot()
    {
        Program.Run("drag Water -1 2");
        Assert.True(Cursor.visible);
        Program.Run("drag Honey -1 2");
        Assert.Equal(0, GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder);
        At("Indicator1", -1.269f, 3.116f);
        Program.Run("drag Sugar -1 2");
        Program.Run("wait 1.5");
        At("Indicator", 12.53f, -1.817f);
        At("Indicator1", 8.53f, 2.82f);
        foreach (var name in new[] { "Water", "Honey", "Sugar" })
        {
            Assert.Equal(90f, T(name).eulerAngles.z, 0.01f);
            Assert.Null(T(name).GetComponent<Drag>());
        }
    }

    [Fact]
    public void Scene6_WaterAndBubbleMixPour()
    {
        Program.Run("drag Water_2 -3 1");
        Program.Run("drag Bubble 2 2");
        Program.Run("wait 1.5");
        At("Indicator", -8.53f, -1.136f);
        At("Indicator2", -8.53f, -1.136f);
        Assert.Equal("botle2", GameObject.Find("Bubble").GetComponent<tk2dSprite>().spriteName);
        Assert.Equal(90f, T("Water_2").eulerAngles.z, 0.01f);
        Assert.Equal(90f, T("Bubble").eulerAngles.z, 0.01f);
        Assert.Null(T("Bubble").GetComponent<Drag>());
    }

    [Fact]
    public void Scene8_EachBoxBringsTheNextAndTheLastDrivesTheVanOff()
    {
        // Each wait 0.6 is 36 frames, after which the next box must sit where Box started while
        // the van has not moved.
        Program.Run("drag Box -0.5 1");
        for (int i = 1; i <= 7; i++)
        {
            Program.Run("wait 0.6");
            At("Box" + i, -0.915f, -0.867f);
            At("Indicator2", 7.245f, 0.583f);
            At("Van", 0f, 0f);
            Program.Run($"drag Box{i} -0.5 1");
        }
        Program.Run("wait 3");
        At("Van", 6.8f, 0f);
        // Loaded boxes are checked as the van's final x of 6.8 plus a fixed offset, since a child
        // keeps its offset from its parent.
        At("Box", 6.8f - 1.184f, 0.731f);
        At("Box7", 6.8f + 0.026f, 0.995f);
        Assert.Same(T("Van"), T("Box3").parent);
        Assert.Equal(0.6f, T("Box3").localScale.x);
        Assert.Equal(0.8f, T("Box6").localScale.x);
        At("Door", -0.538f, 0f);
        // The expected -1100 is checked to within a degree, which works only because the angle is
        // never wrapped into 0 to 360.
        Assert.Equal(-500f * 2.2f, T("Wheel2").eulerAngles.z, 1f); // still turning at 500 degrees a second
        At("Replay", 2.239f, 0.8f);
        At("Rate_Us", 2.87f, -0.722f);
        At("More", 3.57f, -2.207f);
        foreach (var name in new[] { "Star_Particle", "Bubble_Particle", "Candy_Particle" })
            Assert.True(GameObject.Find(name).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(GameObject.Find("Van_Sound").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("InVan_Sound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1f, GameObject.Find("Bg_Sound").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void DragEvents_RaisedOnPressMoveAndRelease_WithTheCursorHiddenBetween()
    {
        var drag = GameObject.Find("Water").GetComponent<Drag>();
        string seen = "";
        // Each handler records whether the cursor was visible when it fired; the expected string
        // means the press hides the cursor and the release shows it again.
        drag.ActionDownEvent += () => seen += Cursor.visible ? "down+" : "down-";
        drag.ActionMoveEvent += () => seen += " move";
        drag.ActionUpEvent += () => seen += Cursor.visible ? " up+" : " up-";
        Program.Run("drag Water 3 3");
        Assert.Equal("down- move up+", seen);

        // A second object named Sugar, carrying Drag1 and driven by direct messages, must stay at
        // x 0 despite the drag to (2, 2), and its release must put Indicator1's order back from 7
        // to 0.
        var sugar = new GameObject("Sugar");
        var drag1 = sugar.AddComponent<Drag1>();
        drag1.ActionDownEvent += () => seen = "down";
        drag1.ActionUpEvent += () => seen += " up";
        GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 7;
        sugar.SendMessage("OnMouseDown");
        Assert.False(Cursor.visible);
        Input.mousePosition = new Vector2(2f, 2f);
        sugar.SendMessage("OnMouseDrag");
        sugar.SendMessage("OnMouseUp");
        Assert.Equal("down up", seen);
        Assert.True(Cursor.visible);
        Assert.Equal(0f, sugar.transform.position.x);
        Assert.Equal(0, GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder);
    }

    [Fact]
    public void GlidingObjects_AreHalfwayAtHalfTheirTimeAndStartOver()
    {
        // After 60 frames Move_Box and MovingPacked are halfway along their four units,
        // MovingObject a tenth, MovingObject1 a third, and MovingObject2 already at pointB.
        Program.Run("wait 1");
        At("Move_Box", 2f, -4f);
        At("MovingPacked", 2f, -8f);
        At("MovingObject", 0.4f, -5f);
        At("MovingObject1", 1.333f, -6f);
        At("MovingObject2", 4f, -7f);
        // At 3.5 s in all, Move_Box at x 3 is three quarters along, as a fresh two-second run 1.5
        // s old would be.
        Program.Run("wait 2.5");
        At("Move_Box", 3f, -4f, 0.15f);
        At("MovingObject1", 0.667f, -6f, 0.15f);
        At("MovingObject2", 2f, -7f, 0.15f);
    }

    [Fact]
    public void GameManager_IsOneSharedStateWithItsStartingValues()
    {
        // Instance must give the same object each time, and a write through it must show on the
        // next read.
        var state = GameManager.Instance;
        Assert.Same(state, GameManager.Instance);
        Assert.Equal(1, state.Select_One);
        Assert.Equal(20, state.Counter_Pack);
        Assert.Equal(60f, state.TimeObject);
        state.Box_Delivered = 3;
        Assert.Equal(3, GameManager.Instance.Box_Delivered);
    }

    [Theory]
    [InlineData("Water", 0.70f, 2f)]
    [InlineData("Honey", -1f, 1.13f)]
    [InlineData("Water_2", -1.73f, 1f)]
    [InlineData("Bubble", 2f, 2.99f)]
    [InlineData("Box", 0.49f, 1f)]
    public void DroppedJustOutsideItsZone_NothingHappensAndItStaysDraggable(string name, float x, float y)
    {
        // Invariant formatting writes 0.70f as 0.7 with a dot, which Program parses in any
        // culture.
        Program.Run(FormattableString.Invariant($"drag {name} {x} {y}"));
        Program.Run("wait 1.5");
        At(name, x, y);
        Assert.Equal(0f, T(name).eulerAngles.z);
        Assert.Null(T(name).parent);
        Assert.NotNull(T(name).GetComponent<Drag>());
    }

    [Fact]
    public void ADroppedIngredientCannotBeDroppedTwice()
    {
        // After the pour the Water object has no Drag left, so this second drag changes nothing.
        Program.Run("drag Water -1 2");
        Program.Run("wait 1.5");
        Program.Run("drag Water 5 5");
        At("Water", -1f, 2f);
        Assert.Equal(90f, T("Water").eulerAngles.z, 0.01f);
    }

    [Fact]
    public void PressingHoney_StopsItsPulseAndBringsIndicator1Forward_UntilReleased()
    {
        var honey = GameObject.Find("Honey");
        // Starts a half-second ping-pong pulse and lets it run a quarter second, so the press
        // comes mid-pulse; the unchanged scale a quarter second later shows the press stopped it.
        iTween.ScaleTo(honey, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 0f), "time", 0.5f, "looptype", "pingpong"));
        Program.Run("wait 0.25");
        Input.mousePosition = honey.transform.position;
        honey.SendMessage("OnMouseDown");
        var scale = honey.transform.localScale;
        Program.Run("wait 0.25");
        Assert.Equal(scale.x, honey.transform.localScale.x);
        Assert.Equal(7, GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder);
        Assert.Equal(0.85f, T("Indicator1").localScale.x, 0.01f); // halfway to 0.7
        honey.SendMessage("OnMouseUp");
        Assert.Equal(0, GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder);
    }
}
