/*
 * Sequences a pick-up and then a drop-off for the current mission. Start shows the mission's
 * picking point. Each CarParked call takes controls through GM and switches the passenger animator
 * to Anims[1]. The first call swaps the picking point for the dropping point, and later calls only
 * hide the dropping point.
 */
using UnityEngine;

namespace Pathfinding
{
    public class ParkingStretagy : MonoBehaviour
    {

        public GameManager GM;
        public GameObject[] Passengers;
        public RuntimeAnimatorController[] Anims;
        int Mission = 1;
        public GameObject[] PickingPoints;
        public GameObject[] DroppingPoints;
        bool Picking = true;
        // Use this for initialization
        void Start()
        {
            // No default is given, so an unset preference returns 0 and Mission - 1 becomes -1.
            Mission = PlayerPrefs.GetInt("Mission");
            PickingPoints[Mission - 1].SetActive(true);
        }

        // Update is called once per frame
        void Update()
        {

        }
        public void CarParked()
        {

            GM.TakeControls();
            Passengers[Mission-1].GetComponent<Animator>().runtimeAnimatorController = Anims[1];
            if (Picking)
            {
                Picking = false;
                PickingPoints[Mission-1].SetActive(false);
                DroppingPoints[Mission-1].SetActive(true);                
            }
            else
            {
                DroppingPoints[Mission-1].SetActive(false);
            }
        }
    }
}
