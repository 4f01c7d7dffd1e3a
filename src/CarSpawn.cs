using UnityEngine;
using EVP;

public class CarSpawn : MonoBehaviour {
    public VehicleCameraController cam;
    public VehicleMenu1 vm;
    public GameObject[] vehicles;
    private GameObject car;

    void Awake()
    {
        // A missing key reads as 0, the first vehicle; a stored value outside the array throws.
        car = vehicles[PlayerPrefs.GetInt("selectedCar")];
        car.SetActive(true);
        cam.target = car.transform;
        cam.targetFixedPosition = car.transform;
        vm.newVehicle = car;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
