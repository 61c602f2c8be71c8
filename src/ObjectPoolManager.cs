/*
 * Keeps one ObjectPool per PoolType inside a shared instance that is created on first use. Spawn
 * and Destroy look up the pool for the given type and forward the request to it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ObjectPoolManager
{
	public Dictionary<PoolType, ObjectPool> objectsPool;
    static ObjectPoolManager instance = null;

    /// <summary>
    /// The constructor leaves objectsPool null. Only the Instance getter creates the dictionary, so
    /// a manager built directly with new cannot hold pools.
    /// </summary>
    public ObjectPoolManager()
    {

    }

    public static ObjectPoolManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ObjectPoolManager();
                instance.objectsPool = new Dictionary<PoolType, ObjectPool>();
            }
            return instance;
        }
    }

    public void CreatePool( PoolType type, ObjectPool pool )
    {
        if( !objectsPool.ContainsKey( type ) )
        {
            objectsPool.Add( type, pool );
        }
        else
        {
            // For a type that is already registered (a run scene loaded again), the old pool is
            // cleared and the pool passed in takes its place.
            objectsPool[ type ].Clear();
            objectsPool[ type ] = pool;
        }
    }
    
    public void Reset()
    {
        foreach( var pool in objectsPool )
        {
            pool.Value.Reset();
        }
    }

    public ObjectPool GetPool( PoolType type )
    {
        // An unregistered type makes the indexer throw. The catch logs the type, and null is
        // returned instead.
        try
        {
            return objectsPool[ type ];
        }
        catch
        {
            Debug.Log( type );
        }
        return null;
    }

    public GameObject Spawn(PoolType type, Vector3 instantiateVector)
    {
        // This checks only that some pool exists, not that this type has one. Spawn and Destroy
        // act on Instance rather than on this object.
        if (Instance.objectsPool.Any() )
        {
                GameObject GO = Instance.GetPool(type).Spawn(instantiateVector, Quaternion.identity);
                return GO;
        }
        return null;
    }
	
    public void Destroy(PoolType type, GameObject target )
    {
        if (Instance.objectsPool.Any())
        {
                Instance.GetPool(type).Destroy(target);
        }
    }
}
