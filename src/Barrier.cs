using System.Collections.Generic;
using UnityEngine;

public class Barrier : MonoBehaviour {

    /// <summary>
    /// Index and direction are plain settings read by other traffic code.
    /// </summary>
    public int index = 0;
    public int direction = 0;
    public List<int> excludingBarriers = null;
    public List<int> neededBarriers = null;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }
}
