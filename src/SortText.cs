/*
 * Applies the configured sorting layer and order to this object's renderer on every enable,
 * caching the renderer after the first lookup.
 */
using UnityEngine;

public class SortText : MonoBehaviour {

    public string sortingLayerName = string.Empty;
    public int sortingOrder = 0;
 
    private Renderer m_render = null;
 
    void OnEnable() {
        if (m_render == null)
        {
            m_render = GetComponent<Renderer>();
        }
         
        m_render.sortingLayerName = sortingLayerName;
        m_render.sortingOrder = sortingOrder;
    }
 
}
