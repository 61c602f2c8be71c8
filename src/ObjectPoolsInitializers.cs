/*
 * Registers ten object pools with the shared ObjectPoolManager when this component wakes. Each
 * prefab in pathObjects is paired with the pool size at the same index in pathObjectsPoolSizes and
 * with the VillageTile pool type of the matching number.
 */
using UnityEngine;

public class ObjectPoolsInitializers : MonoBehaviour 
{
    public static ObjectPoolsInitializers Instance;

    public GameObject[] pathObjects;

    public int[] pathObjectsPoolSizes;

    void Awake()
    {
        // Instance is assigned before the pools are built, so the static reference is set even if
        // pool creation throws.
        Instance = this;
        InitializeObjectPools();
    }

    void InitializeObjectPools()
    {
        // Index 0 maps to VillageTile1 and index 9 to VillageTile10. Both arrays need at least ten
        // entries, or an IndexOutOfRangeException stops the remaining pools from being created.
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile1, GetPool(pathObjects[0], pathObjectsPoolSizes[0]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile2, GetPool(pathObjects[1], pathObjectsPoolSizes[1]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile3, GetPool(pathObjects[2], pathObjectsPoolSizes[2]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile4, GetPool(pathObjects[3], pathObjectsPoolSizes[3]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile5, GetPool(pathObjects[4], pathObjectsPoolSizes[4]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile6, GetPool(pathObjects[5], pathObjectsPoolSizes[5]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile7, GetPool(pathObjects[6], pathObjectsPoolSizes[6]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile8, GetPool(pathObjects[7], pathObjectsPoolSizes[7]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile9, GetPool(pathObjects[8], pathObjectsPoolSizes[8]));
        ObjectPoolManager.Instance.CreatePool(PoolType.VillageTile10, GetPool(pathObjects[9], pathObjectsPoolSizes[9]));
    }

    public ObjectPool GetPool(GameObject poolGameObject, int poolSize)
    {
        // The lambda handed to the pool is empty, so this initializer adds no per-object setup.
        ObjectPool objectPool = new ObjectPool(poolGameObject, poolSize, go => { return; });
        return objectPool;
    }
}
