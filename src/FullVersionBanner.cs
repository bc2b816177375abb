/*
 * Animates a banner that pops in and closes on tap: the gum ball grows from nothing, five stars
 * spin and pulse, and a tap that hits the menu button or this object's own collider destroys the
 * banner.
 */
using UnityEngine;

public class FullVersionBanner : MonoBehaviour {
    public Tools linkTools;
    public GameObject boomStars;
    public GameObject boomGumprefab;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;
    public GameObject Star4;
    public GameObject Star5;
    public GameObject GumBall;
    public GameObject RestartButton;
    public GameObject MenuButton;
    public GameObject MenuButtonGameCenterTable;
    public GameObject handHelper;
    public Texture starON;
    public Texture starOFF;
    public TextMesh levelNum;
    public TextMesh levelScore;
    public Logic linkLogic;
    private float gumSpeed = 0.5f;
    private float currentTime;
    public int maxStars = 5;
    public Vector3 maxGum;
    bool clickedOnes = false;
    private bool visualLocker = false;
    void Awake()
    {
        GumBall.transform.localScale = Vector3.zero;
        // maxGum is reset to one here, replacing any inspector value.
        maxGum = Vector3.one;
        linkTools = GameObject.Find("Tools").GetComponent<Tools>();
    }

	// Use this for initialization
	void Start () {
   
	}

    // Update is called once per frame
    void Update()
    {
        currentTime += Time.deltaTime;
        // Lerp clamps its factor, so with gumSpeed 0.5 the ball reaches full size after 2 seconds
        // and stays there.
        GumBall.transform.localScale = Vector3.Lerp(Vector3.zero, maxGum, currentTime * gumSpeed);
        if (GumBall.transform.localScale == maxGum)
        {
            clickedOnes = true;
        }

        Star1.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
        // Scale oscillates between 90 and 110 with sin(4t), a period of about 1.57 seconds, while
        // each star turns 30 degrees per second.
        Star1.transform.localScale = Vector3.one * (100 + Mathf.Sin(currentTime * 4) * 10);
        Star2.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
        Star2.transform.localScale = Vector3.one * (100 + Mathf.Sin(currentTime * 4) * 10);
        Star3.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
        Star3.transform.localScale = Vector3.one * (100 + Mathf.Sin(currentTime * 4) * 10);
        Star4.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
        Star4.transform.localScale = Vector3.one * (100 + Mathf.Sin(currentTime * 4) * 10);
        Star5.transform.Rotate(new Vector3(0, 0, 1), 30 * Time.deltaTime, Space.Self);
        Star5.transform.localScale = Vector3.one * (100 + Mathf.Sin(currentTime * 4) * 10);

        if (linkTools.input.mouseup)
        {

            // The ray is cast from the stored input position through the main camera, so only 3D
            // colliders can be hit.
            Ray ray = Camera.main.ScreenPointToRay(linkTools.input.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Input is reset on any collider hit, even one that is neither the menu button nor
                // the banner.
                linkTools.input.Reset();
                // Both the menu button and the banner itself simply destroy the banner.
                if (hit.collider.gameObject == MenuButton)
                {
                    ClickOnMenu();
                }
                else
                    if (hit.collider.gameObject == gameObject)
                    {
                        ClickOnMyBubble();
                    }
            }
        }

	}

    void ClickOnMyBubble()
    {
        Destroy(gameObject);
    }

    void ClickOnMenu()
    {
        Destroy(gameObject);
    }
}
