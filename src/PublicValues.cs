/*
 * Holds the state shared by every script: scroll speed, switch, lose, floor and start flags,
 * elevator growth rate and level names. It starts the game and reloads the scene after a loss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class PublicValues : MonoBehaviour
{
    [SerializeField]
    public float _backgroundSpeed = 0.05f;
    [SerializeField]
    public bool _isSwitch = false;
    [SerializeField]
    public bool _isLose = false;
    [SerializeField]
    public bool _onFloor = false;
    [SerializeField]
    public bool _gameStart = false;
    [SerializeField]
    public float _scaleSpeed = 0.1f;
    [SerializeField]
    public string _nextLevel = "";
    [SerializeField]
    public string _thisLevel = "";
    GameObject _background;
    public float _dotX;
    void Start()
    {
        _background = GameObject.Find("GameObject");

    }

    void FixedUpdate()
    {
        // The game starts once the object named GameObject has scrolled left past x = 28. At that
        // moment the player's x is recorded for DotCharacter's drift check.
        if (_gameStart == false && _background.transform.position.x < 28)
        {
            _gameStart = true;
            _dotX = GameObject.Find("Player").transform.position.x;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_isLose)
        {
            // Any script can set _isLose. This reacts to it in every frame it is true.
            StartCoroutine(Reload());
        }
    }

    IEnumerator Reload()
    {
        // Setting the speed to zero stops all scrolling during the one-second pause. The reload
        // then restores every value to its scene default.
        _backgroundSpeed = 0;
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
