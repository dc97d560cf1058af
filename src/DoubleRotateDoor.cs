/*
 * Swings two door leaves together between their starting rotation and a rotation offset from it,
 * driven by a four-state machine. The trigger starts opening only from shut and starts shutting
 * only from opened. When a motion finishes, it checks playerInTrigger and starts the opposite
 * motion if the player arrived or left in the meantime. Each motion is a coroutine that steps once
 * per fixed update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoubleRotateDoor : MonoBehaviour
{
    private enum DoorState
    {
        opening,
        opened,
        shutting,
        shut
    }

    public Vector3 rotateAngle1 = new Vector3(0, 0, 90);
    public Vector3 rotateAngle2 = new Vector3(0, 0, 90);
    public float openTime = 1.2f;
    public float shutTime = 1.1f;
    public Transform door1;
    public Transform door2;
    public bool autoShut = true;
    public AudioClip openSound;
    public AudioClip shutSound;

    private DoorState doorState;
    private Quaternion startRot1;
    private Quaternion endRot1;
    private Quaternion startRot2;
    private Quaternion endRot2;
    private bool playerInTrigger;
    private float openFrame;
    private float shutFrame;

    void Start()
    {
        doorState = DoorState.shut;
        // These are step counts, not seconds: 1.2 gives 72, and the loop then runs 73 fixed
        // updates, so the real duration depends on the fixed timestep.
        openFrame = openTime * 60;
        shutFrame = shutTime * 60;
        //用四元数的开始和结束来控制门的转动
        startRot1 = door1.localRotation;
        // Multiplying on the right applies rotateAngle1 in the leaf's own local axes, relative to
        // where it started.
        endRot1 = startRot1 * Quaternion.Euler(rotateAngle1);
        startRot2 = door2.localRotation;
        endRot2 = startRot2 * Quaternion.Euler(rotateAngle2);
    }

    private void OnTriggerEnter(Collider others)
    {
        if (others.tag=="Player")
        {
            playerInTrigger = true;
            if (doorState == DoorState.shut)
            {
                doorState = DoorState.opening;
                StartCoroutine(OpenDoor());
            }
        }
    }

    private void OnTriggerExit(Collider others)
    {
        if (others.tag == "Player")
        {
            playerInTrigger = false;
            // With autoShut off, the door stays open once opened.
            if (doorState==DoorState.opened&&autoShut)
            {
                doorState= DoorState.shutting;
                StartCoroutine(ShutDoor());
            }
        }
    }

    IEnumerator OpenDoor()
    {
        AudioSource.PlayClipAtPoint(openSound,transform.position);
        for (float i = 0; i <= openFrame; i++)
        {
            door1.localRotation = Quaternion.Slerp(startRot1, endRot1, i / openFrame);
            door2.localRotation = Quaternion.Slerp(startRot2, endRot2, i / openFrame);
            yield return new WaitForFixedUpdate();
        }
        doorState = DoorState.opened;

        // This covers a player who left while the door was still opening, since OnTriggerExit only
        // starts shutting from opened.
        if (!playerInTrigger && autoShut)
        {
            doorState = DoorState.shutting;
            StartCoroutine(ShutDoor());
        }
    }

    IEnumerator ShutDoor()
    {
        AudioSource.PlayClipAtPoint(shutSound, transform.position);
        // Runs the same interpolation backwards, from fully open at t = 1 to the start rotation at
        // t = 0.
        for (float i = shutFrame; i >= 0; i--)
        {
            door1.localRotation = Quaternion.Slerp(startRot1, endRot1, i / shutFrame);
            door2.localRotation = Quaternion.Slerp(startRot2, endRot2, i / shutFrame);
            yield return new WaitForFixedUpdate();
        }
        doorState = DoorState.shut;

        // Reopens the door if the player came back during shutting, which OnTriggerEnter ignores.
        if (playerInTrigger)
        {
            doorState = DoorState.opening;
            StartCoroutine(OpenDoor());
        }
    }
}
