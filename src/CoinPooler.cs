/*
 * Keeps a reusable pool of coin objects, created inactive in Start and reached through the static
 * current set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinPooler : MonoBehaviour
{
    public static CoinPooler current;

    public GameObject pooledObject;
    List<GameObject> pooledObjects;
    public int pooledAmount = 20;
    public bool willGrow = true;

    void Awake()
    {
        current = this;
    }
	
	void Start ()
    {
        // The list exists only after this Start runs, so GetPooledObject must not be called
        // earlier.
        pooledObjects = new List<GameObject>();

        for(int i=0;i<pooledAmount;i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
        }
	}

    public GameObject GetPooledObject()
    {
        for(int i=0;i<pooledObjects.Count;i++)
        {
            // Returns the first inactive object without activating it; callers switch it on
            // themselves.
            if(!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        // When every object is in use, a new instance is added and returned if willGrow is set;
        // otherwise the caller gets null.
        if(willGrow)
        {
            GameObject obj = Instantiate(pooledObject);
            pooledObjects.Add(obj);
            return obj;
        }

        return null;
    }
}
