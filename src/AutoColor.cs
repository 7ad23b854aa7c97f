/*
 * Fades the color of a Graphic on this object from one color to another. In Replace mode it uses
 * the two colors as they are. In Add or Multiply mode it combines each color with the graphic's
 * color captured at Start or when an editor preview begins.
 */
using UnityEngine.UI;
using UnityEngine;

public class AutoColor : AutoAnimation
{

	#region Nested types

	public enum Algorithm
	{
		Replace,
		Add,
		Multiply,
	}

	#endregion


	#region Fields

	[HideInInspector]
	Graphic target;

	[SerializeField]
	private Color from = Color.white;

	[SerializeField]
	private Color to = Color.black;

	[SerializeField]
	private Algorithm algorithm;

	private Color original;

	private Color editorStartAnimColor;

	#endregion


	#region Properties

	private Graphic Target
	{
		get
		{
			if (target == null)
			{
				target = GetComponent<Graphic>();
			}

			return target;
		}
	}

	#endregion


	#region AutoAnimation

	public override void StartFromCurrentValue()
	{
		from = Target.color;
	}

	public override void CurrentValueFromStart()
	{
		Target.color = from;
	}

	public override void EndFromCurrentValue()
	{
		to = Target.color;
	}

	public override void CurrentValueFromEnd()
	{
		Target.color = to;
	}

	public override void Editor_StartAnimation()
	{
		editorStartAnimColor = Target.color;
		original = Target.color;

		base.Editor_StartAnimation();
	}

	public override void Editor_StopAnimation()
	{
		base.Editor_StopAnimation();
		Target.color = editorStartAnimColor;
	}

	#endregion


	#region Unity

	protected override void Start()
	{
		original = Target.color;
		base.Start();
	}

	protected override void Apply(float curveVal)
	{
		var f = from;
		var t = to;
		switch (algorithm)
		{
			case Algorithm.Add:
				f = original + from;
				t = original + to;
				break;
			case Algorithm.Multiply:
				f = original * from;
				t = original * to;
				break;
		}
		// Color.Lerp clamps the curve value to 0..1, so unlike the float tweens an overshooting
		// curve holds at the end colors.
		Target.color = Color.Lerp(f, t, curveVal);
	}

	#endregion
}
