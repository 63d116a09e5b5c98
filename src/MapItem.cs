/*
 * SetData sets the map section's minimum layout height and caches its child StagesHolder.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LayoutElement))]
public class MapItem : MonoBehaviour
{
    public float spriteHeight;
    public StagesHolder holder;

    public void SetData(float spriteHeight)
    {
        this.GetComponent<LayoutElement>().minHeight = spriteHeight;

        holder = this.GetComponentInChildren<StagesHolder>();
    }
}
