/*
 * Opens the house door when the player arrives with Well.well at exactly five. It closes the door
 * on exit only if this class opened it, and otherwise shows a hint.
 */
using UnityEngine;

public class WoodHouse : MonoBehaviour
{
    public AudioClip opeandoorSound;
    public AudioClip closedoorSound;
    Animation anima;
    Vector3 doorPos;
    bool isOpen;

    // Use this for initialization
    void Start()
    {
        anima = GetComponent<Animation>();
        // The door child's position is read once and used as the sound position. Start throws if
        // there is no child named door.
        doorPos = transform.Find("door").position;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // This is exact equality, so a count above five keeps the door shut.
            if (Well.well == 5)
            {
                isOpen = true;
                AudioSource.PlayClipAtPoint(opeandoorSound, doorPos);
                anima.Play("open door");

            }
            else
            {
                Game.ShowMessage("请收集足够的水灵气");
            }

        }
    }

    void OnTriggerExit(Collider other)
    {
        // The isOpen flag keeps a rejected visitor from playing the close sound and animation on
        // exit.
        if (other.tag == "Player" && isOpen)
        {
            AudioSource.PlayClipAtPoint(closedoorSound, doorPos);
            anima.Play("close door");
            isOpen = false;
        }
    }
}
