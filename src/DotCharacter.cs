/*
 * Runs the player character. Holding Jump while on the floor spawns an elevator under it, and the
 * elevator and character rise together until Jump is released. Before the game starts, the
 * character drifts left with the background. After it starts, the game is lost if the character's
 * x moves more than 5 units from the PublicValues._dotX recorded at start, or if it touches an
 * Enemy or Roof.
 */
using UnityEngine;

public class DotCharacter : MonoBehaviour
{
    [SerializeField]
    public GameObject _elevator;
    PublicValues _PublicValues;
    Rigidbody2D _Rigidbody2D;
    GameObject _lastElevator = null;

    void Start()
    {
        _Rigidbody2D = GetComponent<Rigidbody2D>();
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    void FixedUpdate()
    {
        if (_PublicValues._gameStart == true)
        {
            // _dotX is set once by PublicValues when the game starts, so this measures drift from
            // that fixed x in either direction.
            if (Mathf.Abs(_PublicValues._dotX - transform.position.x) > 5)
            {
                _PublicValues._isLose = true;
            }
        }
        else
        {
            transform.position = transform.position + new Vector3(-_PublicValues._backgroundSpeed, 0, 0);
        }
        // Each fixed step adds _scaleSpeed both to the character's height and to the elevator's y
        // scale. At 0.1, ten steps raise the character one unit.
        if (Input.GetButton("Jump") && _lastElevator != null && _lastElevator.GetComponent<Elevator>()._isStop == false)
        {
            transform.position = transform.position + new Vector3(0, _PublicValues._scaleSpeed, 0);
            _lastElevator.transform.localScale = _lastElevator.transform.localScale + new Vector3(0, _PublicValues._scaleSpeed, 0);
        }

    }
    void Update()
    {
        // The elevator needs _onFloor, which is cleared here and set again only when Floor detects
        // the character. So one elevator is spawned per landing.
        if (Input.GetButton("Jump") && _lastElevator == null && _PublicValues._gameStart && _PublicValues._onFloor)
        {
            _lastElevator = Instantiate(_elevator);
            _lastElevator.transform.localScale = new Vector3(1.1f, 1, 1);
            _lastElevator.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            _PublicValues._onFloor = false;
        }
        // Marking the elevator stopped ends its growth and lets it scroll with the background.
        // Dropping the reference lets the next landing spawn a fresh one.
        if(_lastElevator != null && Input.GetButtonUp("Jump")){
            _lastElevator.GetComponent<Elevator>()._isStop = true;
            _lastElevator = null;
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
        if (collision.gameObject.GetComponent<Roof>() != null)
        {
            return true;
        }
        return false;
    }

}
