/*
 * Deactivates its own object once any power-up flag is on, and after that Update no longer runs,
 * so the object stays off.
 */
using UnityEngine;

public class PowerUpsEnableDisable : MonoBehaviour
{
    void Update()
    {
        if (MagnetizedCoin.isMagnetizedCoin ||
            CollectableItems.is2xMode ||
            CollectableItems.isRajiniMode ||
            CollectableItems.isVehicleMode)
        {
            gameObject.SetActive(false);
        }
    }
}
