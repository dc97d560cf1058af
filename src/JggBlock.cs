/*
 * Trigger on one puzzle cell: while the puzzle is unfinished, the player stepping on or off it
 * selects or deselects cell index in jgg.
 */
using System;
using UnityEngine;

public class JggBlock : MonoBehaviour
{
    public Jgg jgg;
    [Range(0, 8)]
    public int index;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !jgg.isFinished)
            jgg.SetCurBlock(index, true);
    }


    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && !jgg.isFinished)
            jgg.SetCurBlock(index, false);
    }
}
