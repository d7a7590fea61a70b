// Stand-in for the vehicle physics package: CarMain holds the driver's inputs and hands them to a
// car; the car drives its transform and rigidbody forward or back, turns while moving, and turns
// its wheel colliders' rpm with its speed. No suspension or collisions are simulated.
using System;
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float maxSpeed = 10f;
    public float turnSpeed = 45f;
    public float steerInput, throttleInput;
    public bool brakeInput;
    public WheelCollider[] wheels = new WheelCollider[0];
    public float wheelRadius = 0.5f;

    void FixedUpdate()
    {
        // A kinematic car stands still.
        float speed = brakeInput || rigidbody.isKinematic ? 0f : Mathf.Clamp(throttleInput, -1f, 1f) * maxSpeed;
        foreach (WheelCollider wheel in wheels) wheel.rpm = speed * 60f / (2f * (float)Math.PI * wheelRadius);
        transform.Rotate(0f, steerInput * turnSpeed * Time.deltaTime * speed / maxSpeed, 0f);
        rigidbody.velocity = transform.rotation * Vector3.forward * speed;
        transform.position = transform.position + rigidbody.velocity * Time.deltaTime;
    }
}

public static class CarMain
{
    public static float steerValue2, accellPressedValue, revValue;
    public static bool brakePressed;

    public static void SendInput(CarControl car, bool reverseRequestMode, bool autoReverse)
    {
        car.steerInput = steerValue2;
        car.throttleInput = accellPressedValue + revValue;
        car.brakeInput = brakePressed;
    }
}
