/*
 * A part worked by the screwdriver: Turn shifts the count of turns left. Once the count reaches
 * zero or below, Update marks the screw unusable, which drops it from Tool's matching list, and
 * deactivates it.
 */
using UnityEngine;

public class Screw : Parts
{
    [SerializeField] private int turnsRemaining = 3;
    [SerializeField] private Screwdriver screwdriver;
    [SerializeField] private float rotationSpeed;
    public bool selected = false;
    public bool spinning = false;

    private void Awake()
    {
        screwdriver = FindObjectOfType<Screwdriver>();
    }

    // Update is called once per frame
    void Update()
    {
        if (turnsRemaining <= 0)
        {
            Debug.Log("I am done");
            usable = false;
            gameObject.SetActive(false);
        }

        if (spinning == true)
        {
            this.transform.eulerAngles += new Vector3(0f, 0f, rotationSpeed * Time.deltaTime);
        }
    }

    public void Turn(int turns)
    {
        turnsRemaining += turns;
    }
}
