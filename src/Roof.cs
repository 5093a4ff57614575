/*
 * Sets the shared lose flag on the PublicValues component, fetched once in Start, whenever an
 * object carrying a DotCharacter or Flappy component collides with this one.
 */
using UnityEngine;

public class Roof : MonoBehaviour
{
    private PublicValues _PublicValues;
    // Start is called before the first frame update
    void Start()
    {
        // A scene object named exactly PublicValues must exist, or Find returns null and this line
        // throws.
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (ShouldLose(collision))
        {
            _PublicValues._isLose = true;
            Debug.Log("You Lose");
        }
    }
    private bool ShouldLose(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<DotCharacter>() != null)
        {
            return true;
        }
        if (collision.gameObject.GetComponent<Flappy>() != null)
        {
            return true;
        }
        return false;
    }
}
