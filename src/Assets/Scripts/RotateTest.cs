/*
 * Turns the object to face the right stick. Atan2 gives the angle from the positive x axis, so
 * straight up gives 90 degrees.
 */
using UnityEngine;

public class RotateTest : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        float angle = Mathf.Atan2(Input.GetAxisRaw("RightAnalogY"), Input.GetAxisRaw("RightAnalogX"));
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle * Mathf.Rad2Deg);
    }
}
