/*
 * Lets the player near it toggle one fire with F and reports the new state for this element to the
 * TgWx on the parent, which decides whether the door opens.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class FireTrigger : MonoBehaviour
{
    public WxType wxType;
    private bool inArea;
    private bool isFired;
    public GameObject fire;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            inArea = true;
            Game.ShowMessage("按F键可以打开关键火焰");
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inArea = false;
        }
    }

    void Update()
    {
        if (inArea&&Input.GetKeyDown(KeyCode.F))
        {
            isFired = !isFired;
            fire.SetActive(isFired);
            // The parent must carry a TgWx; each toggle is checked there against the whole answer.
            transform.parent.GetComponent<TgWx>().SetFire(wxType,isFired);
        }
    }

}
