using UnityEngine;

/// <summary>
/// A spawn point, a direct child of the BornManager that sorts it into a pool by RoleType and type.
/// </summary>
public class Born : MonoBehaviour
{
    public int id;
    public int type;
    public int RoleType;
    public int batch;
    public bool active = true;

    public void Use()
    {
        transform.parent.GetComponent<BornManager>().UseBorn(this);
    }
}
