// A small working replacement for the object-pooling plug-in (not its code), written from
// this project's calls: the scene gives it its prefabs; InstantiateAPS reuses an inactive
// copy of the prefab of that name or makes one; DestroyAPS puts a copy back.
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem1 : MonoBehaviour
{
    public static PoolingSystem1 Instance;
    public GameObject[] prefabs;
    readonly List<KeyValuePair<string, GameObject>> pool = new List<KeyValuePair<string, GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    public GameObject InstantiateAPS(string itemName, Vector3 position, Quaternion rotation)
    {
        GameObject obj = pool.Find(p => p.Key == itemName && p.Value && !p.Value.activeSelf).Value;
        if (!obj)
        {
            GameObject prefab = System.Array.Find(prefabs, p => p.name == itemName);
            if (!prefab)
            {
                Debug.LogError("PoolingSystem1: no prefab named " + itemName);
                return null;
            }
            obj = Instantiate(prefab);
            pool.Add(new KeyValuePair<string, GameObject>(itemName, obj));
        }
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }
}

public static class PoolingSystemExtensions
{
    public static void DestroyAPS(this GameObject obj)
    {
        obj.SetActive(false);
    }
}
