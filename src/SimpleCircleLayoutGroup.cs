/*
 * Spaces children evenly on a circle around this transform by setting their anchored positions.
 * The layout-system callbacks do nothing, so positions change only when Arrange runs. On enable,
 * the children spread outward over 28 timed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SimpleCircleLayoutGroup : UIBehaviour, ILayoutGroup, ILayoutController
{
	public float radius;
	public float offsetAngle;

	public void SetLayoutHorizontal()
	{

	}

	public void SetLayoutVertical()
	{

	}

	private void Arrange()
	{
		// Float division, so any number of children is evenly spaced (7 children: about 51.4 degrees).
		var step = 360f / transform.childCount;

		for (var i = 0; i < transform.childCount; ++i)
		{
			var rt = transform.GetChild(i) as RectTransform;
			var ang = step * i + offsetAngle;
			rt.anchoredPosition = new Vector2(Mathf.Cos(ang * Mathf.Deg2Rad), Mathf.Sin(ang * Mathf.Deg2Rad)) * radius;
		}
	}
	
	void OnEnable () {
		StartCoroutine(Spread_Open());
	}

	IEnumerator Spread_Open()
	{
		radius = 85f;
		offsetAngle = -43f;
		// Each step adds 3 to the radius and takes a shrinking amount (28 down to 1) from the
		// angle, ending at radius 169 and offset -449 degrees, so the spin slows.
		for(int x = 0; x < 28;x++)
		{
			radius += 3f;
			offsetAngle -= (28-x); 
			Arrange();
			yield return new WaitForSeconds(0.012f);
		}
	}
}
