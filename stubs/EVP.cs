// Stand-in for EVP, an asset-store vehicle-physics package: only the fields that CarSpawn sets.
// No vehicle is driven and no camera follows it.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
    }

    public class VehicleMenu1 : MonoBehaviour
    {
        public GameObject newVehicle;
    }
}
