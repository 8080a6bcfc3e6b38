/*
 * Loads every GMACar asset under Resources/Cars, keeps them in a list sorted by price, and indexes
 * them by model. Cars can then be fetched by model, by position in that list, or at random under a
 * price cap set by difficulty. The first instance, whether made by Instance() or placed in a
 * scene, loads the list and is kept across scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using GMATools.Common;


public class CarManager : MonoBehaviour
{
    static CarManager instance = null;

    public static CarManager Instance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("CarManager");
            instance = obj.AddComponent<CarManager>();
            // Awake has already loaded the cars during AddComponent, so this loads them a second
            // time; the list is cleared first, so nothing is duplicated.
            instance.LoadCars();
        }
        return instance;
    }

    void Awake()
    {
        if (instance != null)
        {
            // Only this component is destroyed, not its GameObject.
            DestroyImmediate(this);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this);
        LoadCars();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    List<GMACar> cars = new List<GMACar>();
    Dictionary<string, GMACar> carsByModel = new Dictionary<string, GMACar>();

    void LoadCars()
    {
        List<GMACar> unsortedCars = new List<GMACar>();
        unsortedCars.AddRange(Resources.LoadAll<GMACar>("Cars"));

        this.cars.Clear();

        // Selection sort by ascending price. The strict < keeps the earlier car on ties: with
        // prices [30, 10, 10], index 1 is taken first, then the other 10, then 30.
        while (unsortedCars.Count > 0)
        {
            int price = unsortedCars[0].price;
            int index = 0;

            for (int i = 1; i < unsortedCars.Count; ++i)
            {
                if (unsortedCars[i].price < price)
                {
                    price = unsortedCars[i].price;
                    index = i;
                }
            }

            this.cars.Add(unsortedCars[index]);
            unsortedCars.RemoveAt(index);
        }

        carsByModel.Clear();
        for (int i = 0; i < this.cars.Count; ++i)
        {
            // Repeated model names get underscores added, which changes the loaded asset's model
            // field: two "X" cars become "X" and "X_".
            while (carsByModel.ContainsKey(cars[i].model))
            {
                cars[i].model = cars[i].model + "_";
            }
            carsByModel.Add(cars[i].model, cars[i]);
        }
    }

    public GMACar GetCar(string model)
    {
        if(!carsByModel.ContainsKey(model))
        {
            return null;
        }

        return carsByModel[model];
    }

    /// <summary>
    /// n is a position in the price-sorted list, so 0 is the cheapest car.
    /// </summary>
    public GMACar GetCar(int n)
    {
        if (n < 0 || n >= cars.Count)
        {
            return null;
        }

        return cars[n];
    }

    public GMACar GetRandomCar(int difficulty)
    {
        if (cars.Count < 1)
        {
            return null;
        }
        // Difficulty 3 or lower caps the price at 20000, 4 to 6 at 40000, and anything higher at
        // 60000.
        int maxPrice = 60000;
        if (difficulty <= 6)
        {
            maxPrice = 40000;
        }
        if (difficulty <= 3)
        {
            maxPrice = 20000;
        }

        int index = UnityEngine.Random.Range(0, cars.Count);
        // The draw is repeated at most 10 times, so a car over the cap can still be returned if
        // every draw misses.
        for (int redraw = 0; redraw < 10 && cars[index].price > maxPrice; ++redraw, index = UnityEngine.Random.Range(0, cars.Count)) { }
        return cars[index];
    }
    public int CarsCount()
    {
        return cars.Count;
    }
}
