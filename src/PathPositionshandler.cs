/*
 * An empty component; Start and Update do nothing.
 */
using UnityEngine;

public class PathPositionshandler : MonoBehaviour
{
	void Start ()
	{	}
	
	void Update ()
	{
		
	}

}
