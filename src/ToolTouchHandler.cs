using UnityEngine;

/// <summary>
/// A dragged tool. Touching its collider starts the select state, dragging moves it in front of the
/// scene, and releasing returns it home.
/// </summary>
public class ToolTouchHandler : TouchHandler
{
    public GameplayController GP_Controller;
    /// <summary>
    /// While dragged, the tool is placed at this fixed z.
    /// </summary>
    private float selectedZ = -7f;
    [SerializeField]
    private GameObject dyerEffect;
    private Color hairColor;
    public Vector3 orignalPosition;
    protected bool isClicked = false;
    /// <summary>
    /// The drag offsets are fractions of the screen size. For example, 0.1 on a 1080-pixel-wide
    /// screen shifts the tool by 108 units.
    /// </summary>
    public float DragPositionOffsetX = 0.0f;
    public float DragPositionOffsetY;
    public bool isColliderDisable=false; // as we are processing null object so make it true and process it accordingly 
    public GameObject effect;// If there is any effect to show or hide during the touch

    protected virtual void Start()
    {
         cam = GameObject.Find("tk2dCamera").GetComponent<Camera>();
         hairColor = new Color(0, 0, 0);
    }

    protected override void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType)
    {
        Ray ray = cam.ScreenPointToRay(tapPositon);
        RaycastHit hit;
        //Only perform select state if we touch the touch handler because during end we work with base touch handler class 
        // and can turn on/off the touch handlers simultaneously 
        if (collider.Raycast(ray, out hit, 100000000))
        {
            GP_Controller.initToolSelectState(GetComponent<ToolInfo>());
            isClicked = true;

            if (isColliderDisable)
            {
                // The collider is disabled while the tool is held and re-enabled in both return
                // methods.
                collider.enabled = false;
            }
        }
    }

    protected override void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
    {
        if (isClicked)
        {
            tapPosition = cam.ScreenToWorldPoint(tapPosition);
            transform.position = new Vector3(tapPosition.x + DragPositionOffsetX * Screen.width,
                tapPosition.y + DragPositionOffsetY * Screen.height, selectedZ);
        }
    }

    protected override void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType)
    {
        //Only perform select state if we touch the touch handler because during end we work with base touch handler class 
        // and can turn on/off the touch handlers simultaneously 
        if (isClicked)
        {
            backToOrignalPos();
        }
    }

    /// <summary>
    /// Returns the tool home and ends the select state. Trigger scripts also call this to drop the
    /// tool once it is used.
    /// </summary>
    public void backToOrignalPos()
    {
        isClicked = false;
        transform.localPosition = orignalPosition;
        GP_Controller.EndToolSelectState(GetComponent<ToolInfo>());
        //If there any Colider then do the processing 
        if (isColliderDisable)
        {
            collider.enabled = true;
        }
    }

    /// <summary>
    /// Same as backToOrignalPos, but EndToolSelectState is not called.
    /// </summary>
    public void backToOrignalPosWithoutMagnifier()
    {
        isClicked = false;
        transform.localPosition = orignalPosition;      
        //If there any Colider then do the processing 
        if (isColliderDisable)
        {
            collider.enabled = true;
        }
    }

    void Update()
    {
        if (isClicked)
        {
            showParticles();
        }



    }

    /// <summary>
    /// While the spray is held, this spawns four effect copies every frame at random offsets up and
    /// to the left of the tool. Nothing here destroys the copies.
    /// </summary>
    void showParticles()
    {
        if (GetComponent<ToolInfo>().SelectedTool.ToString().Equals(Constant.TOOLS.HAIR_SPRAY.ToString()) &&
            effect != null)
        {
            GameObject effect1 = (GameObject)Instantiate(effect);
            effect1.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(40, 90),
                transform.position.y + UnityEngine.Random.Range(70, 100), transform.position.z);

            GameObject effect2 = (GameObject)Instantiate(effect);
            effect2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(40, 90),
                transform.position.y + UnityEngine.Random.Range(70, 100), transform.position.z);

            GameObject effect3 = (GameObject)Instantiate(effect);
            effect3.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(40, 90),
                transform.position.y + UnityEngine.Random.Range(70, 100), transform.position.z);

            GameObject effect4 = (GameObject)Instantiate(effect);
            effect4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(40, 90),
                transform.position.y + UnityEngine.Random.Range(70, 100), transform.position.z);

        }
    }
}
