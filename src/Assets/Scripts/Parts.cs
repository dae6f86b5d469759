using UnityEngine;

public class Parts : MonoBehaviour
{
    /// <summary>
    /// Screw clears this when finished, and Tool.SortParts drops parts whose flag is false.
    /// </summary>
    public bool usable = true; //set this to true by default because this script is supposed to be a parent script for the screw.
}
