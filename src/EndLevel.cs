/*
 * Loads the next scene when the Flappy object collides with this object. The scene is named by
 * PublicValues._nextLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class EndLevel : MonoBehaviour
{
    PublicValues _PublicValues;
    void Start()
    {
        _PublicValues = GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Flappy>() != null)
        {
            Debug.Log("Win");
            StartCoroutine(NextLevel());




        }
    }
    
    IEnumerator NextLevel()
    {
        // The load runs in a coroutine after a zero-second wait, not directly inside the collision
        // callback.
        yield return new WaitForSeconds(0);
        Debug.Log("GO TO Level"+_PublicValues._nextLevel);
        // An empty _nextLevel leaves the scene as it is, so a final level only logs the message.
        if(_PublicValues._nextLevel != ""){
            SceneManager.LoadScene(_PublicValues._nextLevel);
        
        }   
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
