using UnityEngine;

/// <summary>
/// Each Fire1 press spawns a coconut moving forward at 20 units per second.
/// </summary>
public class coconut : MonoBehaviour {
    public Rigidbody coconuts;

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Fire1 throws a coconut forward
        if (Input.GetButtonDown("Fire1"))
        {
            Rigidbody coco = Instantiate(coconuts, transform.position, transform.rotation);
            coco.velocity = transform.forward * 20;
        }
	}
}
