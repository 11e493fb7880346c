/*
 * Drives a 2D vehicle, and optionally the attached remork body, which stay frozen in place from
 * Start until Set releases their physics and powers the front and back wheel joints with the
 * configured speed and torque. Each frame it watches for the car dropping below y = -6 while the
 * engine sound plays. When that happens it stops the sound, zeroes the motors and reports the loss
 * through General.Loser. StopMoving and StopEngineSound let other code halt the drive and the
 * sound separately.
 */
using UnityEngine;

public class Car: IResetable {

    public float speed, torque;
    /// <summary>
    /// Finish sets this once the car has entered the finish trigger, so the car is counted only
    /// once.
    /// </summary>
    public bool counted;
    public AudioSource engine;

    // Private variables
    WheelJoint2D frontTire,backTire,middleTire;
    /// <summary>
    /// JointMotor2D is a struct, so these copies are edited and then written back to each joint's
    /// motor property for a change to take effect.
    /// </summary>
    JointMotor2D motorFront,motorBack;
    Vector3 startingPosition,remorkPosition;
    Quaternion startingRotation,remorkRotation;
    Rigidbody2D mRigidbody;

    public GameObject remork;
    GameObject rFrontTire, rMiddleTire,rBackTire;

    void Start() {
        mRigidbody = GetComponent<Rigidbody2D>();
        // FreezeAll keeps the car still until Set clears the constraints.
        mRigidbody.constraints = RigidbodyConstraints2D.FreezeAll;
        startingPosition = transform.position;
        startingRotation = transform.rotation;

        if (remork != null)
        {
            remork.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            remorkPosition = remork.transform.position;
            remorkRotation = remork.transform.rotation;
        }

      

        try
        {
            // Joints are taken by component order. With fewer than three, the failing index is
            // caught, and any joint after it stays unassigned.
            frontTire = GetComponents<WheelJoint2D>()[0];
            backTire = GetComponents<WheelJoint2D>()[1];
            middleTire = GetComponents<WheelJoint2D>()[2];
        }
        catch
        {

        }
    }
	
	// Update is called once per frame
	void Update () {
        // Stopping the engine inside this branch makes the isPlaying test false on later frames,
        // so the loss is reported once while the sound stays stopped.
        if (transform.position.y < -6 && engine.isPlaying)
        {
            engine.Stop();
            motorFront.motorSpeed = 0;
            motorBack.motorSpeed = 0;
            frontTire.motor = motorFront;
            backTire.motor = motorBack;
            Camera.main.GetComponent<General>().Loser();
        }
    }

    //Function which set car movement
    public override void Set()
    {
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        frontTire.useMotor = true;
        backTire.useMotor = true;
        motorFront.motorSpeed = speed;
        motorFront.maxMotorTorque = torque;
        frontTire.motor = motorFront;
        motorBack.motorSpeed = speed;
        motorBack.maxMotorTorque = torque;
        backTire.motor = motorFront;
        engine.Play();
        if (remork != null)
        {
            remork.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }
    }

    public override void Reset()
    {
    }

    public void StopEngineSound()
    {
        engine.Stop();
    }

    public void StopMoving()
    {
        frontTire.useMotor = false;
        backTire.useMotor = false;
    }
}
