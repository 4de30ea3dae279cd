// Small working replacement of the object-pool extension methods that the scripts call (outside
// code, not part of Unity), written from their call sites. A pool keeps a prefab's recycled
// instances inactive for reuse; an object that did not come from a pool is destroyed on Recycle.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);
    static readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

    public static void CreatePool(this GameObject prefab)
    {
        Forget();
        if (!pools.ContainsKey(prefab)) pools[prefab] = new List<GameObject>();
    }
    public static void CreatePool<T>(this T prefab) where T : Component { prefab.gameObject.CreatePool(); }

    public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
    {
        Forget();
        List<GameObject> pool;
        GameObject obj;
        if (pools.TryGetValue(prefab, out pool))
        {
            pool.RemoveAll(g => g == null);
            if (pool.Count > 0)
            {
                obj = pool[0];
                pool.RemoveAt(0);
                obj.transform.position = position;
                obj.transform.rotation = rotation;
            }
            else obj = Object.Instantiate(prefab, position, rotation);
            spawned[obj] = prefab;
        }
        else obj = Object.Instantiate(prefab, position, rotation);
        obj.SetActive(true);
        return obj;
    }
    public static GameObject Spawn(this GameObject prefab, Vector3 position)
    {
        return prefab.Spawn(position, prefab.transform.rotation);
    }
    public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        GameObject obj = prefab.gameObject.Spawn(position, rotation);
        return (T)obj.GetComponent(prefab.GetType());
    }
    public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
    {
        return prefab.Spawn(position, prefab.transform.rotation);
    }

    public static void Recycle(this GameObject obj)
    {
        Forget();
        GameObject prefab;
        if (spawned.TryGetValue(obj, out prefab))
        {
            spawned.Remove(obj);
            obj.SetActive(false);
            pools[prefab].Add(obj);
        }
        else Object.Destroy(obj);
    }
    public static void Recycle<T>(this T obj) where T : Component { obj.gameObject.Recycle(); }

    /// <summary>Destroys the prefab's instances waiting in its pool.</summary>
    public static void DestroyPooled(this GameObject prefab)
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(prefab, out pool)) return;
        foreach (GameObject g in pool) Object.Destroy(g);
        pool.Clear();
    }
    public static void DestroyPooled<T>(this T prefab) where T : Component { prefab.gameObject.DestroyPooled(); }

    /// <summary>Destroys the prefab's pooled and spawned instances.</summary>
    public static void DestroyAll(this GameObject prefab)
    {
        prefab.DestroyPooled();
        foreach (KeyValuePair<GameObject, GameObject> pair in new List<KeyValuePair<GameObject, GameObject>>(spawned))
            if (ReferenceEquals(pair.Value, prefab))
            {
                spawned.Remove(pair.Key);
                Object.Destroy(pair.Key);
            }
    }
    public static void DestroyAll<T>(this T prefab) where T : Component { prefab.gameObject.DestroyAll(); }

    /// <summary>Drops the pools of prefabs that are gone, such as after a scene load or an engine reset.</summary>
    static void Forget()
    {
        foreach (GameObject prefab in new List<GameObject>(pools.Keys))
            if (prefab == null) pools.Remove(prefab);
        foreach (GameObject obj in new List<GameObject>(spawned.Keys))
            if (obj == null) spawned.Remove(obj);
    }
}
