using UnityEngine;
using System;

[ExecuteInEditMode]
public class CameraMenuParametrs : MonoBehaviour, IComparable<CameraMenuParametrs> {
    /// <summary>
    /// This id is what ChangeMenu receives, and ChangeCameraMenu copies it in Awake.
    /// </summary>
    public int id = 0;// 0 = startmenu    
    public bool gameplay_camera = false; //Uwaga: kamera podwójnego ekranu preinstancjowana - uwaga na inne id.
    public bool super_fast_camera = false; //do startu gry, zbytnio nie view frustrum (nie uzywa sie niczego ze sceny bo sie jeszcze nie wczytala)
    
    public float speed = 1;
    
    public Transform DefaultStartPosition;
    /// <summary>
    /// Gameplay cameras use the current level's start point when set; otherwise
    /// DefaultStartPosition.
    /// </summary>
    public Transform StartPoint {
        get {
            if (gameplay_camera && LevelsManager.CurrentLevel.startPoint != null) {
                return LevelsManager.CurrentLevel.startPoint;
            }
            return DefaultStartPosition;                
        }
    }

    public bool constantBrake = false;
    public bool constantStearMax = false;
    public bool dontTouchCar = false;
    public bool podMenu = false;

    public ContinueMenuControler continueMenuControler;
    void Awake() {        
    }

    void OnDestroy() {
    }

    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// Orders by id ascending; other must not be null.
    /// </summary>
    public int CompareTo(CameraMenuParametrs other) {
        return this.id.CompareTo(other.id);
    }
}
