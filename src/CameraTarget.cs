using UnityEngine;

public class CameraTarget: MonoBehaviour
{
    /// <summary>
    /// Read and flipped by CameraManager to tell whether the camera has already panned to this
    /// target.
    /// </summary>
    public bool _passed = false;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
