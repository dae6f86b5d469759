using UnityEngine;

public class MovingClockTest : MonoBehaviour
{
    bool mouseHover;
    Vector3 mousePosition;

    // Update is called once per frame
    void Update()
    {
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (mouseHover == true)
        {
            transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
        }
    }

    private void OnMouseDown()
    {
        mouseHover = true;
    }

    private void OnMouseUp()
    {
        mouseHover = false;
    }
}
