using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

// Tool Inherits from Monobehavior.
[Serializable]
public class LayerCompleteEvent : UnityEvent<GameObject>
{

}

/// <summary>
/// blueprint!!!
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Tool : MonoBehaviour
{
    //serialized
    [SerializeField] private Vector3 velocity;

    [SerializeField] private float m_maxHorizontalSpeed;
    [SerializeField] private float m_maxVerticalSpeed;
    [SerializeField] private float m_accelerationTimeFromRest;
    [SerializeField] private float m_decelerationTimeToRest;
    [SerializeField] private string[] layers = new string[4];
    /// <summary>
    /// With 4 layers, 3 is the last index, which LayerCheck treats as the final layer.
    /// </summary>
    [SerializeField] private int currentLayer = 3;
    [SerializeField] private float rotateTowardsFactor;
    [SerializeField] private float RotateSpeedInDeg;
    [SerializeField] private float distanceFromPoint;
    

    //class variable

    private Rigidbody2D m_rigidbody2D;
    public LayerCompleteEvent OnLayerComplete = new LayerCompleteEvent();
    public List<Parts> m_parts = new List<Parts>();

    public List<Parts> m_MatchingLayerParts = new List<Parts>();
    private GameManager gm;
    public Screw currentScrew;
    public bool connectedToPart;
    private bool endGameStarted;

    /// <summary>
    ///     function that returns a bool based off user's input
    /// </summary>
    public bool IsMoving()
    {
        if (PlayerInput.GetDirectionalInput().x != 0)
        {
            return true;
        }

        if (PlayerInput.GetDirectionalInput().y != 0)
        {
            return true;
        }

        return false;
    }

    private void Awake()
    {
        m_rigidbody2D = GetComponent<Rigidbody2D>();
        // gm is needed by LayerCheck for EndGameFade and MoveAfterUse.
        gm = FindObjectOfType<GameManager>();

        if (gm == null)
        {
            Debug.LogWarning("Could not find GameManager");
            return;
        }
    }

    /// <summary>
    ///     function that changes the velocity of the tool based off input
    /// </summary>
    public void ToolMovement()
    {
        if (IsMoving())
        {
            // Speed grows by max / accelerationTime per second, so it reaches max after
            // m_accelerationTimeFromRest seconds. For example, 5 / 0.5 gives 10 units/s². A zero
            // time gives infinity, which the clamp below turns into max.
            velocity.x += m_maxHorizontalSpeed / m_accelerationTimeFromRest * Time.deltaTime;
            velocity.y += m_maxVerticalSpeed / m_accelerationTimeFromRest * Time.deltaTime;
        }
        else
        {
            velocity.x -= m_maxHorizontalSpeed / m_decelerationTimeToRest * Time.deltaTime;
            velocity.y -= m_maxVerticalSpeed / m_decelerationTimeToRest * Time.deltaTime;
        }

        // velocity holds only a magnitude in [0, max]. The direction comes from the input sign in
        // ApplyMovement.
        velocity.x = Mathf.Clamp(velocity.x, 0, m_maxHorizontalSpeed);
        velocity.y = Mathf.Clamp(velocity.y, 0, m_maxVerticalSpeed);
    }

    /// <summary>
    ///     Sorts all of a parts list depending on if it is usable matches the layer that the tool is on
    /// </summary>
    public void SortParts()
    {
        foreach (Parts part in m_parts)
        {
            // Parts match by sprite sorting layer name. The Contains check keeps the list free of
            // duplicates.
            if (part.GetComponent<SpriteRenderer>().sortingLayerName == GetComponent<SpriteRenderer>().sortingLayerName
                && part.usable == true
                && !m_MatchingLayerParts.Contains(part))
            {
                m_MatchingLayerParts.Add(part);
            }
        }

        if (m_MatchingLayerParts.Count > 0)
        {
            // Iterates a copy so removing from the list does not break the enumeration.
            foreach (Parts part in m_MatchingLayerParts.ToList())
            {
                if (part.usable == false)
                {
                    m_MatchingLayerParts.Remove(part);
                    // Stops at the first unusable part, so the rest are checked and the list
                    // sorted on a later call.
                    return;
                }

                if (part.GetComponent<SpriteRenderer>().sortingLayerName != GetComponent<SpriteRenderer>().sortingLayerName)
                {
                    m_MatchingLayerParts.Remove(part);
                }
            }
        }

        // Nearest first by squared distance. PointTowards and Connect use index 0.
        m_MatchingLayerParts = m_MatchingLayerParts.OrderBy(x => (transform.position - x.transform.position).sqrMagnitude).ToList();
    }

    /// <summary>
    ///     Looks at the current layer the tool is on and checks if there are any more matching parts. If not it swaps the layer.
    /// </summary>
    public void LayerCheck()
    {
        // On the last layer with no parts left, the ending runs once. endGameStarted keeps it from
        // restarting.
        if (currentLayer == layers.Length - 1 && m_MatchingLayerParts.Count == 0)
        {
            if (!endGameStarted)
            {
                endGameStarted = true;
                // Requires EndGameFade on the same object as the GameManager.
                gm.GetComponent<EndGameFade>().EndGameSequence();
            }
            return;
        }
        if (m_MatchingLayerParts.Count == 0)
        {
            Debug.Log("Next Layer");
            
            // Uses the index of the layer being left, before the increment. MoveAfterUse therefore
            // needs an entry for every layer except the last.
            gm.GetComponent<MoveAfterUse>().MovePieceAfterUse(currentLayer);
            currentLayer++;
            // Changing the tool's sorting layer switches which parts SortParts matches from the
            // next frame on.
            GetComponent<SpriteRenderer>().sortingLayerName = layers[currentLayer];
        }
    }

    /// <summary>
    ///     points the tool towards the closest part that is on it's current layer
    /// </summary>
    public void PointTowards()
    {
        if (m_MatchingLayerParts.Count > 0)
        {
            Vector3 facingTowards = m_MatchingLayerParts[0].transform.position - transform.position;
            // 0 rad means facing +x, so the sprite's forward must point right.
            float angle = Mathf.Atan2(facingTowards.y, facingTowards.x);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle * Mathf.Rad2Deg);
        }
    }

    /// <summary>
    ///     connects the tool to a part when the trigger is pulled and the two are close to each other.
    /// </summary>
    public void Connect()
    {
        if (Input.GetAxis("RightTrigger") != 0 && m_MatchingLayerParts.Count > 0)
        {
            // distanceFromPoint is compared to a squared distance, so 0.25 means within 0.5 units.
            if ((this.transform.position - m_MatchingLayerParts.First().transform.position).sqrMagnitude < distanceFromPoint)
            {
                this.transform.position = m_MatchingLayerParts.First().transform.position;
                // The nearest part must carry a Screw component here.
                currentScrew = m_MatchingLayerParts.First().GetComponent<Screw>();
                currentScrew.selected = true;
                connectedToPart = true;
            }
        }
        else
        {
            // Releasing the trigger, or having no parts, disconnects. currentScrew keeps its last
            // value.
            connectedToPart = false;
        }
    }

    public void ApplyMovement()
    {
        // The magnitude is multiplied by the raw input per axis, so diagonals move at full speed
        // on both axes.
        m_rigidbody2D.velocity = new Vector2(velocity.x * PlayerInput.GetDirectionalInput().x, velocity.y * PlayerInput.GetDirectionalInput().y);
    }
}
