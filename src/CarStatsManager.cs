using UnityEngine;
using UnityEngine.UI;

public class CarStatsManager : MonoBehaviour
{
    public VehicleManager carManager;
    public Slider speedSlider, brakeSlider, steerSlider;

    /// <summary>
    /// Shows the stats of the car on screen, which is the PlayerPrefs key "currentCar".
    /// </summary>
    public void SetSliderSettings()
    {
        Vehicle car = carManager.vehicles[PlayerPrefs.GetInt("currentCar")];
        speedSlider.value = car.Speed;
        brakeSlider.value = car.Brake;
        steerSlider.value = car.Steer;
    }
}
