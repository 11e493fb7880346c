/*
 * Ends a level once every object tagged Car at Start has entered this trigger, using each car's
 * counted flag so that it is counted once. In Classic mode it calls General.Winning, and in other
 * modes it calls General.WarningSet(3). Reset re-enables the collider and clears the count.
 */
using UnityEngine;

public class Finish: IResetable {

    private BoxCollider2D boxcollider;
    private int car_number,car_counted;
    private General gen;

    // Use this for initialization
    void Start () {
        GameObject[] car_array = GameObject.FindGameObjectsWithTag("Car");
        car_number = car_array.Length;
        gen = Camera.main.GetComponent<General>();
        boxcollider = GetComponent<BoxCollider2D>();
    }

    //Checking if a car reach the finish line, at last end the level
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Checking counted means a car that enters the trigger again adds nothing.
        if (other.tag == "Car" && !other.GetComponent<Car>().counted)
        {
            car_counted++;
            other.GetComponent<Car>().counted = true;
        

            // Example: with 2 cars, the second distinct arrival makes car_counted 2 and ends the
            // level.
            if (car_counted == car_number)
            {
                if (Manager.gameType == (int)Types.Classic)
                {
                    gen.Winning();
                }
                else
                {
                    General.WarningSet(3);
                }
               
            }                      
        }
    }

    public override void Set()
    {      
    }

    //reset previous conditions
    public override void Reset()
    {
        boxcollider.enabled = true;
        car_counted = 0;
    }
}
