using UnityEngine;

public class TickClicker : MonoBehaviour
{
    // pendulum cycles
    public float period;

    // bounds of the pendulum's motion
    public float targetAngle;

    #region private variables

    // time elapsed
    private float timer;

    // Update is called once per frame
    void Update()
    {
        // Sin swings between -targetAngle and +targetAngle. period scales time, so a full swing
        // takes 2π/period seconds, about 3.14 s for period 2.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Sin(Time.time * period)*targetAngle);
    }

    #endregion
}
