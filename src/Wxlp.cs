/*
 * Spins a token 30 degrees per second. When any collider enters, it shows its UI, marks its
 * element collected in Game.lpState and destroys itself.
 */
using UnityEngine;

public class Wxlp : MonoBehaviour
{
    public WxType wxType;
    public AudioClip collectSound;
    public GameObject ui;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 30f * Time.deltaTime, 0);
    }

    void OnTriggerEnter(Collider other)
    {
        ui.SetActive(true);
        AudioSource.PlayClipAtPoint(collectSound, transform.position);
        Destroy(gameObject);
        // PoleTrigger reads this flag to allow its pole to be activated.
        Game.lpState[(int)wxType] = true;
        Game.ShowMessage("你得到了一个" + Game.Han(wxType) + "令牌");
    }
}
