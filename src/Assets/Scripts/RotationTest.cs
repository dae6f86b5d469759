/*
 * Counts full right-stick circles. Each frame, a letter is added for the axis direction the stick
 * points along. When a fifth letter arrives, the last four are compared with the clockwise and
 * counterclockwise orders, raising or lowering counter.
 */
using UnityEngine;

public class RotationTest : MonoBehaviour
{
    // Start is called before the first frame update
    private string currentSequence;
    private string clockwiseSequence = "abcd";
    private string counterClockwiseSequence = "adcb";
    [SerializeField] public int counter;

    void Start()
    {
        currentSequence = "";
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 direction = new Vector2(Input.GetAxisRaw("RightAnalogX"), Input.GetAxisRaw("RightAnalogY"));

        // Normalizing lets a light push count the same as a full one, and diagonal input matches
        // none of the four checks.
        if (direction.normalized == new Vector2(1f, 0f))
        {
            currentSequence = AddCharacter(currentSequence, "a");
        }

        if (direction.normalized == new Vector2(0f, -1f))
        {
            currentSequence = AddCharacter(currentSequence, "b");
        }

        if (direction.normalized == new Vector2(-1f, 0f))
        {
            currentSequence = AddCharacter(currentSequence, "c");
        }

        if (direction.normalized == new Vector2(0f, 1f))
        {
            currentSequence = AddCharacter(currentSequence, "d");
        }

        // Example: right, down, left, up, right gives "aa", "aab", "aabc", "aabcd". Trimmed to
        // "abcd", that matches clockwise, so counter rises and the sequence clears.
        if (currentSequence.Length > 4)
        {
            currentSequence = currentSequence.Substring(currentSequence.Length - 4);

            if (currentSequence == clockwiseSequence)
            {
                counter++;
            }
            else if (currentSequence == counterClockwiseSequence)
            {
                counter--;
            }

            if (currentSequence == clockwiseSequence || currentSequence == counterClockwiseSequence)
            {
                currentSequence = "";
            }
            Debug.Log(counter);
        }
    }

    /// <summary>
    /// Adds a character into the sequence that gets checked by every frame. 
    /// </summary>
    /// <returns>a string of that is 4 characters or lower.</returns>
    private string AddCharacter(string origin, string text)
    {
        // A repeat of the last letter is skipped only once the string has two or more letters, so
        // from empty a held direction yields "aa" and then stops growing.
        if (origin.Length > 1)
        {
            if (origin.Substring(origin.Length - 1) != text)
            {
                origin += text;
            }
        }
        else
        {
            origin += text;
        }

        return origin;
    }
}
