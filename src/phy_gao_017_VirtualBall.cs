/*
 * Toggles a highlight on a ball when it is clicked. While the ball is highlighted and the lab's
 * flash display is on, it shows the ball's offset from the zeroZero origin as a label, two scaled
 * bars and a speed readout on two info panels. The static gaoliangNum counts highlighted balls
 * across every instance, so each ball's Update both changes the count and reacts to it. A 0.3
 * second coroutine cooldown stops a single click from toggling the ball again on the frames that
 * follow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class phy_gao_017_VirtualBall : MonoBehaviour
{
	public Material virtualGaoliang;
	public Material old;
	public Transform zeroZero;
	public Transform InfoPanel;
	public Transform vrInfoPanel;
	public TextMesh text;
	private Transform VirtualX;
	private Transform VirtualY;
	public static int gaoliangNum;
	public static string ChuiZhiWuChaZhi = DyyVDbaRvM1YfIq9il.KX0HrYNeb(46544);
	public bool isgaoliang;
	public bool canChangeGaoLiang;
	private void Start()
	{
		// Relies on a fixed child order: child 0 holds the label, 1 and 2 are the X and Y bars,
		// and 3 is the visible mesh, whose starting material is kept in old for restoring.
		VirtualX = base.transform.GetChild(1);
		text = base.transform.GetChild(0).GetChild(0).GetComponent<TextMesh>();
		VirtualY = base.transform.GetChild(2);
		old = base.transform.GetChild(3).GetComponent<MeshRenderer>().material;
		isgaoliang = false;
		canChangeGaoLiang = true;
	}
	private void Update()
	{
		// When two balls are counted as highlighted, a highlighted ball that is not on layer 8
		// drops its own highlight and lowers the count.
		if (isgaoliang && gaoliangNum == 2 && base.gameObject.layer != 8)
		{
			isgaoliang = false;
			gaoliangNum--;
		}
		if (canChangeGaoLiang)
		{
			// Layer 8 together with mouseState 1 triggers the toggle, and the layer is then moved
			// to 17 or 0, so the same click does not trigger it again.
			if (base.gameObject.layer == 8 && Lab3D.mouseState == 1)
			{
				if (!isgaoliang)
				{
					gaoliangNum++;
					isgaoliang = true;
					base.gameObject.layer = 17;
					ShowLine.UseObj = null;
					canChangeGaoLiang = false;
					base.StartCoroutine(SetCanChangeGaoLiangTrue());
				}
				else
				{
					isgaoliang = false;
					gaoliangNum--;
					base.gameObject.layer = 0;
					ShowLine.UseObj = null;
					canChangeGaoLiang = false;
					base.StartCoroutine(SetCanChangeGaoLiangTrue());
				}
			}
		}
		else if (base.gameObject.layer == 8)
		{
			// During the cooldown, a ball that reaches layer 8 goes straight back to layer 0
			// without toggling.
			ShowLine.UseObj = null;
			base.gameObject.layer = 0;
		}
		if (isgaoliang && phy_gao_017.instance.isShowFlash)
		{
			base.transform.GetChild(0).gameObject.SetActive(true);
			base.transform.GetChild(3).GetComponent<MeshRenderer>().material = virtualGaoliang;
			text.transform.gameObject.SetActive(true);
			VirtualX.gameObject.SetActive(true);
			VirtualY.gameObject.SetActive(true);
			InfoPanel.gameObject.SetActive(true);
			// Offsets are world units times 100, so a ball 0.5 right of and 0.2 below zeroZero
			// shows 50 and 20, and its bars get Y scales of 5 and 2.
			text.text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46510), (base.transform.position.x - zeroZero.position.x) * 100f, (zeroZero.position.y - base.transform.position.y) * 100f);
			VirtualX.localScale = new Vector3(VirtualX.localScale.x, (base.transform.position.x - zeroZero.position.x) * 10f, VirtualX.localScale.z);
			VirtualY.localScale = new Vector3(VirtualY.localScale.x, (zeroZero.position.y - base.transform.position.y) * 10f, VirtualY.localScale.z);
			// A zero drop height would divide by zero in the square root below, so the panels get
			// the fallback text instead.
			if (zeroZero.position.y == base.transform.position.y)
			{
				InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46604));
				vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46604));
			}
			else
			{
				// Divides the horizontal offset by the fall time sqrt(2h/9.81), for example 0.5 /
				// sqrt(0.4/9.81) ≈ 0.5 / 0.202 ≈ 2.48.
				InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46544), (base.transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2f * (zeroZero.position.y - base.transform.position.y) / 9.81f));
				vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46544), (base.transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2f * (zeroZero.position.y - base.transform.position.y) / 9.81f));
			}
		}
		else
		{
			base.transform.GetChild(0).gameObject.SetActive(false);
			text.transform.gameObject.SetActive(false);
			VirtualX.gameObject.SetActive(false);
			VirtualY.gameObject.SetActive(false);
			base.transform.GetChild(3).GetComponent<MeshRenderer>().material = old;
		}
		// When no ball is highlighted, both panels go back to the same fallback text used for zero
		// height.
		if (gaoliangNum == 0)
		{
			InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46604));
			vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(DyyVDbaRvM1YfIq9il.KX0HrYNeb(46604));
		}
	}
	private IEnumerator SetCanChangeGaoLiangTrue()
	{
		yield return new WaitForSeconds(0.3f);
		canChangeGaoLiang = true;
	}
}
