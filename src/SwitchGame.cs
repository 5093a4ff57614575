/*
 * Swaps the game from the player character to the flying character when the player character
 * touches this object. Awake hides Flappy and fades the BackEnemy tiles to 20% alpha. On contact,
 * the scroll direction reverses, the player and level are hidden, and the BackEnemy and FirstEnemy
 * tilemaps trade roles: solid and opaque versus trigger and faded. Flappy appears two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class SwitchGame : MonoBehaviour
{
    PublicValues _PublicValues;
    private GameObject _flappy;
    private void Awake()
    {
        // The reference is kept because Flappy is deactivated next, and GameObject.Find does not
        // return inactive objects. SwitchScroll needs this reference to reactivate it.
        _flappy = GameObject.Find("Flappy");
        _flappy.SetActive(false);

        GameObject[] _secondEnemies = GameObject.FindGameObjectsWithTag("BackEnemy");
        foreach (var item in _secondEnemies)
        {
            Color _color = item.GetComponent<Renderer>().material.color;
            item.GetComponent<Renderer>().material.color = new Color(_color.r, _color.g, _color.b, 0.2f);
        }
    }
    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();

    }
    void Update()
    {

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<DotCharacter>() != null)
        {
            StartCoroutine(SwitchScroll());
        }
    }
    IEnumerator SwitchScroll()
    {
        Debug.Log("Switch");
        // Every scroller moves by -_backgroundSpeed, so 0.05 becomes -0.05, and each fixed step
        // now moves them 0.05 right instead of left.
        _PublicValues._backgroundSpeed = _PublicValues._backgroundSpeed * -1;
        // Setting _isSwitch also makes stopped elevators scroll. It reverses CameraManager's
        // target matching for the return trip.
        _PublicValues._isSwitch = true;
        GameObject.Find("Player").SetActive(false);
        GameObject.Find("Level").SetActive(false);
        GameObject[] _secondEnemies = GameObject.FindGameObjectsWithTag("BackEnemy");
        GameObject[] _firstEnemies = GameObject.FindGameObjectsWithTag("FirstEnemy");

        foreach (var item in _secondEnemies)
        {
            // A solid collider here is what lets Flappy register BackEnemy contact as a loss.
            item.GetComponent<TilemapCollider2D>().isTrigger = false;
            item.GetComponent<BackEnemy>()._isActive = true;
            Color _color = item.GetComponent<Renderer>().material.color;
            item.GetComponent<Renderer>().material.color = new Color(_color.r, _color.g, _color.b, 1);
        }
        foreach (var item in _firstEnemies)
        {
            // Making FirstEnemy colliders triggers removes their physical contact, and the 0.2
            // alpha shows them as inactive.
            item.GetComponent<TilemapCollider2D>().isTrigger = true;
            Color _color = item.GetComponent<Renderer>().material.color;
            item.GetComponent<Renderer>().material.color = new Color(_color.r, _color.g, _color.b, 0.2f);
        }

        // Flappy becomes active two seconds after the switch begins.
        yield return new WaitForSeconds(2);
        _flappy.SetActive(true);

    }


}
