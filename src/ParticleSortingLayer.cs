/*
 * Moves this particle system's renderer onto a named sorting layer and order at start, so
 * particles draw correctly among 2D sprites.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {

    public string sortingLayerName = "Forground";
    public int sortingOrder=1;
    public float time=1f;
    // Use this for initialization
    void Start () {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
}
