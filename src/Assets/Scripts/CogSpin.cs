using UnityEngine;

/// <summary>
/// Spins a cog following a constant rate.
/// </summary>
public class CogSpin : MonoBehaviour
{
    /// <summary>
    /// Speed of spin.
    /// </summary>
    [SerializeField] float spinSpeed;
    
    /// Start is called before the first frame update
    void Start()
    {
        
    }

    /// Update is called once per frame
    void Update()
    {
        // Degrees per second scaled by frame time, so the rate does not depend on frame rate. A
        // positive speed turns counterclockwise.
        transform.eulerAngles += new Vector3(0f, 0f, spinSpeed * Time.deltaTime);
    }
}
