/*
 * Scrolls a spawned elevator with the background once it has stopped growing or after the switch.
 * Touching an Enemy sets the shared lose flag.
 */
using UnityEngine;

public class Elevator : MonoBehaviour
{
    public bool _isStop = false;

    PublicValues _PublicValues;

    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    void FixedUpdate()
    {
        // A growing elevator stays in place while the character rises on it. It moves only after
        // release or the switch.
        if (_isStop == true || _PublicValues._isSwitch == true)
        {
            transform.position = transform.position + new Vector3(-_PublicValues._backgroundSpeed, 0, 0);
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
        if (collision.gameObject.GetComponent<Enemy>() != null)
        {
            return true;
        }
        return false;
    }
}
