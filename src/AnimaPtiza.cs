/*
 * Spawns a short-lived sprite that is thrown upward by one random impulse, destroyed 3.4 seconds
 * later, and meanwhile steps through a looping sprite flipbook at one frame per 0.1 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimaPtiza : MonoBehaviour 
{
	public SpriteRenderer m_spRen;
	public List<Sprite> ml_sprite;

	private int m_indexCur;
	private float m_timeStepCur;
	private float m_timeStep = 0.1f;
	private float m_timeDel = 3.4f;


	// Use this for initialization
	void Start () 
	{
		rigidbody.AddForce( Random.Range(-2.1f, 2.1f), Random.Range( 3.4f, 5.5f ), 1.0f, ForceMode.Impulse );
		Destroy(this.gameObject, m_timeDel);
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_timeStepCur += Time.deltaTime;
		if(m_timeStepCur > m_timeStep)
		{
			// Resetting to 0 drops any overshoot, so frames advance slightly slower than every 0.1
			// s.
			m_timeStepCur = 0;
			m_spRen.sprite = ml_sprite[m_indexCur ];
			m_indexCur++;
			// Wraps after the last sprite, so a list of 4 shows indexes 0, 1, 2, 3, 0, and so on.
			if(m_indexCur == ml_sprite.Count)
			{
				m_indexCur = 0;
			}
		}
	}
}
