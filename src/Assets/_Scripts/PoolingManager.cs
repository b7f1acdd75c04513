/*
 * Pools GameObjects by source prefab behind static calls that route to a single manager instance
 * set in Awake, so that Awake must run before any Create, Recycle or _NUKE. Create reuses an
 * inactive instance of the same prefab or instantiates a new one, tags it with PooledObject and
 * parents it under the manager. Recycle deactivates tagged objects for reuse and destroys untagged
 * ones. _NUKE destroys every pooled instance and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PooledObject : MonoBehaviour
{
    /// <summary>
    /// True while handed out; only entries with false are reused.
    /// </summary>
    public bool Active;
    /// <summary>
    /// Source prefab, compared by reference to find reusable instances.
    /// </summary>
    public GameObject prefab;
}

public class PoolingManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; if several managers exist, the last one to awake serves all static calls.
    /// </summary>
    private static PoolingManager Manager;
    private List<PooledObject> m_PooledObjects = new List<PooledObject>();

    public static void _NUKE()
    {
        Manager._NUKEALL();
    }

    private void _NUKEALL()
    {
        // Walks backwards so RemoveAt never shifts an entry not yet visited.
        for (int i = m_PooledObjects.Count - 1; i >= 0; i--)
        {
            UnityEngine.Object.Destroy(m_PooledObjects[i].gameObject);
            m_PooledObjects.RemoveAt(i);
        }
    }

    private void _NUKEOBJECT(GameObject obj)
    {
        UnityEngine.Object.Destroy(obj);
    }

    void Awake()
    {
        Manager = this;
    }

    public static GameObject Create(GameObject prefab)
    {
        return Create(prefab, Vector3.zero);
    }

    public static GameObject Create(GameObject prefab, Vector3 position)
    {
        return Create(prefab, position, Quaternion.identity);
    }

    public static GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        return Manager.GetPrefabObject(prefab, position, rotation);
    }

    PooledObject CreateNewPrefabInPool(GameObject prefab)
    {
        // Adds the marker component that DestroyObject later checks to tell pooled objects from
        // others.
        PooledObject obj = ((GameObject)Instantiate(prefab)).AddComponent<PooledObject>();
        obj.prefab = prefab;
        m_PooledObjects.Add(obj);

        // Move pooledObj into the parent
        obj.transform.parent = transform;

        return obj;
    }

    void DestroyObject(GameObject obj)
    {
        if (obj != null)
        {
            PooledObject poolObj = obj.GetComponent<PooledObject>();

            if (poolObj != null)
            {
                poolObj.Active = false;
                // Deactivates the object and its children and hides its renderer, but keeps it in
                // the list for FindPrefabInPool.
                obj.SetActiveRecursively(false);
                if (obj.renderer != null)
                {
                    obj.renderer.enabled = false;
                }
            }
            else
            {
                // Objects without PooledObject were not made by the pool and are destroyed
                // outright.
                _NUKEOBJECT(obj);
            }
        }
    }

    /// <summary>
    /// Linear scan that returns the first inactive instance of the prefab, so its cost grows with
    /// the pool size.
    /// </summary>
    PooledObject FindPrefabInPool(GameObject prefab)
    {
        for (int i = 0; i < m_PooledObjects.Count; i++)
        {
            PooledObject obj = m_PooledObjects[i];

            if (!obj.Active && obj.prefab == prefab)
            {
                return obj;
            }
        }

        return null;
    }

    GameObject GetPrefabObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        PooledObject obj = FindPrefabInPool(prefab);

        if (obj == null)
        {
            obj = CreateNewPrefabInPool(prefab);
        }

        if (obj == null)
        {
            return null;
        }

        // Marks the instance in use, reactivates it with its renderer, then applies the requested
        // position and rotation.
        obj.Active = true;
        obj.gameObject.SetActiveRecursively(true);
        if (obj.renderer != null)
        {
            obj.renderer.enabled = true;
        }
        obj.gameObject.transform.position = position;
        obj.gameObject.transform.rotation = rotation;

        return obj.gameObject;
    }

    /// <summary>
    /// Null is ignored.
    /// </summary>
    public static void Recycle(GameObject obj)
    {
        if (obj != null)
        {
            Manager.DestroyObject(obj);
        }
    }
}
