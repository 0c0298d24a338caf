using UnityEngine;

/// <summary>
/// Only logs a hit from objects tagged Bullet; it changes no health.
/// </summary>
public class ApplyDemage : MonoBehaviour
{
    

    // Use this for initialization
    void Start()
    {
       
	}

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            Debug.Log("Demage Called");
        }
    }
}
