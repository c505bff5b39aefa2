// Stand-in for the minimap asset's item: removing it takes its icon off the map.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate)
    {
        print(name + " leaves the minimap");
        Destroy(this);
    }
}
