/*
 * Instantiates one map item per world under mapParent in reverse world order, so the last world
 * becomes the first child, and gives each a minimum height equal to its world's height.
 * GetStageHolder returns their stage holders in that same order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mercury;

public class MapBuilder : MonoBehaviour 
{
    public List<MapItem> MapItems;
    public RectTransform mapParent;
    
    public void Init()
    {
        MapItems = new List<MapItem>();
        World[] worlds = World.GetAll();

        for (int i = worlds.Length - 1; i >= 0; i--)
        {
            GameObject mapItemObj = Instantiate(worlds[i].Prefab);
            mapItemObj.transform.SetParent(mapParent);

            var mapItem = mapItemObj.GetComponent<MapItem>();
            MapItems.Add(mapItem);

            mapItem.SetData(worlds[i].Height);
        }
    }

    public List<StagesHolder> GetStageHolder()
    {
        var retVal = new List<StagesHolder>();

        foreach (var mapItem in this.MapItems)
        {
            retVal.Add(mapItem.holder);
        }

        return retVal;
    }
}
