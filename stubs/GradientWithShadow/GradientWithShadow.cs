// Stand-in for the GradientWithShadow text effect (a vertical colour gradient with a drop shadow
// on UI text): it keeps its colours and draws nothing.
using UnityEngine;

public class GradientWithShadow : MonoBehaviour
{
	public Color topColor;
	public Color bottomColor;

	public void SetTopAndBottomColor(Color color)
	{
		topColor = color;
		bottomColor = color;
	}
}
