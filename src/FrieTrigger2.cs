/*
 * Lets the player inside its trigger switch one fire object on and off with F. The state lives
 * only in isfire and in the object's active flag.
 */
using UnityEngine;

public class FrieTrigger2 : MonoBehaviour
{
    private bool inArea;
    private bool isfire;
    public GameObject fire;
    public WxType wxType;
    /// <summary>
    /// Only the Player tag counts, so other colliders neither enable nor cancel the F key.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            inArea = true;
            Game.ShowMessage("按F键使火点燃");
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inArea = false;
        }
    }

    private void Update()
    {
        if (inArea&&Input.GetKeyDown(KeyCode.F))
        {
            isfire = !isfire;
            if (isfire)
            {
                fire.SetActive(true);
            }
            else
            {
                fire.SetActive(false);
            }
        }
    }
}
