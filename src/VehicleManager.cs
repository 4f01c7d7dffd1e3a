using UnityEngine;

/// <summary>
/// Holds the Vehicle of each child of "Cylinder", in the same order, so that an index into vehicles
/// is also a child index. The scene sets each car's list price, look and stats in the arrays below,
/// indexed the same way.
/// </summary>
public class VehicleManager : MonoBehaviour
{
    public Vehicle[] vehicles;
    public int[] prices;
    public bool[] textured;
    public ColorPick[] startColors;
    public wheel[] startWheels;
    public int[] speeds, brakes, steers;

    void Awake()
    {
        Transform cars = GameObject.Find("Cylinder").transform;
        vehicles = new Vehicle[cars.childCount];
        for (int i = 0; i < cars.childCount; i++)
        {
            Vehicle car = cars.GetChild(i).GetComponent<Vehicle>();
            car.CarId = i;
            // BuyCar saves "Car<n>Price" as 0, so a car bought in an earlier run stays unlocked.
            car.Price = PlayerPrefs.HasKey("Car" + i + "Price") ? PlayerPrefs.GetInt("Car" + i + "Price") : prices[i];
            car.Textured = textured[i];
            car.Colors = startColors[i];
            car.Wheels = startWheels[i];
            car.SetCarUpgrade(speeds[i], brakes[i], steers[i]);
            vehicles[i] = car;
        }
    }
}
