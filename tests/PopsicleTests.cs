/*
 * Checks the popsicle counter on level 2. A collected popsicle is moved and turned onto the item
 * while the item pulses in scale and the count drops. It also checks the Spine animations queued
 * for eating, winning and losing.
 */
using System;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class PopsicleTests : SceneTest
{
    private readonly PopsicleScript popsicles;
    private readonly SkeletonAnimation skeleton;

    public PopsicleTests()
    {
        StartLevel(2); // three popsicles in layer 4
        popsicles = UnityEngine.Object.FindObjectOfType<PopsicleScript>();
        skeleton = popsicles.GetComponent<SkeletonAnimation>();
    }

    [Fact]
    public void CollectedPopsicleFliesToTheItemAndTheCountDrops()
    {
        Assert.Equal("3", popsicles.countPopsicle.text);
        GameObject collected = new GameObject("Collected");
        // A 90 degree turn makes it visible that the move resets the rotation to zero.
        collected.transform.eulerAngles = new Vector3(0, 0, 90);

        popsicles.MovePopsicleFinish(collected);
        float largest = 0;
        // 60 frames let the tweens finish while the largest item scale seen is recorded, since the
        // pulse peaks partway through and ends at 1.
        for (int i = 0; i < 60; i++)
        {
            Example.RunFrames(1);
            largest = Math.Max(largest, popsicles.item.transform.localScale.x);
        }

        Assert.Equal(0f, collected.transform.eulerAngles.z, 4);
        // Positions are compared as strings, so only to Vector3's printed rounding rather than
        // exactly.
        Assert.Equal(popsicles.item.transform.position.ToString(), collected.transform.position.ToString());
        Assert.Equal("eat", skeleton.AnimationName);
        // The eat animation is followed by a queued idle.
        Assert.Equal("idle", skeleton.state.GetCurrent(0).Next.Name);
        Assert.Equal(1.2f, largest, 1);
        Assert.Equal(1f, popsicles.item.transform.localScale.x, 4);
        Assert.Equal("2", popsicles.countPopsicle.text);
    }

    [Fact]
    public void WinOrLoseQueuesNoIdleAndNeitherRestartsThePlayingAnimation()
    {
        popsicles.AnimationWinOrLose(popsicles.gameObject, "win", false);
        Spine.TrackEntry win = skeleton.state.GetCurrent(0);
        Assert.Equal("win", win.Name);
        Assert.Null(win.Next);

        // Asking for the same animation again by either method keeps the same track entry instead
        // of restarting it, and still queues nothing.
        popsicles.AnimationWinOrLose(popsicles.gameObject, "win", true);
        popsicles.AnimationStatePopsicle(popsicles.gameObject, "win", true);
        Assert.Same(win, skeleton.state.GetCurrent(0));
        Assert.Null(win.Next);
    }
}
