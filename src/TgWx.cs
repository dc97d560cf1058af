/*
 * Picks two different elements out of five at random as the answer, shows them through two
 * material textures, and enables doorTrigger only while the lit fires match the answer exactly.
 * answer and curState are static, so every instance shares them.
 */
using UnityEngine;

public class TgWx : MonoBehaviour
{
    public Collider doorTrigger;
    public Material wxMat1;
    public Material wxMat2;
    public Texture2D[] wxTexture;
    private static bool[] answer;
    private static bool[] curState;
    int wxIndex1;
    int wxIndex2;
    // Use this for initialization
    void Start()
    {
        answer = new bool[5];
        wxIndex1 = Random.Range(0, 5);
        wxIndex2 = Random.Range(0, 5);
        // Redraws until the two differ, so exactly two of the five answer entries are set.
        while (wxIndex1 == wxIndex2)
        {
            wxIndex2 = Random.Range(0, 5);
        }
        answer[wxIndex1] = true;
        answer[wxIndex2] = true;
        curState = new bool[5];

        wxMat1.mainTexture = wxTexture[wxIndex1];
        wxMat2.mainTexture = wxTexture[wxIndex2];
    }

    public void SetFire(WxType wxIndex,bool state)
    {
        // For example, with the answer at 1 and 3, lighting 1 and 3 enables the door; lighting 4
        // as well disables it again.
        curState[(int)wxIndex] = state;
        bool result = true;
        for (int i = 0; i < 5; i++)
        {
            if (curState[i]!=answer[i])
            {
                result = false;
                break;
            }
        }

        doorTrigger.enabled=result;
    }
}
