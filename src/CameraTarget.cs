/*
 * Every frame, even in edit mode, turns this object toward m_TargetOffset.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraTarget : MonoBehaviour
{
  public Transform m_TargetOffset;

  void LateUpdate()
  {
    transform.LookAt( m_TargetOffset );
  }
}
