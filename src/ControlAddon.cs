/*
 * Watches the engine car for failure conditions and ends the run when one occurs. Awake keeps the
 * last trainCar whose engine flag is set and exposes its speedLerpN through the static GetSpeed.
 * Until Lose runs, each Update does two checks. ControlSpeed fails after more than 10 s above
 * speed 20, and ControlStation fails a station whose lowest speed stayed above -2.49. Lose pauses
 * the game and shows the matching sign.
 */
using System;
using UnityEngine;

public class ControlAddon : MonoBehaviour
{
    public SpriteRenderer engine;
    public Renderer engineFailed;
    public Renderer stationFailed;
    public Renderer stopFailed;
    public Renderer doorFailed;

    private trainCar trainCar;
    private static ControlAddon cA;

    private bool timerStart;
    private Int32 timerDelay;
    public float warnSpeedTime;
    public Int32 signWarn;

    private bool myUpdate = true;

    public float tempMinSpeed = 5;

    void Awake()
    {
        cA = this;

        foreach (trainCar foundCarInstance in FindObjectsOfType<trainCar>())
        {
            if (foundCarInstance.engine)
            {
                trainCar = foundCarInstance;
            }
        }
        tempMinSpeed = 5;
    }

    public static float GetSpeed()
    {
        return cA.trainCar.speedLerpN;
    }

    void Update () {
        if (timerStart)
        {
            // Counts Update calls, not time, because time scale is 0 after Lose; Menu3 loads on
            // the 65th call.
            timerDelay++;
            if (timerDelay == 65)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Menu3");
            }
        }
        if (myUpdate)
        {
            ControlSpeed();
            ControlStation();
        }
        
    }

    void ControlSpeed()
    {
        if (trainCar.speedLerpN > 20)
        {
            warnSpeedTime += Time.deltaTime;
            // Frame counter for the blink: the sign shows on counts 1-14, hides on 16-29, keeps
            // its state at 15 and wraps at 30.
            signWarn++;
            if (signWarn < 15) { engine.enabled = true; }
            if (signWarn > 15) { engine.enabled = false; }
            if (signWarn == 30) { signWarn = 0; }
            if (warnSpeedTime > 10)
            {
                Lose("Engine");
            }
        }

        // Only speeds below 0.15 reset the overspeed timer; between 0.15 and 20 the accumulated
        // time is kept.
        if (trainCar.speedLerpN < 0.15f)
        {
            warnSpeedTime = 0;
            signWarn = 0;
        }
    }

    void ControlStation()
    {
        if (Control.Stantion)
        {
            // Tracks the lowest speed while in a station; 5 means nothing has been recorded yet.
            if (tempMinSpeed > trainCar.speedLerpN)
            {
                tempMinSpeed = trainCar.speedLerpN;
            }
        }
        else if (tempMinSpeed < 5)
        {
            // Example: a lowest speed of -1 fails; -2.5, the full-stop lever value in Control,
            // passes.
            if (tempMinSpeed > -2.49f)
            {
                Lose("Station");
            }
            tempMinSpeed = 5;
        }
    }

    /// <summary>
    /// Types other than the four listed show no sign but still pause the game.
    /// </summary>
    public void Lose(String type)
    {
        myUpdate = false;
        timerStart = true;

        if (type == "Engine") { engineFailed.enabled = true; }
        if (type == "Station") { stationFailed.enabled = true; }
        if (type == "Semafor") { stopFailed.enabled = true; }
        if (type == "Door") { doorFailed.enabled = true; }

        Control.control.Pause = true;
        Control.control.screenFader.fadeState = ScreenFader.FadeState.Pausa;
        

        Train train = FindObjectOfType<Train>();
        train.GetComponent<AudioSource>().enabled = false;
        Time.timeScale = 0.0f;

    }

}
