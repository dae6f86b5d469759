/*
 * A player tool that moves freely until connected to a part, then reads right-stick circles to
 * turn the connected screw. Each frame runs Tool's steps in order: sort parts, aim at the nearest,
 * connect on trigger, then turning, then the layer check; physics movement runs in FixedUpdate. A
 * clockwise circle calls Turn(1) on the screw and a counterclockwise one Turn(-1).
 */
using UnityEngine;

public class Screwdriver : Tool
{
    private string currentSequence;
    private string clockwiseSequence = "abcd";
    private string counterClockwiseSequence = "adcb";
    [SerializeField] public int counter;
    public bool rotating;

    /// Start is called before the first frame update
    void Start()
    {
        currentSequence = "";
        counter = 0;
    }

    /// Update is called once per frame
    void Update()
    {
        // Movement input is ignored while connected, so the tool stays on the screw it snapped to.
        if (connectedToPart == false)
        {
            ToolMovement();
        }

        SortParts();
        PointTowards();
        Connect();

        Turn();

        if (rotating == true)
        {
            // With stick input but no screw connected, Update returns early and skips LayerCheck
            // for that frame.
            if (currentScrew == null)
            {
                return;
            }
            currentScrew.spinning = true;
        }

        LayerCheck();
    }

    private void FixedUpdate()
    {
        ApplyMovement();
    }

    //onto the turning part

    private void Turn()
    {
        Vector2 direction = new Vector2(Input.GetAxisRaw("RightAnalogX"), Input.GetAxisRaw("RightAnalogY"));

        // Releasing the stick resets counter but keeps currentSequence, so letters from an earlier
        // circle can still complete the next one.
        if (direction.magnitude == 0)
        {
            counter = 0;
            rotating = false;
        }
        else
        {
            rotating = true;
        }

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
                // Example: a counterclockwise circle gives -1, so a screw starting with three
                // turns left is gone after three such circles.
                int turn = currentSequence == clockwiseSequence ? 1 : -1;
                currentSequence = "";

                if (currentScrew != null)
                {
                    currentScrew.Turn(turn);
                }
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
