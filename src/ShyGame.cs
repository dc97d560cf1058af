/*
 * Runs a throwing game on a mat. While the player stands in the trigger, Fire1 throws coconuts
 * from the player's right hand, and Target raises and lowers downTargetCount as targets fall and
 * stand up again. When four targets are down at once, the game ends for good.
 */
using UnityEngine;

public class ShyGame : MonoBehaviour
{
    public Rigidbody coconut;
    public float speed = 30;
    public AudioClip throwSound;
    int _downTargetCount;
    public int downTargetCount
    {
        get { return _downTargetCount; }
        set
        {
            _downTargetCount = value;
            // Only the moment the count reaches 4 matters; isOver stays true even if a target
            // rises afterwards.
            if (_downTargetCount==4)
            {
                mlp.SetActive(true);
                imgCrossHair.SetActive(false);
                onMat = false;
                isOver = true;
            }
        }
    }
    bool isOver;
    bool onMat;
    Transform rightHand;
    public GameObject mlp;
    public GameObject imgCrossHair;

    private void Start()
    {
        _downTargetCount = 0;
    }

    void Update()
    {
        if (!isOver&&Input.GetButtonDown("Fire1") && onMat)
        {
            AudioSource.PlayClipAtPoint(throwSound, rightHand.position);
            // rightHand is found by child path on entry and cleared on exit, and onMat guards its
            // use. Each coconut is removed after 5 s.
            Rigidbody coconut = Instantiate(this.coconut, rightHand.position, rightHand.rotation);
            coconut.velocity = rightHand.forward * speed;
            Destroy(coconut.gameObject, 5);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!isOver && other.tag == "Player")
        {
            Game.ShowMessage("击倒四象靶盘，获得令牌...");
            onMat = true;
            rightHand = other.transform.Find("Camera/RightHand");
            imgCrossHair.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (!isOver&&other.tag == "Player")
        {
            onMat = false;
            rightHand = null;
            imgCrossHair.SetActive(false);
        }
    }
}
