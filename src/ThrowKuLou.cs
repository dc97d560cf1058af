/*
 * On every collision it plays an explosion sound and spawns an effect that is removed after 3 s;
 * the object itself stays in place.
 */
using UnityEngine;

public class ThrowKuLou : MonoBehaviour
{
    //爆炸
    //爆炸组件
    public AudioClip exploreSound;
    //爆炸特效
    public GameObject exploreEffect;
    private void OnCollisionEnter(Collision collision)
    {
        //爆炸音效
        AudioSource.PlayClipAtPoint(exploreSound, transform.position);
        //爆炸特效
        GameObject explore = Instantiate(exploreEffect
            , transform.position, transform.rotation);
        Destroy(explore, 3);
    }
}
