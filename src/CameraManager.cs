/*
 * Keeps the camera's height following tagged CameraTarget objects as the camera passes them, and
 * moves this object's height toward each one in turn. Start caches the main camera, its position,
 * the shared PublicValues and a list of every tagged target with its CameraTarget component. Each
 * FixedUpdate checks the targets against the camera's horizontal position and
 * PublicValues._isSwitch. When one matches, a 50-step glide runs from the saved height to that
 * target's height.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    float distance;
    public float Range = 1f;
    private Rect cameraRect = new Rect(0, 0, 1, 1);
    private Camera _camera;
    private float _cameraSize;
    private float _maxCameraSize;
    private Vector3 _cameraPosition;
    private bool flag = false;

    private List<CamraObject> _targets;
    private float triggerY;
    private GameObject lockedTarget;
    PublicValues _PublicValues;


    int count = -1;
    int N = 50;
    public class CamraObject
    {
        public GameObject Object { get; set; }
        public CameraTarget Target { get; set; }
    }
    /// <summary>
    /// True when exactly one input is true: (true, false) gives true, while (true, true) and
    /// (false, false) give false.
    /// </summary>
    public bool Xor(bool a, bool b)
    {
        return (a || b) && !(a && b);
    }
    void Start()
    {
        //获取当前摄像机组件
        this._camera = Camera.main;

        _cameraSize = _camera.orthographicSize;

        _cameraPosition = _camera.transform.position;

        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();

        //存储目标对象和目标组件到列表
        GameObject[] _gos = GameObject.FindGameObjectsWithTag("CameraTarget");
        _targets = new List<CamraObject>();
        foreach (var go in _gos)
        {
            _targets.Add(new CamraObject { Object = go, Target = go.GetComponent<CameraTarget>() });
        }
    }

    void FixedUpdate()
    {
        // count is -1 when idle and 0 to N-1 while gliding, so the Lerp fraction runs 0, 1/50,
        // 2/50 and so on up to 49/50.
        if (count >= 0)
        {
            transform.position = new Vector3(_cameraPosition.x, Mathf.Lerp(_cameraPosition.y, lockedTarget.transform.position.y, (float)count / N), _cameraPosition.z);
            count += 1;
        }
        Debug.Log(_targets.Count);
        foreach (var item in _targets)
        {
            // A target fires only when _passed equals _isSwitch, and it then sets _passed to the
            // opposite value. Before the switch, a false _passed fires once and becomes true.
            // After the switch, that true _passed fires once more on the way back and becomes
            // false.
            if (Xor(item.Target._passed, _PublicValues._isSwitch) == false && _camera.transform.position.x - Range < item.Object.transform.position.x && _camera.transform.position.x + Range > item.Object.transform.position.x)
            {
                lockedTarget = item.Object;
                count = 0;
                item.Target._passed = !_PublicValues._isSwitch;
            }
        }
        // When the glide ends, count goes back to -1, and the camera's current position becomes
        // the start point for the next glide.
        if (count >= N)
        {
            count = -1;
            _cameraPosition = _camera.transform.position;
        }
    }
}
