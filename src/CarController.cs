/*
 * Run, Stop and Update have empty bodies, so calling them has no effect.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	    
	}

    public void Run()
    {
    
    }

    public void Stop()
    {
   
    }
}
