/*
 * On Awake, renames each direct child to a fixed prefix plus its zero-based index, and makes the
 * first child draw later.
 */
using UnityEngine;

public class ChangeName : MonoBehaviour
{
	private int Num;

	private void Awake()
	{
		foreach (Transform item in base.gameObject.transform)
		{
			item.name = "问题" + Num;
			if (Num == 0)
			{
				// Queue 3500 comes after Transparent (3000), so child 0 renders after standard
				// transparent geometry.
				item.GetComponent<Renderer>().material.renderQueue = 3500;
			}
			Num++;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
