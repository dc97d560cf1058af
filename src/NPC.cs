/*
 * Starts this NPC's dialogue once, when a ray along the NPC's forward hits the Player and a ray
 * along the player's forward hits this NPC, both within maxLength. It then raises the animator
 * flag, loads dialogueGroup, unlocks the map and removes this component. The callback lowers the
 * flag.
 */
using UnityEngine;

public class NPC : MonoBehaviour
{
    public float maxLength = 20;
    public string dialogueGroup = "0";

    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        RaycastHit hitInfo;
        if(Physics.Raycast(this.transform.position, this.transform.forward, out hitInfo, maxLength))
        {//找到玩家
            Debug.Log("Find player");
            if (hitInfo.collider.tag == "Player")
            {
                Transform t = hitInfo.transform;
                RaycastHit hitInfo2;
                if (Physics.Raycast(t.position,t.forward,out hitInfo2,maxLength) && hitInfo2.collider.gameObject == this.gameObject)
                {
                    Debug.Log("Start Dialogue " + dialogueGroup);

                    animator.SetBool("Judge", true);
                    NpcDialogue.LoadDialogue(dialogueGroup, new NpcDialogue.DialogueOver(DialogueOver));
                    MapWin.isUnlocked = true;
                    // Removing only this component stops further raycasts, so the dialogue cannot
                    // start again.
                    Destroy(this);
                }
            }
        }
    }

    private void DialogueOver()
    {
        animator.SetBool("Judge", false);

    }
}
