/*
 * Fades a covering sprite in and out around a page switch. f_Start activates the object and raises
 * alpha at 1.21 per second. Once alpha passes 1, after about 0.83 s, it sends the stored method
 * name to the caller. It then lowers alpha and deactivates itself at 0.
 */
using UnityEngine;

public class C_Fader : MonoBehaviour 
{
	public SpriteRenderer m_spRen;

	private GameObject m_objParent;
	private string m_funName;

	private bool m_isOn;
	private float m_step;

	void Update()
	{
		if(m_isOn)
		{
			m_step += Time.deltaTime * 1.21f;
			m_spRen.color = new Color(m_spRen.color.r, m_spRen.color.g, m_spRen.color.b, m_step);
			
			if(m_step > 1.0f)
			{
				m_objParent.SendMessage(m_funName);
				m_isOn = false;
			}
		}else
		{
			m_step -= Time.deltaTime * 1.21f;
			m_spRen.color = new Color(m_spRen.color.r, m_spRen.color.g, m_spRen.color.b, m_step);
			
			if(m_step <= 0.0f)
			{
				this.gameObject.SetActive(false);
			}
		}
	}

	public void f_Start(GameObject _objParent, string _funName)
	{
		m_objParent = _objParent;
		m_funName = _funName;

		m_step = 0;
		m_isOn = true;

		this.gameObject.SetActive(true);
	}
}
