using UnityEngine;

public class BackEnemy : MonoBehaviour
{
    public bool _isActive = false;
    
    PublicValues _PublicValues;
    // Start is called before the first frame update
    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Moves left by the shared scroll speed each physics step; after the switch that speed is
        // negative, so this moves right.
        transform.position = transform.position + new Vector3(-_PublicValues._backgroundSpeed,0,0);
    }
}
