/*
 * Reads both movement axes, unsmoothed, into one vector for Tool's movement code.
 */
using UnityEngine;

public static class PlayerInput
{
    public const string AXIS_HORIZONTAL = "Horizontal";
    public const string AXIS_VERTICAL = "Vertical";


    public static Vector2 GetDirectionalInput()
    {
        return new Vector2(Input.GetAxisRaw(AXIS_HORIZONTAL), Input.GetAxisRaw(AXIS_VERTICAL));
    }
}
