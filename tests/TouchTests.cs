/*
 * Feeds single touches in one frame at a time. It checks that the game controller selects the
 * touched tile until the touch ends or is cancelled. It also checks that the touch handler passes
 * each phase, with the hit object and world position, to its receiver only when that object is on
 * the touch mask.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TouchTests : SceneTest
{
    private readonly List<string> inputs = new List<string>();

    /// <summary>
    /// Records each input as state, object name and position, so whole sequences can be compared.
    /// </summary>
    private class Receiver : IGameInputControl
    {
        public List<string> inputs;
        public void UpdateInput(Vector2 position, GameObject obj, GameEnum.InputState state) { inputs.Add(state + " " + obj.name + " " + position); }
    }

    public TouchTests()
    {
        StartLevel(1);
    }

    // The camera maps screen (320, 480) to the tile at the world's origin.
    private static void Touch(float x, float y, TouchPhase phase)
    {
        // The touch lasts exactly one frame and is cleared after it, so each call is one event.
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Example.RunFrames(1);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void TouchOnTheTileIsSelectedUntilLetGo()
    {
        GamePlayController controller = Singleton<GamePlayController>.Instance;
        // Set beforehand so the test can see a began touch clear it.
        controller.isCheckColorGrid = true;
        Touch(320, 480, TouchPhase.Began);
        Assert.Equal("Tile", controller.selectedObject.name);
        Assert.False(controller.isCheckColorGrid);
        // Letting go a few pixels away from the start still clears the selection.
        Touch(330, 490, TouchPhase.Ended);
        Assert.Null(controller.selectedObject);
        Touch(320, 480, TouchPhase.Began);
        Touch(320, 480, TouchPhase.Canceled);
        Assert.Null(controller.selectedObject);
    }

    [Fact]
    public void EachPhaseIsSentOnlyForATileOnTheMask()
    {
        Object.FindObjectOfType<TouchInputHandler>().inputReceiver = new Receiver { inputs = inputs };
        // Screen y 528 is 48 pixels above the origin's 480 and lands at world y 0.5, still on the
        // tile.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary, TouchPhase.Ended, TouchPhase.Canceled })
            Touch(320, 528, phase);
        // Moved and Stationary both arrive as MOVE.
        Assert.Equal(new[] { "BEGIN Tile (0.0, 0.5)", "MOVE Tile (0.0, 0.5)", "MOVE Tile (0.0, 0.5)", "END Tile (0.0, 0.5)", "CANCEL Tile (0.0, 0.5)" }, inputs);

        inputs.Clear();
        // At the same scale of 96 pixels per unit, (32, 96) maps to (-3, -4): (32 - 320) / 96 and
        // (96 - 480) / 96. The latest touch position is kept even though nothing is sent.
        Touch(32, 96, TouchPhase.Began);
        Assert.Equal("(-3.0, -4.0)", TouchInputHandler.GetLatestTouchPosition().ToString());
        // Moving the tile's collider to layer 0 takes it off the mask, so the touch at the origin
        // sends nothing and the latest position becomes (0, 0).
        GameObject.FindObjectOfType<BoxCollider2D>().gameObject.layer = 0;
        Touch(320, 480, TouchPhase.Began);
        Assert.Empty(inputs);
        Assert.Equal("(0.0, 0.0)", TouchInputHandler.GetLatestTouchPosition().ToString());
    }
}
