/*
 * Lets the player through only during the matching two-hour period of the local clock. At any
 * other time it sends the player back to ReturnPos with a message.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class DzDoorTrigger : MonoBehaviour
{
    public ShiChen shi;
    public Transform ReturnPos;
    public AudioClip audio;

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (shi != CurShiChen())
            {
                FirstPersonController fpc = other.GetComponent<FirstPersonController>();
                fpc.SetPlayerTrans(ReturnPos);
                AudioSource.PlayClipAtPoint(audio, fpc.transform.position);
                Game.ShowMessage("时辰错误，请重新进去其它门");
            }
            else
            {
                // Destroy is deferred to the end of the frame, so the sound below can still read
                // this transform's position.
                Destroy(gameObject);
                AudioSource.PlayClipAtPoint(audio, transform.position);
                Game.ShowMessage("欢迎来到龙城堡！");
            }
        }
    }

    ShiChen CurShiChen()
    {
        // Shifts the hour by one before halving: 23:xx and 0:xx give 0, 1:00–2:59 gives 1, and
        // 13:xx gives 7, so results run 0–11.
        return (ShiChen)(((System.DateTime.Now.Hour + 1) % 24) / 2);
    }
}
