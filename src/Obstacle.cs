using UnityEngine;

/// <summary>
/// Empty behaviour. Vehicle treats a collision as an obstacle by the OBSTACLE tag, not by this
/// type.
/// </summary>
public class Obstacle : MonoBehaviour
{
    public Obstacle()
    {

    }

    void Start()
    {

    }

   

    // Update is called once per frame
    void Update()
    {

    }
}
