/*
 * Plays the open sound and the animator trigger when the player enters, and the close sound and
 * trigger when the player leaves.
 */
using UnityEngine;

public class VillageDoor : MonoBehaviour
{
    public AudioClip opeandoorSound;//开门音效|
    public AudioClip closedoorSound;//关门音效|
    Animator animator; //动画播放器
                       // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>(); //得到动画播放器|
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            AudioSource.PlayClipAtPoint(opeandoorSound, transform.position);//开门音效|
            // The trigger names must match parameters in the Animator controller, whose
            // transitions run the door motion.
            animator.SetTrigger("opendoor");
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            AudioSource.PlayClipAtPoint(closedoorSound, transform.position);
            animator.SetTrigger("shutdoor");
        }

    }

}
