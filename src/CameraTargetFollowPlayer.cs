/*
 * Eases the main camera's orthographic size toward the vertical gap between this object and any
 * tagged CameraTarget within Range of the camera's x position. A coroutine later snaps the size
 * back to the value saved in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraTargetFollowPlayer : MonoBehaviour
{
    float distance;
    public float Range = 1f;
    private Rect cameraRect = new Rect(0, 0, 1, 1);
    private Camera _camera;
    private float _cameraSize;
    private float _maxCameraSize;
    private Vector3 _cameraPosition;
    private bool _isZooming = false;

    void Start()
    {
        //获取当前摄像机组件
        this._camera = Camera.main;

        _cameraSize = _camera.orthographicSize;

        _maxCameraSize = _cameraSize;

        _cameraPosition = _camera.transform.position;

    }

    void Update()
    {
        // The tagged objects are looked up again every frame, so targets added or removed at
        // runtime are included.
        GameObject[] _gos = GameObject.FindGameObjectsWithTag("CameraTarget");
        foreach (var go in _gos)
        {
            if (_camera.transform.position.x - Range < go.transform.position.x && _camera.transform.position.x + Range > go.transform.position.x)
            {
                // The gap is positive when the target is above this object. Both signs are turned
                // into a positive target size below.
                distance = go.transform.position.y - transform.position.y;
                // A zoom begins when _isZooming turns true: the starting size comes back three seconds later.
                if (!_isZooming && distance != 0) StartCoroutine(Reset());
                Debug.Log(distance);
                if (distance > 0)
                {
                    Debug.Log("Up");
                    // Each frame moves 5% of the remaining way. For example, size 5 toward a gap
                    // of 9 gives 5 + 0.05 × 4 = 5.2.
                    _camera.orthographicSize = Mathf.Lerp(_camera.orthographicSize, distance, 0.05f);
                    // Setting the flag in the same frame stops later frames from starting another
                    // Reset until the running one clears it.
                    _isZooming = true;
                }
                else if (distance < 0)
                {
                    Debug.Log("Down");
                    _camera.orthographicSize = Mathf.Lerp(_camera.orthographicSize, -distance, 0.05f);
                    _isZooming = true;
                }

            }
        }
    }
    IEnumerator Reset()
    {
        yield return new WaitForSeconds(3);
        _camera.orthographicSize = _cameraSize;
        _isZooming = false;
    }
}
