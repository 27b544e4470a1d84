/*
 * Moves a CharacterController with input, jumping and gravity, and keeps the object on the x = 0
 * plane.
 */
using UnityEngine;

public class 移动 : MonoBehaviour {

    public float speed = 1.0f;
    public float jumpSpeed = 10.0f;
    public float gravity = 20.0f;
    public float margin = 0.1f;

    Vector3 moveDirection = Vector3.zero;

    Vector3 V;
    CharacterController CC;

    // Use this for initialization
    void Start () {
        CC = GetComponent<CharacterController>();
    
	
	}
    bool IsGrounded()
    {
        // Grounded means a downward ray from the pivot hits something within margin units.
        return Physics.Raycast(transform.position, -Vector3.up, margin);
    }
	
	// Update is called once per frame
	void Update () {
        V = transform.position;
        V.x = 0;
        transform.position = V;

        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");

        if (IsGrounded())
        {
            // Input steers only on the ground. In the air, the last horizontal velocity carries
            // on.
            moveDirection = new Vector3(h,0,v);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
         
            // Jumping fires on button release.
            if (Input.GetButtonUp("Jump"))
            {
                moveDirection.y = jumpSpeed;
            }

        }

        // With gravity 20 and jumpSpeed 10, upward speed reaches zero after 0.5 s.
        moveDirection.y = moveDirection.y- gravity * Time.deltaTime;
        CC.Move(moveDirection * Time.deltaTime);

    }
}
