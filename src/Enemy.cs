using UnityEngine;

public class Enemy : MonoBehaviour
{
    [SerializeField]
    bool _isDied = false;
    
    PublicValues _PublicValues;
    // Start is called before the first frame update
    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Scrolls with the shared speed, reversing after the switch.
        transform.position = transform.position + new Vector3(-_PublicValues._backgroundSpeed,0,0);
    }
}
