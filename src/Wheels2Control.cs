/*
 * Each physics step during GAMEPLAY, turns the static Steer, RightLeftControl and accelerometer
 * inputs into drive flags and a steer direction and limit. It then derives the motor and brake
 * values and spins the front wheel meshes from their colliders' rpm. In any other state, the
 * object destroys itself once the level is complete or the vehicle has crashed.
 */
using UnityEngine;

public class Wheels2Control : MonoBehaviour
{
    public Vector3 mass = new Vector3(0f, 0f, 0f);
    public WheelCollider WCWheelFL;
    public WheelCollider WCWheelFR;

    public Transform wheelFL;
    public Transform wheelFR;
    
    int steer = 0;
    public int forward = 0;
    public int back = 0;

  

    bool brakeRelease = false;
    int motor = 0;
    int brake = 0;
    float speed = 0;
    float steer_max = 30;
    int STEER_Constant = 30;
    int motor_max = 30;
    int brake_max = 80;
    int steerSpeed = 30;
    private bool isLevelFinished;
    private bool isParkingLotIndicator;
    private Vector3 preCarPosition;
    private GameObject emptyBody;
    private bool isLevelFailOrComplete = false;


    // Use this for initialization
    void Start()
    {
        // The inspector vector named mass sets the rigidbody's local centre of mass, not its mass.
        rigidbody.centerOfMass = mass;
    }

    void FixedUpdate()
    {
        if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            if (rigidbody.isKinematic)
            {
            }

            if (Steer.forward)
            {
                forward = 1;
                back = 0;
            }
            // Checked after Steer.forward, so when both inputs are set, back wins.
            if (Steer.back)
            {
                forward = 0;
                back = 1;
            }
            if (!Steer.back && !Steer.forward)
            {
                forward = 0;
                back = 0;
            }

            // Control mode 0 scales the steer limit by how long Steer has been held. Example: a
            // timer at half of maxMovementTimer gives 15. Mode 1 uses tilt clamped to ±0.7, and
            // any other mode uses a fixed 30.
            if (UserPrefs.accelerometerFactor == 0)
            {
                steer_max = ((Steer.timer * STEER_Constant) / Steer.maxMovementTimer);
            }
            else if (UserPrefs.accelerometerFactor == 1)
            {
                steer_max = Steer.maxMovementTimer / 1.2f * (Mathf.Clamp(Input.acceleration.x, -.7f, .7f) * STEER_Constant);
            }
            else
            {
                steer_max = 30;
            }
            // The limit is kept positive, because the sign is carried separately in steer.
            if (steer_max < 0)
            {
                steer_max = steer_max * -1;
            }
            // This is the squared speed, and the checks below compare it with exactly 0.
            speed = rigidbody.velocity.sqrMagnitude;
            if (UserPrefs.accelerometerFactor == 1)
            {
                // Tilts within ±0.001 count as no steering.
                if (Input.acceleration.x < -0.001f || Input.acceleration.x > 0.001f)
                {
                    if (Input.acceleration.x < 0f)
                    {
                        steer = -1;
                    }
                    else if (Input.acceleration.x > 0f)
                    {
                        steer = 1;
                    }
                }
                else
                {
                    steer = 0;
                }
            }
            else if (UserPrefs.accelerometerFactor == 2)
            {
                if (RightLeftControl.move != 0)
                {
                    if (RightLeftControl.move < 0f)
                    {
                        steer = -1;
                    }
                    else if (RightLeftControl.move > 0f)
                    {
                        steer = 1;
                    }
                }
                else
                {
                    steer = 0;
                }
            }
            else
            {
                if (Steer.timer != 0)
                {
                    if (Steer.timer < 0)
                    {
                        steer = -1;
                    }
                    else if (Steer.timer > 0)
                    {
                        steer = 1;
                    }
                }
                else
                {
                    steer = 0;
                }
            }

            // The brake release is armed only when the vehicle is fully stopped with no drive
            // input. It is cleared again below whenever brake is above 0.
            if ((speed == 0) && (forward == 0) && (back == 0))
            {
                brakeRelease = true;
            }

            if ((speed == 0) && (brakeRelease))
            {
            }

            // A held brake sets brake to 1 and leaves motor at its value from the last step.
            if (Steer.brake)
            {
                brake = 1;
            }
            else
            {
                // In reverse, the roles swap: back drives motor to -1 and forward acts as the
                // brake.
                if (Steer.reverse)
                {
                    motor = -1 * back;
                    brake = forward;

                }
                else
                {
                    motor = forward;
                    brake = back;
                }


                if (brake > 0)
                {
                    brakeRelease = false;
                }
            }
            if (!CarMain.brakePressed)
            {
                // An rpm multiplied by 6 gives degrees per second (360 / 60), so the meshes turn
                // with the colliders.
                wheelFR.Rotate((WCWheelFR.rpm*6) * Time.deltaTime, 0f, 0);
                wheelFL.Rotate((WCWheelFL.rpm*6) * Time.deltaTime, 0f, 0);
            }
            
        }
        else
        {
            if (!rigidbody.isKinematic)
            {
                
            }

            // The vehicle is removed only on LEVELCOMPLETE or CRASHED; other non-gameplay states
            // leave it in place.
            if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE ||
                GameManager.Instance.GetCurrentGameState() == GameManager.GameState.CRASHED)
            {
                Destroy(this.gameObject);
            }
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        // Collisions are logged only during gameplay while isLevelFinished is false.
        if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY && !isLevelFinished)
        {
            Debug.Log("---------------Wheel4:" + collisionInfo.gameObject.name);
        }
    }

    void RemovePhysics()
    {
        // A kinematic rigidbody stops responding to forces, which freezes the vehicle's physics
        // until AddPhysics is called.
        rigidbody.isKinematic = true;
    }

    void AddPhysics()
    {
        rigidbody.isKinematic = false;
    }
}
