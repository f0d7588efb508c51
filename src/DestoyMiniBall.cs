/*
 * Flings a fragment with one random impulse at start and destroys it 2.1 seconds later.
 */
using UnityEngine;

public class DestoyMiniBall : MonoBehaviour 
{
	private float m_timeDel = 2.1f;

	void Start () 
	{
		rigidbody.AddForce( Random.Range(-8.0f, 13.0f), Random.Range( 4.4f, 21.0f ), 1.0f, ForceMode.Impulse );
		Destroy(this.gameObject, m_timeDel);
	}
}
