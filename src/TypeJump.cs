/// <summary>
/// The jump type held by one jump button.
/// </summary>
[System.Serializable]
public class TypeJump
{
    public string _txtnameTypeJump = string.Empty;
    public PlayerController.JumpState _JumpState;
}
