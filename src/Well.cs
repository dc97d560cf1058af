/*
 * Adds one water spirit to a shared static total on each entry and removes this pickup. WoodHouse
 * opens at five.
 */
using UnityEngine;

public class Well : MonoBehaviour
{
    public static int well;//水灵气数目|
    public AudioClip collectSound;//水灵气声音|

    void OnTriggerEnter(Collider other)
    {
        // There is no tag check, so any collider collects it.
        well++;
        AudioSource.PlayClipAtPoint(collectSound, transform.position);
        Game.ShowMessage("水灵气加1，当前值为" + well);
        Destroy(gameObject);
        if (well == 5)
        {
            Game.ShowMessage("你已收集五个水灵气，木屋门已经解锁");
        }
    }
}
