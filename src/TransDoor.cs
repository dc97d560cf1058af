/*
 * When the player enters, plays transSound on the player's AudioSource and moves them to
 * otherDoor's child named Target through SetPlayerTrans.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
public class TransDoor : MonoBehaviour
{
    public GameObject otherDoor;
    public AudioClip transSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.transform.GetComponent<AudioSource>().PlayOneShot(transSound);
            other.gameObject.GetComponent<FirstPersonController>().SetPlayerTrans(otherDoor.transform.Find("Target"));
        }
    }
}
