/*
 * Reads mouse, touch and keyboard input each frame to move and zoom the main camera, open or close
 * menus, restart the level and delete placed elements. Update runs the handlers in a fixed order
 * and skips the mouse drag whenever a finger is down. Zoom and drag share the same limits. The
 * orthographic size stays between 4 and Manager.proj_limit for the level, and the camera position
 * is clamped by posLimit, cam_y_min and cam_y_max, all of which depend on the current size.
 * mousePrePos and camPrePos hold the anchor of the current drag, and scalingFlag links pinch zoom
 * to the one-finger drag.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class Controller : MonoBehaviour {

    //Variables
    [SerializeField]
    private General gen;
    [SerializeField]
    private Camera mainCam;//Main Camera
    private bool scalingFlag = false;//Flag needed when switch from 2 fingers to 1 finger
    /// <summary>
    /// Screen position where the current drag began. It is paired with camPrePos, the camera
    /// position at that moment.
    /// </summary>
    private Vector2 mousePrePos=Vector2.zero;
    private Vector3 camPrePos=Vector3.zero;


    //When go to the trash bin need to double click
    private float catchTime = 0.25f, lastClickTime = 0;

    /// <summary>
    /// Replaces any serialized camera with Camera.main.
    /// </summary>
    void Start()
    {
         mainCam = Camera.main;
    }

    void Update()
    {
        
        EscapeChecker();
        CameraScalingPhone();
        CameraScalingPc();
        RestartGame();
        ScrollPhone();
        // By default Unity also reports touches as mouse input, so the mouse drag is skipped while
        // fingers are down and does not compete with the touch handlers.
        if (Input.touchCount == 0)//If not use two fingers
        {
            ScrollPc();
        }

        DeleteOnClick();
    }

    //Delete element where we mouse clicked, or with double click the trash bin
    void DeleteOnClick()
    {
         Rect rect_header = Tool.Rects(0, 20, Screen.width, 130);//Detect the header menu

        //Detect the bars at the left and right corners
        Rect rect_left = Tool.ReverseYrect(0, 150, 500, 130);
        Rect rect_right = Tool.ReverseXYrect(0, 150, 350, 130);
        // Detect these menus from input
         bool outOfHeader = !rect_header.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y));

        // Input.mousePosition counts y from the bottom of the screen, so y is flipped with
        // Screen.height before testing the menu rectangles.
        bool outOfLeft = !rect_left.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        bool outOfRight = !rect_right.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

        // A single click erases only in eraser mode, with fewer than two fingers and outside all
        // three menu areas. General.Deleter does the removal.
        if (Manager.eraser && Input.GetMouseButtonDown(0) && Input.touchCount < 2 && Manager.available && outOfHeader &&outOfLeft && outOfRight ) {
                gen.Deleter();
            }

        //Checking if did double click the trash bin
        //Need to double-click to make it.
         Manager.isDoubleClick = false;       
          
            // Manager.isDoubleClick was cleared just above, so it is true only in the frame a
            // double-click is handled. Clicks count only in draw mode, with the eraser off, the
            // setting on and Manager.busy false.
            if (Manager.setDoubleClick && Manager.available && Manager.draw && !Manager.eraser && Input.GetMouseButtonDown(0) && Input.touchCount < 2 && !Manager.busy ) {
                
                // Example: clicks at 1.00 s and 1.20 s differ by 0.20 s, which is under catchTime
                // 0.25, so the second click triggers. lastClickTime is updated on every qualifying
                // click, even when this test fails, so a third click at 1.60 s is compared against
                // 1.20 s.
                if (Time.time - lastClickTime < catchTime && outOfHeader && outOfLeft && outOfRight ) {
                    //delete all beam size
                    GameObject[] objs_beam = GameObject.FindGameObjectsWithTag("Beam");
                    foreach (GameObject g in objs_beam)
                    {
                        // Only beams with a Collider2D are set to size 0 before Deleter runs.
                        if (g.GetComponent<Collider2D>())
                        {
                            g.GetComponent<Beam>().Setsize(0);
                        }
                    }
                    gen.Deleter();
                    //Set flag as soon as did double click trash bin
                    Manager.isDoubleClick = true;

                    //restore all beam size
                    objs_beam = GameObject.FindGameObjectsWithTag("Beam");
                    // The tag is searched again after Deleter, and every beam found is set back to
                    // size 1, including beams without a Collider2D.
                    foreach (GameObject g1 in objs_beam)
                    {
                        g1.GetComponent<Beam>().Setsize(1);
                    }
                }
                lastClickTime = Time.time;
            }    
    }


     void EscapeChecker()
    {
        // Escape opens the quit menu while Manager.available is true. Otherwise it clears every
        // open menu flag at once.
        if (Input.GetKeyDown(KeyCode.Escape)) {
     if (Manager.available)
            {
                Manager.quitMenu = true;
            }
            else
            {
                if (Manager.optionsMenu )
                {
                    Manager.optionsMenu = false;
                    // Closing the options menu saves the settings. Bools are stored as 0 or 1
                    // because PlayerPrefs holds only ints, floats and strings.
                    PlayerPrefs.SetFloat("sensitivity", gen.sensitivity);
                    PlayerPrefs.SetFloat("sound", Music.soundVolume);
                    PlayerPrefs.SetFloat("music", Music.musicVolume);
                    PlayerPrefs.SetInt("quality", gen.qualitySetting);
                    PlayerPrefs.SetInt("setOffset", Convert.ToInt32(General.isSetOffset));
                    PlayerPrefs.SetInt("setDoubleClick", Convert.ToInt32(Manager.setDoubleClick));
                    PlayerPrefs.Save();
                    gen.QualityFix();
                    QualitySettings.SetQualityLevel(gen.qualitySetting, true);

                }

                if (Manager.restartMenu)
                {
                    Manager.restartMenu = false;
                }

                if (Manager.quitMenu)
                {
                    Manager.quitMenu = false;
                }
               

                if (Manager.unlockedMenu)
                {
                    Manager.unlockedMenu = false;
                }

                if (Manager.tutorialMenu)
                {
                    Manager.tutorialMenu = false;
                }

                if (Manager.saveMenu)
                {
                    Manager.saveMenu = false;
                }

                if (Manager.loadMenu)
                {
                    Manager.loadMenu = false;
                }

                if (Manager.gameFinished)
                {
                    Manager.gameFinished = false;
                }

                if (Manager.adsMenu)
                {
                    Manager.adsMenu = false;
                }
            }

            // Time scale returns to 1 on every Escape press, whichever branch ran.
            Time.timeScale = 1;
        }
    }

    //Scaling the main camera in pc
    void CameraScalingPc() {
        if (Input.GetAxis("Mouse ScrollWheel") != 0 && Manager.available)
        {
            // Scrolling down grows the orthographic size, which shows more of the level. Each step
            // changes the size by orthoZoomSpeed * 15.
            if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                Camera.main.orthographicSize += gen.orthoZoomSpeed * 15;
            }
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                Camera.main.orthographicSize -= gen.orthoZoomSpeed * 15;
            }
        


            // Size is clamped to [4, proj_limit]. The Min runs first, so if a limit were below 4
            // the result would be 4.
            Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, Manager.proj_limit[Manager.level]);
            Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 4.0f);

            // The x limit shrinks as the view grows. For example, posLimit 20 and size 6 give 20 -
            // 9.5 = 10.5, so x stays within [-10.5, 10.5].
            float wall_pos = Manager.posLimit[Manager.level] - Camera.main.GetComponent<Camera>().orthographicSize * 1.5833334f ;
            Vector3 pos = Vector3.zero;
            pos = Camera.main.transform.position;
            if (pos.x > wall_pos)
            {
                pos.x = wall_pos;
            }
            if (pos.x < -wall_pos)
            {
                pos.x = -wall_pos;
            }
             // y is kept at least size - cam_y_min and, applied last, at most cam_y_max - size.
             // For example, size 5, cam_y_min 2 and cam_y_max 15 allow y in [3, 10].
             pos.y=  Mathf.Max(1 * ( Camera.main.orthographicSize - Manager.cam_y_min[Manager.level]),pos.y);
             pos.y = Mathf.Min(1 * (Manager.cam_y_max[Manager.level] - Camera.main.orthographicSize), pos.y);
             Camera.main.transform.position = pos;
        }
    }

    //Scaling the main camera in phone
    void CameraScalingPhone()
    {
        // Runs only for exactly two touches on an orthographic camera.
        if ((Input.touchCount == 2 && Manager.available && (mainCam.orthographic)))
        {
            Touch touch = Input.GetTouch(0);
            Touch touch1 = Input.GetTouch(1);
            

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touch.position - touch.deltaPosition;
            Vector2 touchOnePrevPos = touch1.position - touch1.deltaPosition;


            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touch.position - touch1.position).magnitude;
            // difference is positive when the fingers move closer, which grows the size and zooms
            // out. Spreading the fingers zooms in, and both directions are scaled by
            // orthoZoomSpeed and sensitivity.
            float difference = prevTouchDeltaMag - touchDeltaMag;
            mainCam.orthographicSize +=
                    difference * gen.orthoZoomSpeed * gen.sensitivity;


            // Applies the same size and position limits as the scroll-wheel path.
            mainCam.orthographicSize = Mathf.Min(Camera.main.orthographicSize, Manager.proj_limit[Manager.level]);
            mainCam.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 4.0f);

            float wall_pos =
                Manager.posLimit[Manager.level] - mainCam.orthographicSize * 1.5833334f;
            Vector3 pos = Vector3.zero;
            pos = Camera.main.transform.position;
            if (pos.x > wall_pos)
            {
                pos.x = wall_pos;
            }
            if (pos.x < -wall_pos)
            {
                pos.x = -wall_pos;
            }
            pos.y = Mathf.Max(1 * (Camera.main.orthographicSize - Manager.cam_y_min[Manager.level]), pos.y);
            pos.y = Mathf.Min(1 * (Manager.cam_y_max[Manager.level] - mainCam.orthographicSize), pos.y);
            mainCam.transform.position = pos;
           
            // Tells ScrollPhone to re-anchor the drag, so the one-finger drag after a pinch starts
            // from the current camera and finger positions.
            scalingFlag = true;
            }
    }

    //Scrolling in pc
    void ScrollPc() {

        // A press records the anchor. While the button is held, the camera is placed relative to
        // that anchor rather than moved by per-frame deltas.
        if ( !Manager.busy && Manager.available) {
            if (Input.GetMouseButtonDown(0))
            {
                mousePrePos.x = Input.mousePosition.x;
                mousePrePos.y = Input.mousePosition.y;
                camPrePos = Camera.main.transform.position;
            }

            if (Input.GetMouseButton(0))
            {
                Vector3 mousePos = Vector3.zero;
                mousePos.x = Input.mousePosition.x;
                mousePos.y = Input.mousePosition.y;

                // Both screen points are converted with the current camera, so their difference is
                // the drag distance in world units. Adding it to camPrePos keeps the grabbed point
                // under the pointer.
                Vector3 pos = camPrePos + Camera.main.ScreenToWorldPoint(new Vector3(mousePrePos.x, mousePrePos.y, Camera.main.nearClipPlane)) - Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, Camera.main.nearClipPlane));
                // The camera depth is forced to -10, whatever the converted points give.
                pos.z = -10;
                float wall_pos = Manager.posLimit[Manager.level] - Camera.main.GetComponent<Camera>().orthographicSize * 1.5833334f ;
                // Applies the same x and y limits as the zoom code, here with Clamp.
                pos.x = Mathf.Clamp(pos.x, -wall_pos, wall_pos);
                pos.y = Mathf.Clamp(pos.y,Camera.main.orthographicSize- Manager.cam_y_min[Manager.level], Manager.cam_y_max[Manager.level]- Camera.main.orthographicSize);
                Camera.main.transform.position = pos;
            }
        }
    }

    //scrolling in phone
    void ScrollPhone() {

        // During a pinch, CameraScalingPhone sets the flag earlier in the same Update and this
        // block clears it, re-anchoring on the first touch each frame. The one-finger drag does
        // not run in those frames.
        if (scalingFlag && Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            mousePrePos.x = touch.position.x;
            mousePrePos.y = touch.position.y;
            camPrePos = Camera.main.transform.position;
            scalingFlag = false;
        }

      
        if (Input.touchCount == 1 && !Manager.busy  && Manager.available && !scalingFlag)
        {
            Touch touch = Input.GetTouch(0);

            // Began records the anchor and Moved repositions the camera from it. Stationary and
            // Ended leave the camera where it is.
            switch (touch.phase) {
                case TouchPhase.Began:
                    mousePrePos.x = touch.position.x;
                    mousePrePos.y = touch.position.y;
                    camPrePos = Camera.main.transform.position;
                    break;
                case TouchPhase.Moved:
                    Vector3 mousePos = Vector3.zero;
                    mousePos.x = touch.position.x;
                    mousePos.y = touch.position.y;

                    Vector3 pos = camPrePos + Camera.main.ScreenToWorldPoint(new Vector3(mousePrePos.x, mousePrePos.y, Camera.main.nearClipPlane)) - Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, Camera.main.nearClipPlane));
                    pos.z = -10;
                    float wall_pos = Manager.posLimit[Manager.level] - Camera.main.GetComponent<Camera>().orthographicSize * 1.5833334f ;
                    pos.x = Mathf.Clamp(pos.x, -wall_pos, wall_pos);
                    pos.y = Mathf.Clamp(pos.y, Camera.main.orthographicSize - Manager.cam_y_min[Manager.level], Manager.cam_y_max[Manager.level] - Camera.main.orthographicSize);
                    Camera.main.transform.position = pos;
                    break;
            }
        }
    }   

    //Restart game if the R key is pressed
    void RestartGame()
    {
        // Reloads the scene named by the level number; for example, level 3 loads the scene called
        // 3. GetKey is true on every frame the key is held.
        if(Input.GetKey(KeyCode.R))
        {
            StartCoroutine(gen.LoadAsyncScene(Manager.level.ToString()));
        }
    }
}
