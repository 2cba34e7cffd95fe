/*
 * Once the car tagged Car goes faster than 1, counts frames for five seconds and logs the average
 * as a Playtomic custom metric, then calls Data.SendFPSEvent. Nothing runs while Data reports
 * state 1 or time is paused.
 */
using UnityEngine;

public class FPSEvent : MonoBehaviour
{
    const float MeasureTime = 5.0f;

    bool startMeasure = false;
    int fpsCounter = 0;
    float fpsStartTime = 0;

    Accelerator ptrAccelerator;

    // Use this for initialization
    void Start()
    {
        GameObject ptrCar = GameObject.FindWithTag("Car");
        ptrAccelerator = ptrCar.GetComponent<Accelerator>();
    }

    // Update is called once per frame
    void Update()
    {

        if (Data.GetFPSEventState() == 1 || Time.deltaTime == 0)
            return;

        if (!startMeasure)
        {
            if (ptrAccelerator.GetCurSpeed() > 1f)
            {
                fpsStartTime = Time.time;
                startMeasure = true;
            }
        }
        else
        {
            fpsCounter++;

            if (Time.time - fpsStartTime > MeasureTime)
            {
                // For example, 300 frames in five seconds logs "framerate 60".
                int fps = (int)(fpsCounter / MeasureTime);
                string message = "framerate " + fps;
                Playtomic.Log.CustomMetric(message);

                Data.SendFPSEvent();
            }
        }


    }

    public void RetryGame()
    {
        if (Data.GetFPSEventState() == 1)
            return;

        // Rearms the measurement for a new attempt, unless Data reports state 1.
        startMeasure = false;
        fpsCounter = 0;
    }
}
