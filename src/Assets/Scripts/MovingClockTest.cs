/*
 * Lets the object be dragged with the mouse: a press on its collider makes it follow the cursor in
 * x and y, and the release stops it.
 */
using UnityEngine;

public class MovingClockTest : MonoBehaviour
{
    bool dragging;
    Vector3 mousePosition;

    // Update is called once per frame
    void Update()
    {
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (dragging == true)
        {
            transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
        }
    }

    private void OnMouseDown()
    {
        dragging = true;
    }

    private void OnMouseUp()
    {
        dragging = false;
    }
}
