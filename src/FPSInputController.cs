/*
 * Turns touch input and on-screen button presses into first-person control. While the static
 * levelComplete flag is true, each frame feeds drag and touch directions from the touch area into
 * the motor. Button events drive shooting, a three-step zoom cycle and pausing. An active
 * game-over or level-complete dialog blocks shooting, starting a zoom and pausing.
 */
using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    GunHanddle gunHanddle;
    private FPSController FPSmotor;
    private TouchScreenVal touchMove;
    /// <summary>
    /// Static and initially true; while false, Update hides the buttons dialog and passes no input
    /// to the motor.
    /// </summary>
    public static bool levelComplete = true;

    /// <summary>
    /// The three flags form a zoom cycle in which one is true at a time; zoomBool true means the
    /// next press starts zooming.
    /// </summary>
    private bool zoomBool = true;
    private bool zoomInBool;
    private bool zoomOutBool;

    public GameObject fireButton;
    public GameObject zoomButton;
    public GameObject pauseButton;

    public GameObject buttonsDialog;
    public GameObject pauseDialog;
    public GameObject timerDialog;
    public GameObject gameoverDialog;
    public GameObject levelCompDialog;

    public static bool pauseBool;

    public GameObject scopeImg;
    // Use this for initialization

     void Start()
    {
        pauseDialog.SetActive(false);
        buttonsDialog.SetActive(true);

        timerDialog.SetActive(true);

        // Handlers use gunHanddle, which is set in Awake, and Unity runs Awake before Start.
        fireButton.GetComponent<DialogButton>().TouchDown_Click_Event += ShootGun;
        zoomButton.GetComponent<DialogButton>().TouchDown_Click_Event += ZoomGun;
        pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += pauseGame;
        
        
        Application.targetFrameRate = 60;
        // Multiplies before dividing in integer math, so a 1366-pixel-wide screen gives 4098 / 4 =
        // 1024 pixels of touch width.
        touchMove = new TouchScreenVal(new Rect(0, 0, 3 * Screen.width / 4, Screen.height));
    }

    void Awake()
    {
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();
    }

    // Update is called once per frame

    void Update()
    {
       if (levelComplete == true)
        {
            FPSmotor.Holdbreath(0f);

            FPSmotor.Boost(1.4f); 
            {
                // Drag steers the view, while plain touch below moves the player, mapping touch y
                // to the z axis.
                Vector2 dragDirection = touchMove.OnDragDirection(true);
                FPSmotor.Aim(dragDirection);
            }
            {
                Vector2 touchDirection = touchMove.OnTouchDirection(false);
                FPSmotor.Move(new Vector3(touchDirection.x, 0, touchDirection.y));
            }
            buttonsDialog.SetActive(true);
        }
        else
        {
            buttonsDialog.SetActive(false);
        }
    }

    public void ShootGun(GameObject sender)
    {
        if (gameoverDialog.activeSelf || levelCompDialog.activeSelf)
        { return; }
        gunHanddle.Shoot();
    }

    public void ZoomGun(GameObject sender)
    {
        Zooming();
    }

    public void pauseGame(GameObject sender)
    {
        TogglePause();
    }

    void Zooming()
    {
        // Press one calls Zoom, press two calls ZoomAdjust(1), and press three calls Zoom then
        // ZoomAdjust(-1) and returns to the start; only the first press checks the dialogs.
        if (zoomBool)
        {
            if (gameoverDialog.activeSelf ||levelCompDialog.activeSelf)
            { return; }
            gunHanddle.Zoom();
            zoomBool = false;
            zoomInBool = true;
            zoomOutBool = false;
        }
        else if(zoomInBool)
        {
            gunHanddle.ZoomAdjust(1);
            zoomBool = false;
            zoomInBool = false;
            zoomOutBool = true;
        }
        else if (zoomOutBool)
        {
            gunHanddle.Zoom();
            gunHanddle.ZoomAdjust(-1);
            zoomBool = true;
            zoomInBool = false;
            zoomOutBool = false;
        }
    }

    void TogglePause()
    {
        if (gameoverDialog.activeSelf || levelCompDialog.activeSelf)
        { return; }

        // Toggles on each call, so two presses return to the unpaused state.
        pauseBool = !pauseBool;
        if (pauseBool)
        {

            // A time scale of 0 freezes time-scaled motion until resume sets it back to 1.
            Time.timeScale = 0;
            pauseDialog.SetActive(true);
            buttonsDialog.SetActive(false);
            // Resets the zoom cycle so the first zoom press after resuming starts it again.
            gunHanddle.zoomFinish();
            zoomBool = true;
            zoomInBool = false;
            zoomOutBool = false;
            timerDialog.SetActive(false);


            scopeImg.SetActive(false);
            zoomButton.SetActive(false);
            fireButton.SetActive(false);

             // Looks up the camera by name on every toggle and stops its audio, which resume plays
             // again.
             GameObject.Find("FPSCamera").audio.Stop();
           


            pauseBool = true;

            GssAdSdk.TenlogixAds.getInterestitial("Pause");
        }
        else
        {

            Time.timeScale = 1;
            timerDialog.SetActive(true);
            pauseDialog.SetActive(false);
            buttonsDialog.SetActive(true);
            
            zoomButton.SetActive(true);
            fireButton.SetActive(true);


            GameObject.Find("FPSCamera").audio.Play();
            
         
            pauseBool = false;
        }
    }

}
