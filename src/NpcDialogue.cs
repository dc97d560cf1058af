/*
 * Shows a click-through dialogue window whose state is static and shared. LoadDialogue reads one
 * group's lines from an XML file under the data path, disables movement, frees the cursor and
 * shows the first line. Each left click while active shows the next line. After the last line,
 * SkipDialogue hides the window, relocks the cursor, re-enables movement and runs the stored
 * callback.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class NpcDialogue : MonoBehaviour
{
    //对话完成时的回调函数
    public delegate void DialogueOver();
    private static DialogueOver dialogueOver;

    public GameObject dialogueWin;
    public Text txtNpc;
    public Text txtPlayer;
    public Image imgNpc;
    public FirstPersonController fpc;

    public Sprite[] npcList;

    private static Dialogue[] dialogueData;
    /// <summary>
    /// Set in Start. The static methods use it, so the scene needs one NpcDialogue that has already
    /// started before LoadDialogue is called.
    /// </summary>
    private static NpcDialogue instance;
    public static bool isActive;
    private static int curidx;

    void Start()
    {
        instance = this;
        isActive = false;
    }

    void Update()
    {
        if (isActive)
        {
            if (Input.GetMouseButtonDown(0))
                RefreshDialogue();
        }
    }

    public static void LoadDialogueData(string group)
    {
        string path = Application.dataPath + @"/Npc/DialogueData.xml";
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(path);
        // Picks Dialogue elements whose Group attribute equals group; for example, "1" gives
        // Dialogues/Dialogue[@Group=1]. Document order sets the order of the lines.
        XmlNodeList allDialogueNode = xml.SelectNodes("Dialogues/Dialogue[@Group="+ group +"]");

        //读取Dialogue数据
        dialogueData = new Dialogue[allDialogueNode.Count];
        for (int i=0; i< allDialogueNode.Count; ++i)
        {
            dialogueData[i] = new Dialogue();
            dialogueData[i].group = allDialogueNode[i].Attributes["Group"].Value;
            dialogueData[i].person = allDialogueNode[i].Attributes["Person"].Value;
            dialogueData[i].text = allDialogueNode[i].Attributes["Text"].Value;
        }
    }

    /// <summary>
    /// 加载要对话的数据
    /// </summary>
    /// <param name="group">对话组</param>
    public static void LoadDialogue(string group, DialogueOver callback = null)
    {
        dialogueOver = callback;
        LoadDialogueData(group);
        instance.fpc.enabled = false;
        // group is also the index into npcList, so it must parse as an integer within that array's
        // range.
        instance.imgNpc.sprite = instance.npcList[int.Parse(group)];
        instance.dialogueWin.SetActive(true);
        curidx = 0;
        instance.txtNpc.text = "";
        instance.txtPlayer.text = "";
        isActive = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        RefreshDialogue();
    }


    /// <summary>
    /// 刷新显示文本
    /// </summary>
    public static void RefreshDialogue()
    {
        //curidx从0开始
        if(curidx >= dialogueData.Length)
        {
            instance.SkipDialogue();
            return;
        }

        // Only a person of exactly "Player" goes to the player box. Any other value is shown as
        // NPC text, and the box not in use is cleared.
        if (dialogueData[curidx].person == "Player")
        {
            instance.txtPlayer.text = dialogueData[curidx].text;
            instance.txtNpc.text = "";
        }
        else
        {
            instance.txtPlayer.text = "";
            instance.txtNpc.text = dialogueData[curidx].text;
        }
        curidx++;
    }


    /// <summary>
    /// 跳过对话
    /// </summary>
    public void SkipDialogue()
    {
        instance.dialogueWin.SetActive(false);
        instance.fpc.enabled = true;
        isActive = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        if (dialogueOver != null)
            dialogueOver();
    }
}
