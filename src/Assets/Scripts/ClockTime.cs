/*
 * Drives three clock hands. When not broken, each frame sets their z rotation from the system
 * time; when broken, each hand spins clockwise at its own random speed instead. Start puts the
 * hands into a list in the same order as the speed array, so index i pairs a hand with its speed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     Takes the real computer time and copies it for the clock to display.
/// </summary>
public class ClockTime : MonoBehaviour
{
    public GameObject hourPointer;
    public GameObject minutePointer;
    public GameObject secondPointer;
    List<GameObject> pointers = new();

    public bool isBroken = true;

    float[] pointerSpeeds;

    /// Start is called before the first frame update
    void Start()
    {
        pointers.Add(hourPointer);
        pointers.Add(minutePointer);
        pointers.Add(secondPointer);

        pointerSpeeds = new float[pointers.Count];
        for (int i = 0; i < pointerSpeeds.Length; i++)
        {
            // Random.Range with ints excludes the upper bound, so each speed is a whole number of
            // degrees per second from 80 to 379.
            pointerSpeeds[i] = Random.Range(80, 380);
        }
    }

    /// Update is called once per frame
    void Update()
    {
        int hours = System.DateTime.Now.Hour % 12;
        int minutes = System.DateTime.Now.Minute;
        int seconds = System.DateTime.Now.Second;

        // Angles are negated because a positive z rotation turns counterclockwise. At 3:30 the
        // hour hand is -(90 + 15) = -105 degrees.
        float hourAngle = -(hours * 30f + minutes * 0.5f);
        float minutesAngle = -(minutes * 6f + 0.10f * seconds);
        float secondsAngle = -(seconds * 6f);

        if (isBroken == true)
        {
            for (int i = 0; i < pointers.Count; i++)
            {
                pointers[i].transform.eulerAngles -= new Vector3(0f, 0f, pointerSpeeds[i] * Time.deltaTime);
            }
            return;
        }

        hourPointer.transform.eulerAngles = new Vector3(hourPointer.transform.eulerAngles.x, hourPointer.transform.eulerAngles.y, hourAngle);
        minutePointer.transform.eulerAngles = new Vector3(minutePointer.transform.eulerAngles.x, minutePointer.transform.eulerAngles.y, minutesAngle);
        secondPointer.transform.eulerAngles = new Vector3(secondPointer.transform.eulerAngles.x, secondPointer.transform.eulerAngles.y, secondsAngle);
    }
}
