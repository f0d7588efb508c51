/*
 * Rocks the object about z between 6.4 and -6.49 degrees, because PingPong returns values from 0
 * to 12.89.
 */
using UnityEngine;

public class C_PingPong : MonoBehaviour 
{
	void Update()
	{
		transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, 6.4f - Mathf.PingPong(Time.time * 8.9f, 12.89f));
	}
}
