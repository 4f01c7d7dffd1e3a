/*
 * Holds one car's state: id, lock state, open customisation page, chosen wheel, color and upgrade,
 * stats, price and a textured flag. It applies the chosen color and wheel to the objects tagged
 * BodyColor and WheelTire. SetCarInfo copies another Vehicle's color, wheel, page and state into
 * this one through those setters. Because sharedMaterials are edited, each renderer sharing those
 * materials changes too.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Vehicle : MonoBehaviour {
	public enum CarState{					//State of Car: This car is selected or not
		Locked,
		Selected
	};
	public enum CarPage{
		onWheelPage,
		onColorPage,
		onUpgradePage,
        onNothing
	};

	private bool textured;

	private int carId;						//Which car id it is...
	private CarState carSt = CarState.Locked;
	/// <summary>
	/// Left uninitialised, so it starts as onWheelPage, the first enum value.
	/// </summary>
	private CarPage carPg;


	private wheel wheels;
	private ColorPick colors;
	private Upgrade upgrades;

	private int speed;
	private int brake;
	private int steer;

	
	private int price;

	public int CarId {
		get {
			return carId;
		}
		set {
			carId = value;
		}
	}
	public CarState CarSt {
		get {
			return carSt;
		}
		set {
			carSt = value;
		}
	}
	public CarPage CarPg {
		get {
			return carPg;
		}
		set {
			carPg = value;
		}
	}
	public wheel Wheels {
		get {
			return wheels;
		}
		set {
			wheels = value;
		}
	}
	public ColorPick Colors {
		get {
			return colors;
		}
		set {
			colors = value;
		}
	}
	public Upgrade Upgrades {
		get {
			return upgrades;
		}
		set {
			upgrades = value;
		}
	}
	public int Speed {
		get {
			return speed;
		}
		set {
			speed = value;
		}
	}
	public int Brake {
		get {
			return brake;
		}
		set {
			brake = value;
		}
	}
	public int Steer {
		get {
			return steer;
		}
		set {
			steer = value;
		}
	}
	public bool Textured {
		get {
			return textured;
		}
		set {
			textured = value;
		}
	}
	public int Price {
		get {
			return price;
		}
		set {
			price = value;
		}
	}

	public void SetCarInfo(Vehicle car)
	{
		// Only color, wheel, page and state are copied; id, stats, price and the textured flag
		// keep this car's values.
		SetCarColor(car.Colors);
		SetCarWheel(car.Wheels);
        carPg = car .carPg;
        carSt =car .CarSt;
	}

	public void SetCarColor (ColorPick col)
	{
		print ("Setting color.");
    	colors = col;
	
    	// Checks material slots 0, 4 and 1 in that order, and only the first one named "Color" is
    	// tinted; if none match, nothing changes. Reaching slot 4 needs at least five materials on
    	// the renderer.
    	if (GameObject.FindGameObjectWithTag("BodyColor").GetComponent<Renderer>().sharedMaterials[0].name == "Color")
		{
			GameObject.FindGameObjectWithTag("BodyColor").GetComponent<Renderer>().sharedMaterials[0].SetColor("_Color", colors.colorCode);
		}
		else if (GameObject.FindGameObjectWithTag("BodyColor").GetComponent<Renderer>().sharedMaterials[4].name == "Color")
		{
			GameObject.FindGameObjectWithTag("BodyColor").GetComponent<Renderer>().sharedMaterials[4].SetColor("_Color", colors.colorCode);
		}
		else if (GameObject.FindGameObjectWithTag("BodyColor").GetComponent<Renderer>().sharedMaterials[1].name == "Color")
		{
			GameObject.FindGameObjectWithTag("BodyColor").GetComponent<Renderer>().sharedMaterials[1].SetColor("_Color", colors.colorCode);
		}
        print("End of setting color.");
	}

	public void SetCarWheel(wheel tire)
	{
		print ("Setting color.");
    	wheels = tire;
		// Every material named "Tire" on the first WheelTire object gets the wheel texture in its
		// "_DiffuseMap" property.
		foreach (Material mat in GameObject.FindGameObjectWithTag("WheelTire").GetComponent<Renderer>().sharedMaterials)
		{
			if (mat.name == "Tire")
			{
				mat.SetTexture("_DiffuseMap", wheels.texture);
			}
		}
        print("End of setting color.");
	}

	/// <summary>
	/// Only stores the three values; neither the upgrades field nor PlayerPrefs is touched.
	/// </summary>
	public void SetCarUpgrade (int speed, int brake, int steer)
	{
		this.speed = speed;
		this.brake = brake;
		this.steer = steer;
	}


}
