/*
 * Shows the four assigned objects when any collider enters this trigger and hides them when any
 * collider leaves, with no tag check, so one collider leaving hides them even while another is
 * still inside.
 */
using UnityEngine;

public class Eye : MonoBehaviour
{
    public GameObject eye1;
    public GameObject eye2;
    public GameObject eye3;
    public GameObject eye4;

    private void OnTriggerEnter(Collider other)
    {
        eye1.SetActive(true);
        eye2.SetActive(true);
        eye3.SetActive(true);
        eye4.SetActive(true);
    }
    private void OnTriggerExit(Collider other)
    {
        eye1.SetActive(false);
        eye2.SetActive(false);
        eye3.SetActive(false);
        eye4.SetActive(false);
    }
}
