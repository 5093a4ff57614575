/*
 * Ground contact handler: it re-arms elevator spawning when the player character lands, and it
 * ends the game if the flying character touches it.
 */
using UnityEngine;

public class Floor : MonoBehaviour
{
    PublicValues _PublicValues;
    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<DotCharacter>() != null)
        {

            // DotCharacter requires this flag before it spawns another elevator.
            _PublicValues._onFloor = true;
        }
        if (collision.gameObject.GetComponent<Flappy>() != null)
        {

            _PublicValues._isLose = true;
            Debug.Log("You Lose");
        }

    }
}
