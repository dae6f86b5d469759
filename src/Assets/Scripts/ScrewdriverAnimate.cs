using UnityEngine;

public class ScrewdriverAnimate : MonoBehaviour
{
    public float rotationSpeed;
    private Screwdriver driver;
    public Screw currentScrew;

    private void Awake()
    {
        // Looks only on this GameObject, so driver is null when no Screwdriver is attached.
        driver = GetComponent<Screwdriver>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
