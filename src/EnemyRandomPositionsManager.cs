/*
 * Holds the near and far slot transforms enemies spawn at, plus one availability dictionary per
 * band keyed by array index, where true means free. Awake marks every index free; enemies then
 * write false into these public dictionaries when they take a slot and true when they die.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyRandomPositionsManager : MonoBehaviour {

    
    

    public Transform[] nearPositions;

    public Transform[] farPositions;

    public Dictionary<int, bool> nearPositionsDictionary = new Dictionary<int, bool>();

    public Dictionary<int, bool> farPositionsDictionary = new Dictionary<int, bool>();

	// Use this for initialization
	void Start () {
	
	}

    void Awake()
    {
        InitializePositions();
    }

    void InitializePositions()
    {
        // Dictionary.Add throws on a duplicate key, so this must run only once per instance.
        for (int index = 0; index < nearPositions.Length; index++)
        {
            nearPositionsDictionary.Add(index, true);
        }

        for (int index = 0; index < farPositions.Length; index++)
        {
            farPositionsDictionary.Add(index, true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
