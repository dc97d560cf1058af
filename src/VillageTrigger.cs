/*
 * Shows the village notice for the first collider that enters, then removes itself.
 */
using UnityEngine;

public class VillageTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        Game.ShowMessage("前面发现一个村庄！");
        Destroy(gameObject);
    }
}
