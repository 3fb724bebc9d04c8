/*
 * Holds static state shared across scenes: the direction flags, the selected train index, score,
 * the current level, damage and a fixed array of ship stat records.
 */
using UnityEngine;

public static class Global
{

    public struct Ship
    {
        public string name;
        public float spent;
        public float health;
        public float speed;
        public float rotationspeed;
        public float damage;
        public float range;
        public float boom;
        public float accuracy;
        public int canon;
        public float bullettime;
    }

    public static bool reverse = false;
    public static bool right = false;

    public static int TrainSelect = 0;
    /// <summary>
    /// There are seven entries, each starting with zero stats and a null name until something fills
    /// it.
    /// </summary>
    public static Ship[] ships = new Ship[7];


    public static float DAMAGEPlayer;
    public static int Score = 0;
    public static int currentLVL = 0;
}
