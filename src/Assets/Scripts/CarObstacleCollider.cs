/*
 * Takes a life for each collision with any object not tagged Road, unless the game is paused, the
 * car is invincible or no lives are left. GameManager hears of each loss and blasts the car at
 * zero, and invincibility refills three lives.
 */
using UnityEngine;

namespace Pathfinding
{
    public class CarObstacleCollider : MonoBehaviour
    {
        public GameManager GM;
        public bool Invincible;
        int Lives = 3;

        void Update()
        {
            if (Invincible && Lives == 0)
            {
                Lives = 3;
                GM.ResetLife();
            }
        }

        void OnCollisionEnter(Collision Coll)
        {
            if (GameManager.Paused || Invincible || Lives == 0 || Coll.transform.tag == "Road")
            {
                return;
            }
            Lives--;
            GM.ReduceLife(Lives);
            if (Lives == 0)
            {
                GM.BlastTheCar();
            }
        }
    }
}
