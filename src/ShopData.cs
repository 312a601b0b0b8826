/*
 * Default ownership and selection state for the shop's armors, cars, guns and missiles, with each
 * array sized by the matching MenuData count.
 */
using UnityEngine;

public class ArmorData
{
    public bool[] boughtArmors;

    public ArmorData()
    {
        boughtArmors = new bool[MenuData.NUMBER_ARMOR];
        for (int i = 0; i < boughtArmors.Length; i++)
        {
            boughtArmors[i] = false;
        }
    }
}

public class CarData
{
    public bool[] boughtCars;

    public CarData()
    {
        boughtCars = new bool[MenuData.NUMBER_CAR];
        // Car 0 is owned from the start, matching ShopData's default selectedCar of 0.
        boughtCars[0] = true;

        for (int i = 1; i < boughtCars.Length; i++)
        {
            boughtCars[i] = false;
        }
    }
}

public class GunData
{
    public Gun[] guns;

    public GunData()
    {
        guns = new Gun[MenuData.NUMBER_GUNS];
        for (int i = 0; i < guns.Length; i++)
        {
            // Each gun starts unbought with no bullets, and its id equals its index.
            guns[i] = new Gun(i, 0);
        }
    }

    public class Gun
    {
        public int id;
        public int bullet;
        public bool isBought;

        public Gun(int id, int bullet)
        {
            this.id = id;
            this.bullet = bullet;
            this.isBought = false;
        }
    }
}

public class MissilesData
{
    public Missile[] missiles;
    public MissilesData()
    {
        missiles = new Missile[MenuData.NUMBER_MISSILES];
        for (int i = 0; i < missiles.Length; i++)
        {
            // Missile ids also equal their index, and each starts with a count of 0.
            missiles[i] = new Missile(i, 0);
        }
    }

    public class Missile
    {
        public int id;
        public int number;
        public Missile(int id, int number)
        {
            this.id = id;
            this.number = number;
        }
    }
}

public class ShopData
{
    public int selectedCar, selectedMissile, selectedGun, selectedArmor;

    public ShopData()
    {
        selectedCar = 0;
        // -1 marks that no missile, gun or armor is selected, while the car slot starts on car 0.
        selectedMissile = -1;
        selectedGun = -1;
        selectedArmor = -1;
    }
}
