using UnityEngine;

public class Background : MonoBehaviour
{
    PublicValues _PublicValues;
    // Start is called before the first frame update
    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
        // Kinematic so gravity and collisions never push the background off its scripted path.
        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Same shared speed as every scrolling object, so the layers stay aligned; a negative
        // speed reverses direction.
        transform.position = transform.position  + new Vector3(-_PublicValues._backgroundSpeed,0,0);

    }
}
