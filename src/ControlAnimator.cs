/*
 * Sometimes spawns a random prefab from ml_objPtiza at a given point. Random.Range(0, 100) yields
 * 0 to 99, so the test below 13 gives a 13% chance. The spawn position is shifted by -2 on z.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlAnimator : MonoBehaviour 
{
	public ControlView mc_controlView;
	public List<GameObject> ml_objPtiza;

	public void f_CreatePriza(Vector3 _vecPos)
	{
		if(Random.Range(0, 100) < 13)
		{
			Instantiate(ml_objPtiza[Random.Range(0, ml_objPtiza.Count)], _vecPos + new Vector3(0, 0, -2), Quaternion.identity);
		}
	}
} 
