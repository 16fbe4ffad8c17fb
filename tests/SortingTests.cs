/*
 * Checks that ParticleSortingLayer sets its renderer's sorting layer and order when it starts. It
 * also checks that SortText copies its own sorting fields to the renderer each time its object is
 * enabled.
 */
using UnityEngine;
using Xunit;

public class SortingTests : SceneTest
{
    [Fact]
    public void ParticlesTakeTheirLayerAtStartAndTextAtEveryEnable()
    {
        GameObject particles = new GameObject("Particles");
        particles.AddComponent<ParticleSystem>();
        Renderer particleRenderer = particles.AddComponent<Renderer>();
        particles.AddComponent<ParticleSortingLayer>();
        // Start runs on the first frame, not when the component is added.
        Example.RunFrames(1);
        Assert.Equal("Forground 1", particleRenderer.sortingLayerName + " " + particleRenderer.sortingOrder);

        GameObject label = new GameObject("Label");
        // The object starts inactive so the fields are set before the first enable applies them.
        label.SetActive(false);
        Renderer textRenderer = label.AddComponent<Renderer>();
        SortText sort = label.AddComponent<SortText>();
        sort.sortingLayerName = "UI";
        sort.sortingOrder = 4;
        label.SetActive(true);
        Assert.Equal("UI 4", textRenderer.sortingLayerName + " " + textRenderer.sortingOrder);
        sort.sortingOrder = 7;
        // A fresh enable is what carries the new order of 7 to the renderer.
        label.SetActive(false);
        label.SetActive(true);
        Assert.Equal("UI 7", textRenderer.sortingLayerName + " " + textRenderer.sortingOrder);
    }
}
