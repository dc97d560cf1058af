using UnityEngine;

/// <summary>
/// Fire that F toggles on and off while the player is in range; it is not reported to any puzzle.
/// </summary>
public class FrieTrigger2 : MonoBehaviour
{
    private bool area;
    private bool isfire;
    public GameObject fire;
    public WxType wxType;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            area = true;
            Game.ShowMessage("按F键使火点燃");
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            area = false;
        }
    }

    private void Update()
    {
        if (area&&Input.GetKeyDown(KeyCode.F))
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
