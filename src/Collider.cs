/*
 * When the scene starts, spawns 10,000 copies of Circle1 (if isTest1 is set) or Circle2 under
 * parent, activating each copy and placing it at a random position.
 */
using UnityEngine;


    public class Collider : MonoBehaviour
    {
        public GameObject Circle1;
        public GameObject Circle2;
        public Transform parent;

        public bool isTest1 = false;

        void Start()
        {
            for (int i = 0; i < 10000; i++)
            {
                // The int overload of Random.Range excludes its maximum, so each coordinate is a
                // whole number from -100 to 99.
                var position = new Vector2(Random.Range(-100, 100), Random.Range(-100, 100));
                GameObject circle;
                if (isTest1)
                {
                    circle = Instantiate(Circle1.gameObject, parent);
                  
                }
                else
                {
                    circle = Instantiate(Circle2.gameObject, parent);
                }
                circle.SetActive(true);
                circle.transform.position = position;
            }
           
        }


    }
