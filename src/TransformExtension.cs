using UnityEngine;

public static class TransformExtension
{
  /**
	* <summary> 在子结构中用名字查找object </summary> 
	* <param name="aParent"> 父transform </param> 
	* <param name="aName"> 要查找的名字 </param> 
	* <returns> 查找到返回object, 没找到返回null </returns> 
	* <example>
  * public Transform target;
  * void Start()
  * {
  *   Transform t = target.transform.parent.parent.FindChildByRecursive("wholebody");
  * }
	* </example>
	*/
  public static Transform FindChildByRecursive( this Transform aParent, string aName )
  {
    // Direct children are checked before descending, so a shallower match wins, then depth-first
    // in child order. Returns null when nothing matches.
    Transform result = aParent.Find( aName );
    if( result != null )
      return result;

    foreach( Transform child in aParent )
    {
      result = FindChildByRecursive( child, aName );
      if( result != null )
        return result;
    }
    return null;
  }
}
