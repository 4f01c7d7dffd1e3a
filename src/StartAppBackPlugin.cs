/*
 * Loads a StartApp ad at start. On Escape release, it quits unless onBackPressed returns true.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartApp.StartAppWrapper.loadAd();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
				exit();
		}
	}
	
	void exit()
	{
		Application.Quit();
	}
}
