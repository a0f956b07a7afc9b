using Assets.Scripts.Singleton;
using UnityEngine;

/// <summary>
/// Gives the jump-type assets kept under Resources/jumptype.
/// </summary>
public class JumpTypeManager : Singleton<JumpTypeManager>
{
    public JumpTypeObjectableScript[] LoadAllSkinObject()
    {
        return Resources.LoadAll<JumpTypeObjectableScript>("jumptype");
    }
}
