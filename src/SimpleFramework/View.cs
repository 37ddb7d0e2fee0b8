using UnityEngine;

/// <summary>
/// Base of the managers that AppFacade starts.
/// </summary>
public class View : MonoBehaviour
{
}
