/*
 * Each frame, hides its own GameObject once the magnet, 2x, Rajini or vehicle mode flag is set;
 * nothing here shows it again.
 */
using UnityEngine;

public class MagnetEnableDisable : MonoBehaviour
{
    private void Update()
    {
        if (MagnetizedCoin.isMagnetizedCoin == true || CollectableItems.is2xMode == true || CollectableItems.isRajiniMode == true || CollectableItems.isVehicleMode == true)
        {
            this.gameObject.SetActive(false);
        }
    }
}
