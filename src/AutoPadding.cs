/*
 * Snaps an object to one screen edge in world space. It does this at start, and again on any frame
 * where m_autoMovePosition is set. The screen corners are converted through the main camera, and
 * only the x or y coordinate that matches m_position is replaced.
 */
using UnityEngine;

public class AutoPadding : MonoBehaviour 
{
	public enum Position
	{
		none = 0,
		left = 1,
		right = 2,
		top = 3,
		down = 4,
	}
	public bool m_autoMovePosition;
	public Position m_position;


	private Transform m_trans;

	// Use this for initialization
	void Start () 
	{
		m_trans = this.transform;
		AutoPosition( );
	}

	void AutoPosition()
	{
		// The bottom-left corner supplies the left and bottom edges, and the top-right corner
		// supplies the right and top edges. With none, the position is left unchanged.
		Vector3 vecDown = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		Vector3 vecTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		if(m_position == Position.top)
		{
			m_trans.position = new Vector3(m_trans.position.x, vecTop.y, m_trans.position.z);
		}else if(m_position == Position.right)
		{
			m_trans.position = new Vector3(vecTop.x, m_trans.position.y, m_trans.position.z);
		}else if(m_position == Position.down)
		{
			m_trans.position = new Vector3(m_trans.position.x, vecDown.y, m_trans.position.z);
		}else if(m_position == Position.left)
		{
			m_trans.position = new Vector3(vecDown.x, m_trans.position.y, m_trans.position.z);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(m_autoMovePosition)
		{
			AutoPosition();
			// Clearing the flag makes it a one-shot request. Setting it again repositions the
			// object once more.
			m_autoMovePosition = false;
		}
	}
}
