/*
 * Controls the flying character used after the switch. Each Jump press sets the vertical velocity,
 * and touching BackEnemy, Elevator, Floor or Roof objects sets the shared lose flag.
 */
using UnityEngine;

public class Flappy : MonoBehaviour
{
    
    Rigidbody2D rb;
    [SerializeField]
    private float velocity = 10;

    PublicValues _PublicValues;

    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if(Input.GetButtonDown("Jump")) {
            // The whole velocity is replaced, not added to. Any sideways or falling motion is
            // dropped, and the body always leaves upward at velocity units per second.
            rb.velocity = Vector2.up * velocity;
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (ShouldLose(collision))
        {
            _PublicValues._isLose = true;
            Debug.Log("You Lose");
        }
    }
    private bool ShouldLose(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<BackEnemy>() != null)
        {
            return true;
        }
        if (collision.gameObject.GetComponent<Elevator>() != null)
        {
            return true;
        }
        if (collision.gameObject.GetComponent<Floor>() != null)
        {
            return true;
        }
        if (collision.gameObject.GetComponent<Roof>() != null)
        {
            return true;
        }
        return false;
    }
}
