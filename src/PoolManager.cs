using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object pool shared by every scene. Pools are keyed by name, so callers rename their clones to the
/// prefab's name before pushing them back. Menu and SVStore clear it before each scene load.
/// </summary>
public class PoolManager
{
    private static PoolManager instance;
    public static PoolManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PoolManager();
            }
            return instance;
        }
    }

    //对象池
    private Dictionary<string, List<GameObject>> poolDataDic = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// Returns a pooled object kept under prefab.name, made active, or else a new copy of the prefab.
    /// </summary>
    public GameObject GetObj(GameObject prefab)
    {
        GameObject obj = null;
        if (poolDataDic.ContainsKey(prefab.name) && poolDataDic[prefab.name].Count > 0)
        {
            obj = poolDataDic[prefab.name][0];
            poolDataDic[prefab.name].RemoveAt(0);
        }
        if (obj == null)
        {
            obj = GameObject.Instantiate(prefab);
        }
        else
        {
            obj.SetActive(true);
        }
        return obj;
    }

    /// <summary>
    /// Hides the object and keeps it under its own name.
    /// </summary>
    public void Pushobj(GameObject obj)
    {
        obj.SetActive(false);
        if (!poolDataDic.ContainsKey(obj.name))
        {
            poolDataDic.Add(obj.name, new List<GameObject>());
        }
        poolDataDic[obj.name].Add(obj);
    }

    //清空对象池
    public void Clear()
    {
        poolDataDic.Clear();
    }
}
