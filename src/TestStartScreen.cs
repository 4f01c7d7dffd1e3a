/*
 * Starts loading "CarSelect" with activation held back while the car animation plays. Update logs
 * the load progress each frame and lets the scene activate once the animation has stopped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestStartScreen : MonoBehaviour
{
    AsyncOperation asyn;
    public GameObject car;
    bool started;
	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (asyn != null)
            print(asyn.progress);
        // started is set only after asyn is assigned, so asyn is not null here.
        if (started && !car.GetComponent<Animation>().isPlaying)
        {
            print("adfa");
            asyn.allowSceneActivation = true;
        }
	}

    public void AsyncLoad()
    {
      asyn =  Application.LoadLevelAsync("CarSelect");
      // With activation off, the load waits at about 0.9 progress until Update allows activation.
      asyn.allowSceneActivation = false;
      car.GetComponent<Animation>().Play();
      started = true;
    }
}
