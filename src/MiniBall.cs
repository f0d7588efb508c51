/*
 * Bursts a popped balloon into fragments. f_CreateMiniBall instantiates 13 to 20 random prefabs
 * near the given point, parents them under the game page, tints them with the balloon's color and
 * rotates each by a random z angle. It then passes the point to ControlAnimator for its
 * chance-based extra spawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiniBall : MonoBehaviour 
{
	public List<GameObject> ml_obj;
	
	public ControlView mc_controlView;
	public ControlAnimator mc_ContAnimator;
	
	private Color m_color;

	public void f_CreateMiniBall(Vector3 _vecPos, Color32 _color)
	{
		m_color = _color;
		
		// Integer Range excludes 21, so the count runs from 13 to 20.
		int _rnd = Random.Range( 13, 21);
		for (int i = 0; i < _rnd; i++) 
		{
			// Offsets of 0.1 to 0.5 on x and y place every fragment up and to the right of the
			// point, with z fixed at -2.
			GameObject _obj = Instantiate(ml_obj[Random.Range(0, ml_obj.Count)], _vecPos + new Vector3(Random.Range(0.1f, 0.5f), Random.Range(0.1f, 0.5f), -2.0f), Quaternion.identity) as GameObject;
			// Parenting under m_objGame means fragments are hidden along with the game page when
			// it is deactivated.
			_obj.transform.parent = mc_controlView.m_objGame.transform;
			_obj.GetComponent<SpriteRenderer>().color = _color;
			_obj.transform.Rotate(new Vector3(0,0,Random.Range(0, 360)));
		}
		mc_ContAnimator.f_CreatePriza(_vecPos);
	}	

	IEnumerator CreateMiniBall(Vector3 _vecPos)
	{
		int _rnd = Random.Range( 13, 21);
		for (int i = 0; i < _rnd; i++) 
		{
			GameObject _obj = Instantiate(ml_obj[Random.Range(0, ml_obj.Count)], _vecPos + new Vector3(Random.Range(0.1f, 0.5f), Random.Range(0.1f, 0.5f), -2.0f), Quaternion.identity) as GameObject;
			_obj.transform.parent = mc_controlView.m_objGame.transform;
			_obj.GetComponent<SpriteRenderer>().color = m_color;
			_obj.transform.Rotate(new Vector3(0,0,Random.Range(0, 360)));
			yield return null;
		}
		mc_ContAnimator.f_CreatePriza(_vecPos);
	}
}
