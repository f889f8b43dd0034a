/*
 * Moves the menu camera between view anchors held in cameras. ChangeCamera pushes the chosen index
 * onto a back stack, sets it as the target and places the car for that view. While mainMenuOn is
 * set, Update eases the camera toward the target. GameplayTurnOn and GameplayTurnOff hand control
 * between this component and the gameplay camera components. Because the class also runs in edit
 * mode, Update reruns Awake there instead of moving the camera.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CameraManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake and read through instance.
    /// </summary>
    static CameraManager _instance;

    public GameObject gamePlayControl;
    public GameObject allerts;
    public Transform main_menu_home;

    public CameraMenuParametrs tutorial;

    public List<CameraMenuParametrs> cameras = new List<CameraMenuParametrs>();
    /// <summary>
    /// A stack of the views shown, the current one on top, so Back returns the one before it.
    /// </summary>
    Stack<int> backList = new Stack<int>();

    public Transform currentCamera;
    public Transform loadingCamera;
    public float speed = 1;

    public bool mainMenuOn;

    public Camera camera;

    int summaryScreenId { get { return summaryScreen.id; } }
    public CameraMenuParametrs summaryScreen;

    int id;
    /// <summary>
    /// Index of the view selected before the latest ChangeCamera; the podMenu check reads it before
    /// it is overwritten.
    /// </summary>
    int prev = 0;

    public bool super_fast;

    static Action<CameraMenuParametrs> ac;

    public static CameraManager instance { get { return _instance; } }

    void Awake()
    {
        _instance = this;
        camera = GetComponent<Camera>();

        // Sorted with the default comparer of CameraMenuParametrs, so indexes follow that ordering
        // rather than the order the list was filled in.
        cameras.Sort();

        // View objects are activated only in play mode, so edit-mode Awake calls leave them as
        // they are.
        if (Application.isPlaying)
        {
            cameras.ForEach(obj =>
                {                   
                        obj.gameObject.SetActive(true);                      
                });        
        }
    }
    public void GameplayTurnOn()
    {
        EventDispatcherGameplayHelp.Instance.OnShow(0);

        GuiManager.instance.gameObject.SetActive(true);

        gameObject.GetComponent<CameraControl>().enabled = true;
        gameObject.GetComponent<CamSmoothFollow>().enabled = true;
        // Load runs after enabling so the follow camera rereads the saved preset.
        gameObject.GetComponent<CamSmoothFollow>().Load();

        EventDispatcherMainMenu.Instance.OnHide(id);
        // Disabling this component stops the menu easing in Update while gameplay runs.
        this.enabled = false;
    }
    public void GameplayTurnOff()
    {
        EventDispatcherGameplayHelp.Instance.OnHide(0);

        GuiManager.instance.gameObject.SetActive(false);
        SingletonBehaviour<GameplayManager>.Instance.TurnOffTutorial();

        gameObject.GetComponent<CameraControl>().enabled = false;
        gameObject.GetComponent<CamSmoothFollow>().enabled = false;
        EventDispatcherMainMenu.Instance.OnHide(id);
        // Re-enabled here, but Update only moves the camera once MenuSetup has set mainMenuOn.
        this.enabled = true;
    }

    public void SetupCar()
    {
        CameraMenuParametrs camParams = cameras[id].GetComponent<CameraMenuParametrs>();
       
        // The car is moved only when neither cameras[prev] nor the new view has dontTouchCar set.
        if (cameras[prev].GetComponent<CameraMenuParametrs>().dontTouchCar == false && camParams.dontTouchCar == false)
         {
            if (camParams.DefaultStartPosition)
            {
                SingletonBehaviour<CarMain>.Instance.SetStartPosition(camParams.StartPoint);

                if (camParams.constantBrake)
                {
                    // A braked view gives the car a small sideways and forward velocity.
                    CurrentCar.rigidBody.velocity = -CurrentCar.transform.right* 0.3f + CurrentCar.transform.forward * 0.1f;

                    CarMain.constantBrake = true;
                    CarMain.inMenuCarMove = false;
                }
                else
                {
                    CarMain.inMenuCarMove = true;
                    CarMain.constantBrake = false;
                }

                if (camParams.constantStearMax)
                {
                    CarMain.constantMaxStear = true;
                }
                else
                {
                    CarMain.constantMaxStear = false;
                }
            }
            else
            {
                CarMain.constantBrake = false;
                CarMain.constantMaxStear = false;
            }
        }
    }
    public void Back()
    {
        // Going back does not push, or the stack would grow on every step; the first view stays.
        if (backList.Count > 1) backList.Pop();
        // With stack [0, 3, 5], Back pops 5 and shows 3 without pushing it again. At least one
        // view must have been pushed through ChangeCamera first.
        ChangeCamera(backList.Peek(),true);
    }
    public void ChangeCamera(int _id, bool back = false)
    {
        Debug.Log("Change camera: " + _id);
        BloonOnCameraMove.intensity = 1;

        if (!back)
        {   
            // Only forward navigation is recorded; Back passes true so the view it returns to is
            // not pushed twice.
            backList.Push(_id);
        }
        
        id = _id;
        CameraMenuParametrs camParams = cameras[id].GetComponent<CameraMenuParametrs>();

        super_fast = camParams.super_fast_camera;

        ChangeCameraPerCar(id);
        currentCamera = cameras[id].transform;

        // If either the new or the previous view is a pod menu, the speed is 4 and the method
        // returns before SetupCar, so the car is not moved; prev is still updated.
        if (camParams.podMenu || cameras[prev].GetComponent<CameraMenuParametrs>().podMenu)
        {
            speed = 4;
            prev = id;         
            return;
        }
        speed = camParams.speed;
        prev = id;

        SetupCar();
    }

    void MenuSetup()
    {
        mainMenuOn = true;
    }

    public void SetupForMainMenu()
    {
        for(int i =0; i < cameras.Count; i ++)
        {
            // Hides the menu of every view by its id before the main menu is shown.
            EventDispatcherMainMenu.Instance.OnHide(cameras[i].id);
        }
        
        GameplayTurnOff();
        MenuSetup();

        QuickCamera(0);


        EventDispatcherMainMenu.Instance.OnShow(0);
    }

    public void ChangeCameraPerCar(int i)
    {
        CameraMenuParametrs camParams = cameras[i].GetComponent<CameraMenuParametrs>();
        CameraPerCar cameraPerCar = camParams.GetComponent<CameraPerCar>();

        if (cameraPerCar != null)
        {
            // Uses the anchor for the current car's id_prefs when it is in range and not null,
            // otherwise entry 0; with 3 entries and id_prefs 5, entry 0 is used.
            if (CurrentCar.car.id_prefs < cameraPerCar.Cameras.Length && cameraPerCar.Cameras[CurrentCar.car.id_prefs] != null)
            {
                cameras[i].transform.localPosition = cameraPerCar.Cameras[CurrentCar.car.id_prefs].localPosition;
                cameras[i].transform.localRotation = cameraPerCar.Cameras[CurrentCar.car.id_prefs].localRotation;
            }
            else
            {
                cameras[i].transform.localPosition = cameraPerCar.Cameras[0].localPosition;
                cameras[i].transform.localRotation = cameraPerCar.Cameras[0].localRotation;
            }
        }
    }

    public void QuickCamera(int i)
    {
        ChangeCameraPerCar(i);
        
        // Sets the camera pose directly so there is no easing; ChangeCamera then records the view
        // and sets the target.
        transform.position = cameras[i].transform.position;
        transform.rotation = cameras[i].transform.rotation;
        ChangeCamera(i);
    }

    public void SetupForSummaryScreen()
    {
        
        GameplayTurnOff();
        MenuSetup();
        QuickCamera(summaryScreenId);
        
        EventDispatcherMainMenu.Instance.OnShow(summaryScreenId);
        
    }

    public void ChangeToTutorialCamera()
    {
        QuickCamera(tutorial.id);
        
        EventDispatcherMainMenu.Instance.OnShow(tutorial.id);
    }

    void Start()
    {
    }

    void Update()
    {
        // In edit mode, rerunning Awake each frame keeps instance set and the list sorted.
        if (!Application.isPlaying)
        {
            Awake();
            return;
        }
        if (mainMenuOn)
        {
            if (super_fast)
            {
                // A blend factor of 1 puts the camera exactly on the target.
                transform.position = Vector3.Lerp(transform.position, currentCamera.position, 1);
                transform.rotation = Quaternion.Slerp(transform.rotation, currentCamera.rotation, 1);
            }
            else
            {
                // At speed 1 and 0.02 s per frame, position moves 0.08 and rotation 0.2 of the
                // remaining way each frame.
                transform.position = Vector3.Lerp(transform.position, currentCamera.position, speed * 4.0f * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(transform.rotation, currentCamera.rotation, speed * 20 * 0.5f * Time.deltaTime);
            }
        }
    }
}
