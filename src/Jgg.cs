/*
 * Runs a 3×3 number puzzle. When the player enters this trigger the puzzle window opens. JggBlock
 * triggers call SetCurBlock to pick a cell, and the digit keys 1–9 write into it. Each write keeps
 * a digit in at most one cell, redraws the 3D block and the UI image, and shows the three row,
 * three column and two diagonal sums. When all eight sums equal 15 the puzzle is marked finished,
 * and three seconds later GameOver plays the win sound, shows hlp and destroys the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Jgg : MonoBehaviour
{
    public AudioClip setSound;
    public AudioClip winSound;
    public GameObject hlp;
    public GameObject jggWin;
    public Image[] uiImages;
    public Sprite[] sprites;
    public MeshRenderer[] blockRender;
    public Texture2D[] numTextures;
    public Text txtR1;
    public Text txtR2;
    public Text txtR3;
    public Text txtC1;
    public Text txtC2;
    public Text txtC3;
    public Text txtDj1;
    public Text txtDj2;


    [HideInInspector]
    public bool isFinished;
    /// <summary>
    /// Cell values in row-major order (0–2 is the top row, 6–8 the bottom row); 0 means the cell is
    /// empty.
    /// </summary>
    private int[] blockValues = new int[9];
    /// <summary>
    /// -1 means no cell is selected, and Update ignores the digit keys while it holds.
    /// </summary>
    private int curBlockIndex = -1;

    void Update()
    {
        if (curBlockIndex == -1 || isFinished)
            return;
        if (Input.GetKeyDown(KeyCode.Alpha1))
            SetBlockNum(1);
        if (Input.GetKeyDown(KeyCode.Alpha2))
            SetBlockNum(2);
        if (Input.GetKeyDown(KeyCode.Alpha3))
            SetBlockNum(3);
        if (Input.GetKeyDown(KeyCode.Alpha4))
            SetBlockNum(4);
        if (Input.GetKeyDown(KeyCode.Alpha5))
            SetBlockNum(5);
        if (Input.GetKeyDown(KeyCode.Alpha6))
            SetBlockNum(6);
        if (Input.GetKeyDown(KeyCode.Alpha7))
            SetBlockNum(7);
        if (Input.GetKeyDown(KeyCode.Alpha8))
            SetBlockNum(8);
        if (Input.GetKeyDown(KeyCode.Alpha9))
            SetBlockNum(9);
    }


    void SetBlockNum(int number)
    {
        AudioSource.PlayClipAtPoint(setSound, this.transform.position);
        // If 5 sits in cell 2 and the player types 5 in cell 4, cell 2 is first reset to 0 with
        // the entry-0 texture and sprite, then cell 4 takes the 5.
        int idx = Array.IndexOf(blockValues, number);
        if (idx !=-1)
        {
            blockRender[idx].material.mainTexture = numTextures[0];
            uiImages[idx].sprite = sprites[0];
            blockValues[idx] = 0;
        }

        blockRender[curBlockIndex].material.mainTexture = numTextures[number];
        uiImages[curBlockIndex].sprite = sprites[number];
        blockValues[curBlockIndex] = number;

        int r1 = blockValues[0] + blockValues[1] + blockValues[2];
        int r2 = blockValues[3] + blockValues[4] + blockValues[5];
        int r3 = blockValues[6] + blockValues[7] + blockValues[8];
        int c1 = blockValues[0] + blockValues[3] + blockValues[6];
        int c2 = blockValues[1] + blockValues[4] + blockValues[7];
        int c3 = blockValues[2] + blockValues[5] + blockValues[8];
        int dj1 = blockValues[0] + blockValues[4] + blockValues[8];
        int dj2 = blockValues[2] + blockValues[4] + blockValues[6];
        txtR1.text = r1.ToString();
        txtR2.text = r2.ToString();
        txtR3.text = r3.ToString();
        txtC1.text = c1.ToString();
        txtC2.text = c2.ToString();
        txtC3.text = c3.ToString();
        txtDj1.text = dj1.ToString();
        txtDj2.text = dj2.ToString();

        // Only a full board can pass: the cells hold distinct digits 1–9, so three rows of 15
        // (total 45) need all nine filled.
        if (r1 == 15 && r2 == 15 && r3 == 15 && c1 == 15 && c2 == 15 && c3 == 15 && dj1 == 15 && dj2 == 15)
        {
            isFinished = true;
            Game.ShowMessage("恭喜过关...");
            // GameOver is called by name, so renaming it breaks the win step; isFinished, set
            // above, already blocks input and triggers during the delay.
            Invoke("GameOver", 3);
        }
    }


    void GameOver()
    {
        AudioSource.PlayClipAtPoint(winSound, this.transform.position);
        hlp.SetActive(true);
        Destroy(jggWin);
    }

    /// <summary>
    /// Entering a cell makes it current and tints it red. Leaving restores white and clears the
    /// selection if it is still that cell.
    /// </summary>
    public void SetCurBlock(int index, bool enter)
    {
        if(enter)
        {
            curBlockIndex = index;
            uiImages[index].color = new Color32(0xC0, 0, 0, 0x80);
        }
        else
        {
            if (curBlockIndex == index)
                curBlockIndex = -1;
            uiImages[index].color = new Color32(0xFF, 0xFF, 0xFF, 0x80);
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !isFinished)
        {
            jggWin.SetActive(true);
            Game.ShowMessage("完成九宫格，可得土令牌...");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && !isFinished)
        {
            jggWin.SetActive(false);
        }
    }
}
