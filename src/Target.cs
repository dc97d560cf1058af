using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Target : MonoBehaviour
{
    public AudioClip downSound;
    public AudioClip upSound;
    bool isDown;

    /// <summary>
    /// Knocks the target's parent over by 85 degrees, then raises it after 4 seconds and takes it
    /// off the down count again. A hit while it is down does not count.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Coconut" && !isDown)
        {
            isDown = true;
            AudioSource.PlayClipAtPoint(downSound, transform.position);
            // The ShyGame must sit two levels above this target.
            ShyGame shyGame = transform.parent.parent.GetComponent<ShyGame>();
            iTween.RotateAdd(transform.parent.gameObject
                , new Vector3(0, -85, 0), 0.96f);
            shyGame.downTargetCount++;
            yield return new WaitForSeconds(4);
            AudioSource.PlayClipAtPoint(upSound, transform.position);
            iTween.RotateAdd(transform.parent.gameObject
               , new Vector3(0, 85, 0), 2.6f);
            shyGame.downTargetCount--;
            isDown = false;
        }
    }


}
