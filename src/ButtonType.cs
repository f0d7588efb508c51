/*
 * Plays a press animation on a button, then reports which button was pressed. f_Click stores the
 * target object and method name. The coroutine shrinks the scale to 0.89 and back in steps about
 * 0.021 seconds apart. Only after restoring scale 1 does it SendMessage m_butType to the target,
 * so the callback fires roughly 0.15 s after the tap.
 */
using UnityEngine;
using System.Collections;


public class ButtonType : MonoBehaviour 
{
	public Enums.ButType m_butType;

	private GameObject m_objParent;
	private string m_method;

	public void f_Click(GameObject _objParent, string _method)
	{
		m_objParent = _objParent;
		m_method = _method;
		
		// Started by name. A second click during the animation starts another run and overwrites
		// the stored target and method.
		StartCoroutine("Click"); 
	}

	IEnumerator Click()
	{
		transform.localScale = new Vector3(0.98f, 0.98f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = new Vector3(0.95f, 0.95f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = new Vector3(0.92f, 0.92f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = new Vector3(0.89f, 0.89f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = new Vector3(0.92f, 0.92f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = new Vector3(0.95f, 0.95f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = new Vector3(0.98f, 0.98f, 1);
		yield return new WaitForSeconds(0.021f);
		transform.localScale = Vector3.one;
		m_objParent.SendMessage(m_method, m_butType);
	}
}
