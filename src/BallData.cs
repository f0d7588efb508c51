/*
 * Moves a balloon up by a fixed step each frame and destroys it once its local y passes 7.
 * f_CreateBall must run before the first Update, because it caches the transform and the speed.
 */
using UnityEngine;

public class BallData : MonoBehaviour 
{
	private int m_idBall;
	private Transform m_trans;
	private float m_speed;

	public Color m_color;
	
	public void f_CreateBall(int _idBall, float _speed)
	{
		m_idBall = _idBall;
		m_trans = this.transform;
		m_speed = _speed;
	}

	public void f_movingUp()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		// The step is per frame and not scaled by Time.deltaTime, so the rise speed follows the
		// frame rate.
		m_trans.Translate(Vector3.up * m_speed);
		if(m_trans.localPosition.y > 7.0f)
		{
			Destroy(this.gameObject);
		}
	}

	public bool f_IsDestroy()
	{
		if(m_trans.localPosition.y > 7.0f)
		{
			return true;
		}
		return false;
	}

	public void f_Destroy()
	{
		Destroy(this.gameObject);
	}

	public BallData f_GetBall()
	{
		return this;
	}

	public Vector3 f_Position()
	{
		return m_trans.localPosition;
	}

	public Color f_Color()
	{
		return m_color;
	}

	void OnBecameVisible()
	{

    }

	void OnBecameInvisible()
    {
		
    }
}
