using UnityEngine;

/// <summary>
/// Serializable, so Unity saves it inside the asset or component holding it. The scale defaults to
/// 1 so an untouched entry keeps its size.
/// </summary>
[System.Serializable]
public class EffectData
{
  //默认展开Foldout
  public bool m_bFoldoutOpen = true;
  public bool m_bTransformFoldout = true;
  public bool m_bSortingFoldout = true;


  //事件触发时间
  public float m_fTimeSec;
  //特效对象
  public GameObject m_goEffect;

  //显示顺序控制 Sorting Layer and Order in Layer
  public int m_SortingLayerID;
  public int m_SortingOrder;

  //保存transform
  public Vector3 m_goPos = new Vector3(0f, 0f, 0f);
  public Vector3 m_goRotation = new Vector3(0f, 0f, 0f);
  public Vector3 m_goScale = new Vector3(1f, 1f, 1f);
}
